/*
 * Left and right arrow buttons that slide the prize cabinet between two table pages. The left page
 * sits at x 0 with dim ambient light, and the right page sits at x -730 with brighter light. Start
 * places the pages to match the current table. A click tweens both the content and the background
 * for 0.3 s with this button's collider off. The content tween alone calls TweenFinished, which
 * swaps which arrow looks active, restores the drag camera and reloads the table-specific
 * textures.
 */
using System;
using UnityEngine;

public class ePrizeCabinateScroll : MonoBehaviour
{
	private void Start()
	{
		// Captured before any scroll so ResetCameraPos can restore it. If the table is neither
		// ocean nor jungle, nothing else is set.
		this.dragCamDefaultPos = this.dragCamera.transform.localPosition;
		if (cTable.IsOceanTable())
		{
			RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
			this.horizontalScroll.transform.localPosition = new Vector3(0f, 0f, 0f);
			this.horizontalScrollBgs.transform.localPosition = new Vector3(0f, 0f, 0f);
			this.DisableButton(this.leftButton);
			this.EnableButton(this.rightButton);
			return;
		}
		if (cTable.IsJungleTable())
		{
			RenderSettings.ambientLight = new Color(0.6f, 0.6f, 0.6f, 1f);
			this.horizontalScroll.transform.localPosition = new Vector3(ePrizeCabinateScroll.finalRightPos, 0f, 0f);
			this.horizontalScrollBgs.transform.localPosition = new Vector3(-720f, 0f, 0f);
			this.DisableButton(this.rightButton);
			this.EnableButton(this.leftButton);
		}
	}

	public void OnClick()
	{
		TweenPosition scrollTween = this.horizontalScroll.GetComponent<TweenPosition>();
		TweenPosition scrollBgTween = this.horizontalScrollBgs.GetComponent<TweenPosition>();
		if (this.Direction == ScrollDirectiion.Left)
		{
			this.ScrollLeft(scrollTween, scrollBgTween);
			return;
		}
		if (this.Direction == ScrollDirectiion.Right)
		{
			this.ScrollRight(scrollTween, scrollBgTween);
		}
	}

	private void ScrollLeft(TweenPosition horizontalScrollTween, TweenPosition horizontalScrollBgTween)
	{
		// Runs only when the page is right of the left stop. For example, at x -730 the check -730
		// < 0 holds, but at x 0 it fails and the click does nothing. Inactive arrows keep their
		// colliders, so this guard is what makes them inert.
		if (this.horizontalScroll.transform.localPosition.x < ePrizeCabinateScroll.finalLeftPos)
		{
			cPrizeCabinet.pcRefs.dragCamera.transform.localPosition = new Vector3(cPrizeCabinet.pcRefs.dragCamera.transform.localPosition.x, 1956.31f, cPrizeCabinet.pcRefs.dragCamera.transform.localPosition.z);
			RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
			// Turning off the collider blocks repeat clicks until TweenFinished turns it back on.
			base.gameObject.GetComponent<BoxCollider>().enabled = false;
			this.currentPosition = ScrollDirectiion.Left;
			horizontalScrollTween.from = this.horizontalScroll.transform.localPosition;
			horizontalScrollTween.eventReceiver = this.gameObject;
			horizontalScrollTween.callWhenFinished = "TweenFinished";
			horizontalScrollBgTween.from = this.horizontalScrollBgs.transform.localPosition;
			// Clearing the background tween's receiver leaves the content tween as the only one
			// that calls TweenFinished.
			horizontalScrollBgTween.eventReceiver = null;
			horizontalScrollBgTween.callWhenFinished = string.Empty;
			horizontalScrollTween.to = new Vector3(0f, this.horizontalScroll.transform.localPosition.y, this.horizontalScroll.transform.localPosition.z);
			horizontalScrollBgTween.to = new Vector3(77.63671f, this.horizontalScrollBgs.transform.localPosition.y, this.horizontalScrollBgs.transform.localPosition.z);
			horizontalScrollBgTween.duration = 0.3f;
			horizontalScrollTween.duration = 0.3f;
			// Reset before Play(true) makes each tween start again from the new from value, not
			// from where a previous run stopped.
			horizontalScrollBgTween.Reset();
			horizontalScrollBgTween.Play(true);
			horizontalScrollTween.Reset();
			horizontalScrollTween.Play(true);
		}
	}

	private void ScrollRight(TweenPosition horizontalScrollTween, TweenPosition horizontalScrollBgTween)
	{
		// Mirrors ScrollLeft: it runs only while x is greater than -730, for example from x 0.
		if (this.horizontalScroll.transform.localPosition.x > ePrizeCabinateScroll.finalRightPos)
		{
			cPrizeCabinet.pcRefs.dragCamera.transform.localPosition = new Vector3(cPrizeCabinet.pcRefs.dragCamera.transform.localPosition.x, 1956.31f, cPrizeCabinet.pcRefs.dragCamera.transform.localPosition.z);
			RenderSettings.ambientLight = new Color(0.6f, 0.6f, 0.6f, 1f);
			base.gameObject.GetComponent<BoxCollider>().enabled = false;
			this.currentPosition = ScrollDirectiion.Right;
			horizontalScrollTween.from = this.horizontalScroll.transform.localPosition;
			horizontalScrollTween.eventReceiver = this.gameObject;
			horizontalScrollTween.callWhenFinished = "TweenFinished";
			horizontalScrollBgTween.from = this.horizontalScrollBgs.transform.localPosition;
			horizontalScrollBgTween.eventReceiver = null;
			horizontalScrollBgTween.callWhenFinished = string.Empty;
			horizontalScrollTween.to = new Vector3(ePrizeCabinateScroll.finalRightPos, this.horizontalScroll.transform.localPosition.y, this.horizontalScroll.transform.localPosition.z);
			horizontalScrollBgTween.to = new Vector3(-720f, this.horizontalScrollBgs.transform.localPosition.y, this.horizontalScrollBgs.transform.localPosition.z);
			horizontalScrollBgTween.duration = 0.3f;
			horizontalScrollTween.duration = 0.3f;
			horizontalScrollBgTween.Reset();
			horizontalScrollBgTween.Play(true);
			horizontalScrollTween.Reset();
			horizontalScrollTween.Play(true);
		}
	}

	/// <summary>
	/// Removes any SpringPosition on the drag camera, then puts the camera back at the position
	/// saved in Start.
	/// </summary>
	private void ResetCameraPos()
	{
		global::UnityEngine.Object.Destroy(this.dragCamera.GetComponent<SpringPosition>());
		this.dragCamera.transform.localPosition = this.dragCamDefaultPos;
	}

	private void TweenFinished()
	{
		base.gameObject.GetComponent<BoxCollider>().enabled = true;
		// Greys out the button just used and lights the opposite one, since the page is now at
		// this button's stop.
		this.DisableButton(base.gameObject);
		if (this.Direction == ScrollDirectiion.Left)
		{
			this.EnableButton(this.rightButton);
		}
		else if (this.Direction == ScrollDirectiion.Right)
		{
			this.EnableButton(this.leftButton);
		}
		this.enableScroll = true;
		this.ResetCameraPos();
		this.UpdateTableSpecificTxtrs();
	}

	private void UpdateTableSpecificTxtrs()
	{
		// Maps the page reached to a table id: Left gives 0 and Right gives 1.
		int tableId = ((this.currentPosition == ScrollDirectiion.Left) ? 0 : 1);
		cPrizeCabinet.UpdateTableSpecificTxtrs(tableId);
	}

	/// <summary>
	/// Sets all three image-button states and the child sprite to the same sprite, so the arrow
	/// looks inactive even when hovered or pressed.
	/// </summary>
	private void DisableButton(GameObject button)
	{
		button.GetComponent<UIImageButton>().normalSprite = "aero_inactive";
		button.GetComponent<UIImageButton>().hoverSprite = "aero_inactive";
		button.GetComponent<UIImageButton>().pressedSprite = "aero_inactive";
		button.GetComponentInChildren<UISprite>().spriteName = "aero_inactive";
	}

	private void EnableButton(GameObject button)
	{
		button.GetComponent<UIImageButton>().normalSprite = "aero_active";
		button.GetComponent<UIImageButton>().hoverSprite = "aero_active";
		button.GetComponent<UIImageButton>().pressedSprite = "aero_active";
		button.GetComponentInChildren<UISprite>().spriteName = "aero_active";
	}

	public GameObject horizontalScroll;

	public GameObject horizontalScrollBgs;

	public GameObject dragCamera;

	/// <summary>
	/// Has no initializer, so it is 0, the x of the left page. Both stops are static and shared by
	/// both arrows.
	/// </summary>
	private static float finalLeftPos;

	private static float finalRightPos = -730f;

	public ScrollDirectiion Direction;

	private bool enableScroll;

	public GameObject leftButton;

	public GameObject rightButton;

	private ScrollDirectiion currentPosition;

	private Vector3 dragCamDefaultPos;
}
