/*
 * Pulses the material's _AllPower value back and forth between minStrength and maxStrength at
 * changeRate per second. With the defaults, going from 0.5 to 3 takes 1.25 s each way.
 */
using UnityEngine;

public class DozerGlow : MonoBehaviour 
{
    float currentStrength;
    public float maxStrength = 3.0f, minStrength = 0.5f;
    public float changeRate = 2.0f;
    bool increasingStrength = true;
	
	public void Start () 
    {
        Reset();
	}

    public void Reset()
    {
        // Restarts the pulse from the minimum, rising.
        renderer.material.SetFloat("_AllPower", minStrength);
        increasingStrength = true;
        currentStrength = minStrength;
    }
	
	void Update () 
    {
        // The direction flips only after the value has passed a limit, so it can overshoot by one
        // frame's step.
        if (increasingStrength && currentStrength > maxStrength)
        {
            increasingStrength = false;
        }
        
        if (!increasingStrength && currentStrength < minStrength)
        {
            increasingStrength = true;
        }
        
        if (increasingStrength)
        {
            currentStrength += Time.deltaTime * changeRate;
        }
        
        if (!increasingStrength)
        {
            currentStrength -= Time.deltaTime * changeRate;
        }
        
        renderer.material.SetFloat("_AllPower", currentStrength);
	}
}
