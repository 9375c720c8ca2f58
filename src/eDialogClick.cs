/*
 * Handles the Yes/No buttons of the prize cabinet's sell confirmation dialog. Every click hides
 * the dialog first. Only a Yes click then sells the prize whose ids cPrizeCabinet stored when the
 * dialog opened, and starts the coin and bucks float.
 */
using System;
using System.Collections;
using UnityEngine;

public class eDialogClick : MonoBehaviour
{
	private void OnClick()
	{
		cPrizeCabinet.HideDialog();
		if (this.type == eDialogClick.Type.Yes)
		{
			cPrizeCabinet.SellPrize(cPrizeCabinet.currentPrizeId, cPrizeCabinet.currentPrizeColor, cPrizeCabinet.currentTableId);
			cPrizeCabinet.FloatCoinsAndBucks();
		}
	}

	/// <summary>
	/// Shows the floating bucks and coins at this button's local position. It then moves each one
	/// along a two-point iTween path over 0.75 s to a point one unit above the drag camera's y.
	/// </summary>
	private void FloatCoinsAndBucks()
	{
		DebugUtility.Debug.Log("Flaot away");
		this.refs = cPrizeCabinet.pcRefs;
		// Stops the running iTween animations so a float still in flight is cut off before the new
		// one starts.
		iTween.Stop();
		this.refs.floatingBucks.SetActive(true);
		this.refs.floatingCoins.SetActive(true);
		this.refs.floatingBucks.transform.localPosition = this.gameObject.transform.localPosition;
		this.refs.floatingCoins.transform.localPosition = this.gameObject.transform.localPosition;
		Hashtable hashtable = new Hashtable();
		Vector3[] bucksPath = new Vector3[]
		{
			this.refs.floatingBucks.transform.position,
			new Vector3(1004.22f, this.refs.dragCamera.transform.position.y + 1f, 0f)
		};
		Vector3[] coinsPath = new Vector3[]
		{
			this.refs.floatingBucks.transform.position,
			new Vector3(1004.1f, this.refs.dragCamera.transform.position.y + 1f, 0f)
		};
		hashtable.Add("time", 0.75f);
		hashtable.Add("easetype", iTween.EaseType.easeOutCubic);
		hashtable.Add("looptype", iTween.LoopType.none);
		hashtable.Add("path", bucksPath);
		iTween.MoveTo(this.refs.floatingBucks, hashtable);
		hashtable.Clear();
		hashtable.Add("time", 0.75f);
		hashtable.Add("easetype", iTween.EaseType.easeOutCubic);
		hashtable.Add("looptype", iTween.LoopType.none);
		hashtable.Add("path", coinsPath);
		iTween.MoveTo(this.refs.floatingCoins, hashtable);
	}

	/// <summary>
	/// Waits 0.35 s before refreshing the count labels. Being static, it must be started through
	/// some MonoBehaviour's StartCoroutine.
	/// </summary>
	public static IEnumerator RefreshLables()
	{
		yield return new WaitForSeconds(0.35f);
		cPrizeCabinet.RefreshCountLables();
		yield break;
	}

	public eDialogClick.Type type;

	private pUIPrizeCabinetReferences refs;

	/// <summary>
	/// Yes sells the selected prize and No only closes the dialog.
	/// </summary>
	public enum Type
	{
		Yes,
		No
	}
}
