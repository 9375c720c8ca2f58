/*
 * Turns the object -250 degrees per second about Z. The step is scaled by deltaTime, so the speed
 * does not depend on frame rate.
 */
using UnityEngine;


public class LoadingAnimator : MonoBehaviour
{

    void Update()
    {
        transform.Rotate(0, 0, -250 * Time.deltaTime);
    }
}
