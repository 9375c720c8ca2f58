// Stand-ins for what only draws, animates or sounds in Unity: plain state and nothing drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public Color color = Color.white;
		public void SetFloat(string property, float value) { floats[property] = value; }
		public float GetFloat(string property) { return floats.TryGetValue(property, out float v) ? v : 0f; }
	}

	public class Texture : Object { public int width, height; }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public class MeshRenderer : Renderer { }


	public class Camera : Behaviour
	{
		public float fov = 60f;
		public Color backgroundColor = Color.black;
		public int cullingMask = -1;
		public static Camera main { get { GameObject go = GameObject.FindWithTag("MainCamera"); return go == null ? null : go.GetComponent<Camera>(); } }

		/// <summary>The table seen from above: screen pixels map linearly onto a 10 by 10 square around the
		/// origin, the ray falling straight down.</summary>
		public const float TableSize = 10f;
		public Ray ScreenPointToRay(Vector3 screen)
		{
			float x = (screen.x / Screen.width - 0.5f) * TableSize, z = (screen.y / Screen.height - 0.5f) * TableSize;
			return new Ray(new Vector3(x, 50f, z), Vector3.down);
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public readonly List<string> triggers = new List<string>();
		public float speed = 1f;
		public void SetBool(string name, bool value) { bools[name] = value; }
		public void SetTrigger(string name) { triggers.Add(name); }
	}

	public class Animation : Behaviour
	{
		public string playing;
		float endsAt;
		public float length = 1f;
		public bool isPlaying { get { return playing != null && Time.time < endsAt; } }
		public bool Play() { return Play(name); }
		/// <summary>
		/// Any clip name plays and true is always returned here; Unity returns false when the clip
		/// cannot be played.
		/// </summary>
		public bool Play(string clip) { playing = clip; endsAt = Time.time + length; return true; }
		public void Stop() { playing = null; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Stop(bool withChildren) { Stop(); }
	}

	public class AudioClip : Object { }
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute, loop;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class RenderSettings
	{
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
	}

	public struct LayerMask
	{
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
		/// <summary>Layers past Unity's built-in ones are numbered as their names are first asked for.</summary>
		public static int NameToLayer(string name)
		{
			// Unity returns -1 for a name it has no layer for, whereas this stub adds the name as
			// a new layer.
			int i = names.IndexOf(name);
			if (i >= 0) return i;
			names.Add(name);
			return names.Count - 1;
		}
	}
}

namespace UnityEngine
{
	// The device's vibrator: there is none.
	public static class Handheld
	{
		public static void Vibrate() { }
	}
}
