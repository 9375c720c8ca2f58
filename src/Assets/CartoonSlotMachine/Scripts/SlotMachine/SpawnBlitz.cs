/*
 * On click, sets the dev spawner's next spawn to coinRefData.coinTypeBlitz.
 */
using UnityEngine;


public class SpawnBlitz : MonoBehaviour
{



    public void OnClick()
    {
        cDevSpawner.nextSpawn = cDevSpawner.coinRefData.coinTypeBlitz;
    }
}
