/*
 * Holds the lab slide's widgets as set in the scene: two position tweens, the started and
 * completed backgrounds, labels, offer groups and icon arrays, with default sizes of ten, ten and
 * four.
 */
using UnityEngine;

// References holder: the scene fills its fields.
public class pLabNotifications : MonoBehaviour
{
	public TweenPosition tween;
	public TweenPosition tweenOfferNotification;
	public GameObject bgStarted;
	public GameObject bgCompleted;
	public GameObject offer_slide;
	public UILabel title;
	public UILabel level;
	public GameObject[] iconCoins = new GameObject[10];
	public GameObject[] iconKarma = new GameObject[10];
	public GameObject[] iconSpeical = new GameObject[4];
	public GameObject coinsOffer;
	public GameObject bucksOffer;
	public GameObject spinTokenOffer;
	public UILabel coinsCount;
	public UILabel bucksCount;
	public UILabel tokenCount;
}
