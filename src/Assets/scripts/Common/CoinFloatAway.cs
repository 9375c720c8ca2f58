/*
 * Turns a coin into a floating pickup. Enabling it stops its physics and collision and attaches
 * the collect effect. Each physics step then drifts and spins it until it is destroyed five
 * seconds later.
 */
using UnityEngine;
using DebugUtility;

public class CoinFloatAway : MonoBehaviour 
{
	float coinFloatSpeedX = 0.025f;

	void OnEnable () 
	{
		this.GetComponent<Rigidbody>().isKinematic = true;
		this.GetComponent<MeshCollider>().enabled = false;

		GameObject pfx_coin = (GameObject)Instantiate(cSpawner.coinRefData.pfx_prizeCollect, transform.position, Quaternion.identity);
		pfx_coin.transform.parent = this.transform;

		transform.rotation = Quaternion.Euler(90, 0, 0);
		transform.GetChild(0).transform.rotation = Quaternion.identity;

		// Coins right of x = 0 drift left and the others drift right, so each one floats toward
		// the centre line.
		if (transform.position.x > 0) coinFloatSpeedX = -coinFloatSpeedX;
		Destroy(gameObject, 5.0f);
	}

	void FixedUpdate () 
	{
		this.transform.position += new Vector3(coinFloatSpeedX,  gSimulation.coinFloatSpeedY, 0.0f);
		this.transform.Rotate (new Vector3(0, 10, 0));
	}
}
