/*
 * In Start, fetches the object's TweenRotation and plays it forward once. The object must carry a
 * TweenRotation.
 */
using UnityEngine;

public class eUpgradeInProgressAnimation : MonoBehaviour {
    TweenRotation tween;
	// Use this for initialization
	void Start () {
        tween = gameObject.GetComponent<TweenRotation>();
        Rotate();
	}

    void Rotate()
    {
        tween.Play(true);
    }
}
