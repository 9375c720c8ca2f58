/*
 * Calls cTable.CometImpact on the first collision with anything not tagged burntCoin.
 * impactTriggered then makes every later collision do nothing.
 */
using UnityEngine;

public class eCometLand : MonoBehaviour
{
    private bool impactTriggered;

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "burntCoin")
        {
            return;
        }

        if (!impactTriggered)
        {
            cTable.CometImpact();
            impactTriggered = true;
        }
    }
}
