/*
 * Spawns the event reward, clears its button flag, and refreshes the bottom-right HUD buttons to
 * match.
 */
using UnityEngine;

public class eSpawnEventReward : MonoBehaviour
{
	private void OnClick()
	{
		cSpawner.SpawnEventReward();
		gSimulation.shuoldShowEventAwardBtn = false;
		cHud.UpdateBottomRightBtns();
	}
}
