/*
 * Raises the fence, then narrows it. While moving up, FixedUpdate lifts it to targetY and then
 * shrinks its x scale to targetScaleX. After Reset, it first widens back to the starting scale and
 * then lowers to the starting height. It begins in the moving-up state.
 */
using UnityEngine;

public class FenceMoveUpDown : MonoBehaviour 
{
	private Vector3 defaultPosition;
	public float ySpeed;
	public float targetY;
	bool isMoveUp = true;
    private float scale;
    public float targetScaleX;
    public float scaleSpeed;

    private float defaultScale;
    /// <summary>
    /// Keeps FixedUpdate idle until Awake has stored the default position and scale.
    /// </summary>
    private bool Initialzed;

	void Awake () 
	{
		defaultPosition = gameObject.transform.position;
        scale = transform.localScale.x;
        defaultScale = transform.localScale.x;

        Initialzed = true;
	}

	void FixedUpdate () 
	{
        if (Initialzed == false)
            return;


		if (isMoveUp == true) 
		{
            if (transform.position.y < targetY)
            {
			    transform.Translate (new Vector3 (0.0f, ySpeed, 0.0f) * Time.deltaTime);
            } 
            else if (transform.localScale.x > targetScaleX)
            {
                scale -= Time.deltaTime * scaleSpeed;
                transform.localScale = new Vector3(scale, transform.localScale.y, transform.localScale.z);
            }
		} 
		else 
		{
            if (transform.localScale.x < defaultScale )
            {
                scale += Time.deltaTime * scaleSpeed;
                transform.localScale = new Vector3(scale, transform.localScale.y, transform.localScale.z);
            }
			else if (transform.position.y > defaultPosition.y)
            {
                transform.Translate(new Vector3(0.0f, -ySpeed, 0.0f) * Time.deltaTime);
            }
		}
	}

	public void Reset(){
        // Reads the current scale so widening continues from where the shrink stopped.
        scale = transform.localScale.x;
        cAudio.PlaySound(cAudio.Sound.jungleFence);
		isMoveUp = false;
	}

	public void StartMoveUp(){
		isMoveUp = true;
	}
}
