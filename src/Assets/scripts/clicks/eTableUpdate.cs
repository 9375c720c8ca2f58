/*
 * Each physics step after initialization, ticks the fireworks, the table cannon and the coin
 * limiter, in that order.
 */
using UnityEngine;

public class eTableUpdate : MonoBehaviour
{
	public GameObject dozer;

	private void FixedUpdate()
	{
		if (!gSimulation.initComplete)
		{
			return;
		}
		cFireworks.TickFireWorks();
		cTableCannon.Update();
        cBanker.TickLimiter();
    }
}
