/*
 * On click, sets next spawn to a random prizeThree entry from index 0 to 2, since the integer
 * Random.Range excludes 3.
 */
using UnityEngine;

public class SpawnBoomBox : MonoBehaviour
{

    public void OnClick()
    {
        cDevSpawner.nextSpawn = cDevSpawner.coinRefData.prizeThree[Random.Range(0, 3)];
    }
}
