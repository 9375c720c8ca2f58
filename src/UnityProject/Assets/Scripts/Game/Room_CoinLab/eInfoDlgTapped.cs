/*
 * Fades a coin lab info dialog out when tapped. The background and text tweens both run from alpha
 * 1 to 0 over half a second, and when the background tween finishes the whole dialog group is
 * deactivated.
 */
using UnityEngine;

public class eInfoDlgTapped : MonoBehaviour {
    public GameObject DialogGroup;
    public GameObject dlgBg;
    public GameObject dlgText;

    /// <summary>
    /// Blocks a second fade while one is running. Only TweenFinishCallBack sets it back to true.
    /// </summary>
    bool isAnimationFinished = true;

	// Use this for initialization
	void Start () {
	
	}
	
    void OnClick()
    {
        if (isAnimationFinished)
        {
            isAnimationFinished = false;

            TweenAlpha dlgBgTweenAlpha = dlgBg.GetComponent<TweenAlpha>();
            TweenAlpha dlgTextTweenAlpha = dlgText.GetComponent<TweenAlpha>();

            dlgBgTweenAlpha.from = 1.0f;
            dlgTextTweenAlpha.from = 1.0f;

            dlgBgTweenAlpha.to = 0;
            dlgTextTweenAlpha.to = 0;

            dlgBgTweenAlpha.duration = 0.5f;
            dlgTextTweenAlpha.duration = 0.5f;

            // Only the background tween reports completion. Both tweens share the same duration,
            // so the text has faded by then too.
            dlgBgTweenAlpha.eventReceiver = gameObject;
            dlgBgTweenAlpha.callWhenFinished = "TweenFinishCallBack";

            // Reset before Play restarts each tween from alpha 1, even if it has run before.
            dlgBgTweenAlpha.Reset();
            dlgBgTweenAlpha.Play(true);

            dlgTextTweenAlpha.Reset();
            dlgTextTweenAlpha.Play(true);
        }
    }


    public void TweenFinishCallBack()
    {
        isAnimationFinished = true;
        NGUITools.SetActive(DialogGroup, false);
    }

	// Update is called once per frame
	void Update () {
	
	}
}
