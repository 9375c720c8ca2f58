using UnityEngine;

// The glow on a coin shield's rim: pulses while the shield is up.
public class ShieldRimShade : MonoBehaviour
{
	public float pulseTime = 1f;
	private float startStamp;
	private bool running;

	public void Reset()
	{
		startStamp = Time.time;
		running = true;
	}

	public void Stop()
	{
		running = false;
		if ( renderer != null ) renderer.material.color = new Color( 1f, 1f, 1f, 0f );
	}

	void Update()
	{
		if ( !running || renderer == null ) return;
		float phase = ( ( Time.time - startStamp ) / pulseTime ) % 1f;
		renderer.material.color = new Color( 1f, 1f, 1f, 0.5f + 0.5f * Mathf.Cos( phase * 2f * Mathf.PI ) );
	}
}
