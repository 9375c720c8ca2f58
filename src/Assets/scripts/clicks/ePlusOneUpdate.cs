/*
 * Floats a UI element upward: FloatUp sets the anchor's vertical offset to -0.3, and Update then
 * adds 0.01 per frame until the offset passes 1.
 */
using UnityEngine;

public class ePlusOneUpdate : MonoBehaviour
{
	private UIAnchor anchor;
	private bool floatUp = false;

	private void Start()
	{
		this.anchor = base.GetComponent<UIAnchor>();
	}

	private void Update()
	{
		if (this.floatUp)
		{
			if (this.anchor.relativeOffset.y > 1f)
			{
				this.floatUp = false;
			}
			this.anchor.relativeOffset.y = this.anchor.relativeOffset.y + 0.01f;
		}
	}

	public void FloatUp()
	{
		this.anchor.relativeOffset.y = -0.3f;
		this.floatUp = true;
	}
}
