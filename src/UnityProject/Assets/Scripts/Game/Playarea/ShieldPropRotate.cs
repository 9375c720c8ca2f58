using UnityEngine;

// A coin shield's propeller: turns while the shield is active, from its rest rotation.
public class ShieldPropRotate : MonoBehaviour
{
	public float degreesPerSecond = 360f;

	public void Reset()
	{
		transform.localRotation = Quaternion.identity;
	}

	void Update()
	{
		transform.Rotate( 0f, 0f, degreesPerSecond * Time.deltaTime );
	}
}
