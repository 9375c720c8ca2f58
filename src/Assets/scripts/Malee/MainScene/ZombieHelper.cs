using System.Collections.Generic;
using UnityEngine;

// Turns the basic coins that crowd the table into burnt (zombie) coins, and holds the warning shown before.
public class ZombieHelper : MonoBehaviour
{
	public GameObject zombieWarning;

	public void Zombify( List<GameObject> coins )
	{
		foreach ( GameObject coin in coins )
		{
			if ( coin == null ) continue;
			GameObject burnt = (GameObject)Instantiate( cSpawner.coinRefData.coinTypeBurnt, coin.transform.position, coin.transform.rotation );
			cSpawner.RegisterSpawn( cSpawner.coinRefData.coinTypeBurnt, burnt );
			Destroy( coin );
		}
	}
}
