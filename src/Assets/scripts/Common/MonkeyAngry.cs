/*
 * Moves the angry monkey out and back. LaunchAngryMonkeyMegaDozer sets a static flag, and Update
 * then translates the monkey along local -y until its world z reaches targetZ. On arrival it
 * triggers the Angry animation once, activates the table's mega dozer and turns the monkey.
 * DeactivateAngryMonkeyMegaDozer closes the jungle door and sends the monkey back to its starting
 * z.
 */
using UnityEngine;

public class MonkeyAngry : MonoBehaviour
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
                    // Set before activating, so the dozer is activated only once per launch even
                    // though Update keeps running at targetZ.
                    isAnimationPlay = true;
                    monkeyAnimator.SetBool("Angry", true);
                    cTable.ActivateAngryMonkeyMegaDozer();
                    transform.localEulerAngles = new Vector3(270.0f, 25.0f, 0.0f);
                }
            }
        }
        else
        {
            if (transform.position.z > defaultPosition.z)
            {
                // The facing and animation are reset on every step of the return trip.
                transform.localEulerAngles = new Vector3(270.0f, 0.0f, 0.0f);
                monkeyAnimator.SetBool("Angry", false);
                transform.Translate(new Vector3(0, zSpeed, 0) * Time.deltaTime);
            }
        }
    }

    public static void LaunchAngryMonkeyMegaDozer()
    {
        isMoveForward = true;
    }

    public static void DeactivateAngryMonkeyMegaDozer()
    {
        JungleTreeDoor.CloseDoor();
        isMoveForward = false;
        // Clearing this lets the next launch trigger the animation and the dozer again.
        isAnimationPlay = false;
    }
}
