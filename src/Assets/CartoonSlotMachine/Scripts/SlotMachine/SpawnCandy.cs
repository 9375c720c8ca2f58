/*
 * On click, sets next spawn to a random prizeOne entry from index 0 to 2, since the integer
 * Random.Range excludes 3.
 */
using UnityEngine;

public class SpawnCandy : MonoBehaviour
{

    public void OnClick()
    {
        cDevSpawner.nextSpawn = cDevSpawner.coinRefData.prizeOne[Random.Range(0, 3)];
    }
}
