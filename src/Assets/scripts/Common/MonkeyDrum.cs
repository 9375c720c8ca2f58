/*
 * Moves the drumming monkey forward and back, following the same pattern as the angry monkey.
 * Static flags are set by LaunchMonkeyDrum and DeactivateMonkeyDrum. The animator stays frozen at
 * speed 0 while the monkey moves. On reaching targetZ, the animator plays at speed 1 and the
 * table's drum quake starts, once per launch.
 */
using UnityEngine;

public class MonkeyDrum : MonoBehaviour
{
    private Vector3 defaultPosition;
    public float zSpeed;
    public float targetZ;
    private static bool isMoveForward;
    private static bool isAnimationPlay;
    private Animator monkeyAnimator;

    public static int powerValue = 3;

    void Start()
    {
        Initialize();
    }

    private void Initialize()
    {
        defaultPosition = gameObject.transform.position;
        isAnimationPlay = false;
        monkeyAnimator = GetComponent<Animator>();
        // A speed of 0 holds the drum animation still until the monkey arrives.
        monkeyAnimator.speed = 0.0f;
    }

    void Update()
    {
        if (isMoveForward == true)
        {
            if (transform.position.z < targetZ)
            {
                transform.Translate(new Vector3(0, -zSpeed, 0) * Time.deltaTime);
            }
            else
            {
                if (!isAnimationPlay)
                {
                    isAnimationPlay = true;
                    monkeyAnimator.speed = 1.0f;
                    cTable.ActivateMonkeyDrumQuake();
                }
            }
        }
        else
        {
            if (transform.position.z > defaultPosition.z)
            {
                // Freezes the animation again on every step of the walk back.
                monkeyAnimator.speed = 0.0f;
                transform.Translate(new Vector3(0, zSpeed, 0) * Time.deltaTime);
            }
        }
    }

    public static void LaunchMonkeyDrum()
    {
        isMoveForward = true;
    }

    public static void DeactivateMonkeyDrum()
    {
        JungleTreeDoor.CloseDoor();
        isMoveForward = false;
        // Clearing this lets the next launch start the animation and quake again.
        isAnimationPlay = false;
    }
}
