/*
 * On click, calls cFreeShop.ShowVideo to show a video.
 */
using UnityEngine;
using DebugUtility;

public class eWatchVideoClick : MonoBehaviour {

	void  OnClick()
	{
		cFreeShop.ShowVideo();
	}
}
