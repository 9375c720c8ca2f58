// Stand-in for the NGUI widget library: widgets that keep their state (text, sprite names, fill, colour and
// alpha), tweens that run on the frame loop from `from` to `to` over `duration` and, when done, send
// `callWhenFinished` to `eventReceiver`, SpringPosition, UICamera.fallThrough and NGUITools.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
	/// <summary>
	/// Only resets the scale to one; NGUI's version sizes the widget to its sprite's or text's
	/// pixel dimensions.
	/// </summary>
	public virtual void MakePixelPerfect() { transform.localScale = Vector3.one; }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UIFilledSprite : UISprite
{
	public float fillAmount = 1f;
}

public class UISpriteAnimation : MonoBehaviour
{
	public string namePrefix = "";
}

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite, hoverSprite, pressedSprite;
}

public class UIPanel : MonoBehaviour { }

public class UIButton : MonoBehaviour
{
	/// <summary>
	/// A plain flag in this stub; in NGUI, setting isEnabled also turns the button's collider on or
	/// off and updates its colour.
	/// </summary>
	public bool isEnabled = true;
}

public class UIAnchor : MonoBehaviour
{
	public Vector2 relativeOffset;
}

public class UICamera : MonoBehaviour
{
	public LayerMask eventReceiverMask = -1;
	/// <summary>Receives the taps that hit no widget.</summary>
	public static GameObject fallThrough;
}

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style = Style.Once;
	public float duration = 1f;
	public float delay;
	public GameObject eventReceiver;
	public string callWhenFinished;
	public float tweenFactor;
	float direction = 1f;
	float startAt;

	public void Play(bool forward)
	{
		direction = forward ? 1f : -1f;
		enabled = true;
		startAt = Time.time + delay;
	}
	public void Play() { Play(true); }

	public void Reset()
	{
		tweenFactor = direction > 0f ? 0f : 1f;
		startAt = Time.time + delay;
		Sample(tweenFactor);
	}

	void Update()
	{
		if (Time.time < startAt) return;
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		tweenFactor += step * direction;
		bool finished = false;
		if (style == Style.Loop) { if (tweenFactor > 1f) tweenFactor -= 1f; else if (tweenFactor < 0f) tweenFactor += 1f; }
		else if (style == Style.PingPong) { if (tweenFactor > 1f || tweenFactor < 0f) { direction = -direction; tweenFactor = Mathf.Clamp01(tweenFactor); } }
		else if (tweenFactor >= 1f || tweenFactor <= 0f) { tweenFactor = Mathf.Clamp01(tweenFactor); finished = true; }
		Sample(tweenFactor);
		if (!finished) return;
		enabled = false;
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
	}

	protected abstract void Sample(float factor);
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	protected override void Sample(float f)
	{
		foreach (UIWidget w in GetComponentsInChildren<UIWidget>(true)) w.alpha = Mathf.Lerp(from, to, f);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Sample(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float f) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, f)); }
}

public class TweenTransform : UITweener
{
	public Transform from, to;
	protected override void Sample(float f)
	{
		if (from == null || to == null) return;
		transform.position = Vector3.Lerp(from.position, to.position, f);
		transform.rotation = Quaternion.Slerp(from.rotation, to.rotation, f);
	}
}

/// <summary>Moves the UIAnchor's vertical offset on the same object.</summary>
public class TweenAnchor : UITweener
{
	public float from, to;
	protected override void Sample(float f)
	{
		UIAnchor anchor = GetComponent<UIAnchor>();
		if (anchor != null) anchor.relativeOffset.y = Mathf.Lerp(from, to, f);
	}
}

public class SpringPosition : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;
	public bool worldSpace, ignoreTimeScale;

	public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPosition sp = go.GetComponent<SpringPosition>() ?? go.AddComponent<SpringPosition>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		Vector3 now = worldSpace ? transform.position : transform.localPosition;
		Vector3 next = Vector3.Lerp(now, target, 1f - Mathf.Exp(-strength * Time.deltaTime));
		if ((next - target).magnitude < 0.001f) { next = target; enabled = false; }
		if (worldSpace) transform.position = next; else transform.localPosition = next;
	}
}

public static class NGUITools
{
	/// <summary>Deactivates the object itself, or activates it, and its children too when none of them is on.</summary>
	public static void SetActive(GameObject go, bool state)
	{
		if (go == null) return;
		go.SetActive(state);
		if (!state) return;
		foreach (Transform child in go.transform) if (child.gameObject.activeSelf) return;
		foreach (Transform child in go.transform) SetActive(child.gameObject, true);
	}

	public static void SetActiveSelf(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}

	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.name = prefab.name;
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		go.layer = parent.layer;
		return go;
	}
}
