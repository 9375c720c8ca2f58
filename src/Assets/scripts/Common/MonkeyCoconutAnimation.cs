/*
 * Runs the coconut-throwing monkey. The monkey walks forward to targetZ and throws. A coroutine
 * waits 0.75 s, fires a coconut clone toward targetSource, waits 0.5 s, and raises a new coconut
 * out of the basket. The monkey then turns to the next yaw in rotationValue and throws again each
 * time it arrives. Once rotationIndex equals powerValue (10), so after 11 throws, it turns back to
 * yaw 0 and walks home.
 */
using UnityEngine;
using System.Collections;

public class MonkeyCoconutAnimation : MonoBehaviour
{
    private Vector3 defaultPosition;
    public float zSpeed;
    public float targetZ;
    public bool isMoveForward = true;
    private bool isAnimationPlay;
    private Animator monkeyAnimator;
    private bool isRotating;
    public float yRotationSpeed;
    private int rotationIndex;
    /// <summary>
    /// The turn targets cycle through rotationIndex % 4. For example, index 0 aims at 18, index 1
    /// at 0, index 2 at 342 (-18) and index 3 at 360.
    /// </summary>
    private int[] rotationValue = new int[] { 18, 0, 342, 360 };
    private bool rotateToDefault =false;
    private float velocityFactor;
    private bool isCoconutMoveUpfromBasket = false;
    public GameObject spawnSource;
    public GameObject targetSource;
    public GameObject coconut;
    public GameObject coconutRef;
    private static pInactiveReferences refs;
    public Vector3 coconutRefDefaultPos;

    /// <summary>
    /// Static, so it sets the throw count for every instance; it is compared to rotationIndex after
    /// each throw.
    /// </summary>
    public static int powerValue = 10;
    
    void Start()
    {
        Initialize();
    }

    private void Initialize()
    {
        refs = GameObject.Find("InactiveReferences").GetComponent<pInactiveReferences>();
        defaultPosition = gameObject.transform.position;
        coconutRefDefaultPos = coconutRef.transform.localPosition;
        isAnimationPlay = false;
        isRotating = false;
        rotationIndex = 0;
        rotateToDefault = false;
        // Speed of the thrown coconut in units per second.
        velocityFactor = 25.0f;
        monkeyAnimator = GetComponent<Animator>();
    }

    void Update()
    {
        if (isMoveForward == true)
        {
            if (transform.position.z < targetZ)
            {
                transform.Translate(new Vector3(0, 0, zSpeed) * Time.deltaTime);
            }
            else
            {
                if (!isAnimationPlay)
                {
                    monkeyAnimator.SetTrigger("Throw");
                    isAnimationPlay = true;
                    StartCoroutine(waitBeforeThorwAndRotation());
                    
                }
            }
        }
        else
        {
            if (transform.position.z > defaultPosition.z)
            {
                transform.Translate(new Vector3(0, 0, -zSpeed) * Time.deltaTime);
            }
        }

        if (isRotating)
        {
            // A Slerp with a per-frame fraction of yRotationSpeed * deltaTime eases the turn,
            // slowing as the monkey nears the target.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(new Vector3(0, rotationValue[rotationIndex % rotationValue.Length], 0)), yRotationSpeed * Time.deltaTime);
            // The rounded yaw must match the target exactly before the next throw starts.
            if (Mathf.Round(transform.eulerAngles.y) == rotationValue[rotationIndex % rotationValue.Length])
            {
                monkeyAnimator.SetTrigger("Throw");
                isRotating = false;
                rotationIndex++;
                StartCoroutine(waitBeforeThorwAndRotation());
            }
        }

        if (rotateToDefault == true)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(new Vector3(0, 0, 0)), yRotationSpeed * Time.deltaTime);
            // Once facing forward, the monkey stops moving forward, and Update's else branch walks
            // it back to defaultPosition.
            if (Mathf.Round(transform.eulerAngles.y) == 0)
            {
                isMoveForward = false;
            }
        }

        if (isCoconutMoveUpfromBasket == true)
        {
            if (coconutRef.transform.localPosition.y < coconutRefDefaultPos.y)
            {
                coconutRef.transform.Translate(new Vector3(0, 2.0f, 0) * Time.deltaTime);
            }
            else
            {
                isCoconutMoveUpfromBasket = false;
            }
        }
    }

    private void ThorwCoconut()
    {
        // Hides the coconut held in the hand; the projectile is a separate clone of
        // refs.cannonMissile.
        coconutRef.SetActive(false);
        Vector3 spawnPosition = Vector3.zero;
        Vector3 forceVector = Vector3.zero;
        GameObject coconutClone = null;
        Vector3 targetPosition = Vector3.zero;

        spawnPosition = spawnSource.transform.position;
        targetPosition = targetSource.transform.position;

        coconutClone = (GameObject)Instantiate(refs.cannonMissile, spawnPosition, Quaternion.Euler(0, 0, 0));

        
        // The speed does not depend on distance. A target 10 units away still gives a velocity of
        // length 25.
        forceVector = (targetPosition - spawnPosition).normalized * velocityFactor;
        coconutClone.rigidbody.velocity = forceVector;
    }

    IEnumerator waitBeforeThorwAndRotation()
    {
        yield return new WaitForSeconds(0.75f);
        ThorwCoconut();
        yield return new WaitForSeconds(0.5f);
        ResetCoconut();
        if (powerValue != rotationIndex)
            isRotating = true;
        else
            rotateToDefault = true;
    }

    void ResetCoconut()
    {
        isCoconutMoveUpfromBasket = true;
        coconutRef.SetActive(true);
        // The coconut starts 7 units below its rest position, and Update raises it at 2 units per
        // second, so it returns in about 3.5 s.
        coconutRef.transform.localPosition = new Vector3(coconutRefDefaultPos.x, coconutRefDefaultPos.y - 7.0f, coconutRefDefaultPos.z);
    }
}
