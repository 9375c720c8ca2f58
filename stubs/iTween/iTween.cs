// Stand-in for the iTween animation library: MoveTo along a "path" of points over "time" seconds (looping
// when "looptype" is loop), sending "onComplete" to the moved object at the end; Stop ends every tween.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutCubic }
	public enum LoopType { none, loop }

	Vector3[] path;
	float time, startedAt;
	EaseType ease;
	LoopType loop;
	string onComplete;

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.path = args["path"] as Vector3[] ?? new[] { target.transform.position };
		tween.time = args["time"] is float t ? t : 1f;
		tween.ease = args["easetype"] is EaseType e ? e : EaseType.linear;
		tween.loop = args["looptype"] is LoopType l ? l : LoopType.none;
		tween.onComplete = args["onComplete"] as string;
		tween.startedAt = Time.time;
	}

	public static void Stop()
	{
		foreach (GameObject go in Engine.AllObjects())
			foreach (iTween tween in go.GetComponents<iTween>()) Destroy(tween);
	}

	void Update()
	{
		float f = time > 0f ? (Time.time - startedAt) / time : 1f;
		if (f >= 1f && loop == LoopType.loop) { startedAt = Time.time; f = 0f; }
		f = Mathf.Clamp01(f);
		float eased = ease == EaseType.easeOutCubic ? 1f - Mathf.Pow(1f - f, 3f) : f;
		transform.position = PointOnPath(eased);
		if (f < 1f) return;
		Destroy(this);
		if (!string.IsNullOrEmpty(onComplete)) gameObject.SendMessage(onComplete, SendMessageOptions.DontRequireReceiver);
	}

	Vector3 PointOnPath(float f)
	{
		if (path.Length == 1) return path[0];
		float scaled = f * (path.Length - 1);
		int i = Mathf.Min((int)scaled, path.Length - 2);
		return Vector3.Lerp(path[i], path[i + 1], scaled - i);
	}
}
