/*
 * On click, sets next spawn to a random prizeEight entry from index 0 to 2, since the integer
 * Random.Range excludes 3.
 */
using UnityEngine;

public class SpawnCar : MonoBehaviour
{
    

    public void OnClick()
    {
        cDevSpawner.nextSpawn = cDevSpawner.coinRefData.prizeEight[Random.Range(0, 3)];
    }
}
