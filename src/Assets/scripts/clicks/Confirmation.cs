/*
 * Cancel and sell buttons for a prize dialog; both hide it, and sell then floats currency and
 * sells the selected prize.
 */
using UnityEngine;

public class eConfirmCancel : MonoBehaviour
{
	private void OnClick()
	{
		cPrizeCabinet.HideDialog();
	}
}

public class eConfirmSell : MonoBehaviour
{
	private void OnClick()
	{
		cPrizeCabinet.HideDialog();
		cPrizeCabinet.FloatCoinsAndBucks();
		cPrizeCabinet.SellSelectedPrize();
	}
}
