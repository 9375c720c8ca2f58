/*
 * On click, sets the dev spawner's next spawn to coinRefData.coinTypeBonus.
 */
using UnityEngine;

public class SpawnBonus : MonoBehaviour
{

	
    public void OnClick()
    {
        cDevSpawner.nextSpawn = cDevSpawner.coinRefData.coinTypeBonus;
    }
}
