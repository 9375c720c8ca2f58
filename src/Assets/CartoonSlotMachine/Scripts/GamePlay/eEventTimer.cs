/*
 * Sets the four countdown labels to "00" one time after start. The repeating invoke is cancelled
 * on its first run, so the labels are never updated again.
 */
using UnityEngine;

public class eEventTimer : MonoBehaviour
{
	#region EditorVariables

	public UILabel	daysLbl;
	public UILabel	hoursLbl;
	public UILabel	minsLbl;
	public UILabel	secsLbl;
	#endregion

	#region APIMethods
	private void Start()
	{
		InvokeRepeating("UpdateCounters", 0, 1.0f);
	}
	#endregion

	private void UpdateCounters()
	{
		CancelInvoke("UpdateCounters");
		daysLbl.text = "00";
		hoursLbl.text = "00";
		minsLbl.text = "00";
		secsLbl.text = "00";
	}
}
