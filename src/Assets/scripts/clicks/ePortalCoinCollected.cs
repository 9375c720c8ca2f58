/*
 * Trigger at the portal that collects each small coin entering it, scoring the coin by where it
 * lands along the collider's x extent.
 */
using UnityEngine;

public class ePortalCoinCollected : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
        if (other.gameObject == null)
        {
            return;
        }

        Vector3 closest = base.collider.ClosestPointOnBounds(other.transform.position);
        // pct is 1 at the collider's min x and 0 at its max x; for example, a point 30% of the way
        // from min gives 0.7.
        float pct = 1f - ((closest.x - base.collider.bounds.min.x) / base.collider.bounds.size.x);

        if (gSimulation.collectPortalCoins)
        {
            // Collapses the score to 1 or 0: hits in the min-x half count fully, and the rest
            // count as 0.
            if (pct > 0.5f)
            {
                pct = 1f;
            }
            else
            {
                pct = 0f;
            }

            // Only small coins with z below 5 are collected and destroyed.
            if (other.gameObject.transform.position.z < 5f && other.gameObject.tag == "smallCoin")
            {
                cBanker.CollectCoin(pct);

                cTable.PlayPortalFireWork(other.gameObject.transform.localPosition);

                if (other.gameObject.tag != "jungleFence")
                {
                    GameObject.Destroy(other.gameObject);
                }
            }
        }
	}
}
