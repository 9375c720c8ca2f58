// The console host: does Unity's part. Loads the first scene ("Loading"), then reads commands, one a line,
// until `quit` or the end of input (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		// the input ended, or the game quit on its own, without the quit command: it still quits as Unity quits it
		if (!Run(Console.In, Console.Out)) Execute("quit", Console.Out);
		return 0;
	}

	/// <summary>Starts the game from the Loading scene and runs the commands read from input; true when a command
	/// quit the game.</summary>
	public static bool Run(TextReader input, TextWriter output)
	{
		// An unset or empty COINPARTY_DATA keeps the default data path. It is applied before the
		// scene loads, so saves are read from and written to the chosen folder.
		string data = Environment.GetEnvironmentVariable("COINPARTY_DATA");
		if (!string.IsNullOrEmpty(data)) Application.persistentDataPath = data;
		Engine.Reset();
		SceneTable.Register();
		Engine.LoadScene("Loading", false);
		// One frame runs after loading, so the Loading scene is live before the first command is
		// read.
		Engine.Step();
		string line;
		// QuitRequested is checked before each read, so a game that quits during a frame stops
		// reading input.
		while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
		{
			line = line.Trim();
			// Blank lines and lines starting with # are skipped.
			if (line.Length == 0 || line.StartsWith("#")) continue;
			if (!Execute(line, output)) return true;
		}
		return false;
	}

	/// <summary>Runs one command; false when it ends the host.</summary>
	public static bool Execute(string line, TextWriter output)
	{
		// Splits on spaces only, so a tab stays inside a word. The line must hold at least one
		// word, or words[0] throws.
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string[] rest = words.Skip(1).ToArray();
		switch (words[0])
		{
			case "click":
				// Any words after the target are field=value pairs. They are set on the target
				// before OnClick is sent.
				Send(Target(rest[0], rest.Skip(1).ToArray()), "OnClick", null);
				break;
			case "tap":
				// A missing coordinate throws IndexOutOfRangeException.
				Input.mousePosition = new Vector3(Number(rest[0]), Number(rest[1]), 0f);
				if (UICamera.fallThrough != null) UICamera.fallThrough.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
				else output.WriteLine("host: nothing receives taps on the table");
				Engine.Step();
				break;
			case "drag":
				Send(Target(rest[0], new string[0]), "OnDrag", new Vector2(Number(rest[1]), Number(rest[2])));
				break;
			case "press":
				GameObject pressed = Target(rest[0], new string[0]);
				// Sends a press and then a release, with a frame stepped after each.
				Send(pressed, "OnPress", true);
				Send(pressed, "OnPress", false);
				break;
			case "wait":
				// Seconds become whole frames. With a FrameTime of 0.02, "wait 0.5" runs 25 steps.
				// The loop stops early once the game asks to quit.
				int frames = (int)Math.Round(Number(rest[0]) / Engine.FrameTime);
				for (int i = 0; i < frames && !Engine.QuitRequested; i++) Engine.Step();
				break;
			case "back":
				Input.PressKey(KeyCode.Escape);
				Engine.Step();
				break;
			case "show":
				foreach (GameObject go in Engine.AllObjects().Where(g => g.activeInHierarchy))
					foreach (UILabel label in go.GetComponents<UILabel>().Where(l => l.enabled))
						output.WriteLine(PathOf(go.transform) + ": " + label.text);
				break;
			case "pause":
			case "resume":
				// pause sends true and resume sends false.
				Engine.Broadcast("OnApplicationPause", words[0] == "pause");
				Engine.Step();
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				output.WriteLine("host: unknown command " + words[0]);
				break;
		}
		// Checked after every command, so any command that quits the game also ends the host.
		if (!Engine.QuitRequested) return true;
		// Unity sends OnApplicationQuit and writes PlayerPrefs when the game quits
		Engine.Broadcast("OnApplicationQuit", null);
		PlayerPrefs.Save();
		return false;
	}

	/// <summary>
	/// Invariant culture makes "1.5" parse the same in every locale. Text that is not a number
	/// throws FormatException.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Send(GameObject target, string message, object arg)
	{
		// Target has already reported a missing object. No message is sent and no frame runs.
		if (target == null) return;
		target.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		Engine.Step();
	}

	/// <summary>The active object named so, else the first active object carrying a component of that type,
	/// else a new button carrying it (with its box, awake and started), made in the open scene; the fields
	/// given are set on the button.</summary>
	static GameObject Target(string name, string[] fields)
	{
		GameObject go = GameObject.Find(name);
		Type type = SceneTable.GameType(name);
		// The name counts as a handler only when it names a Component type.
		bool handler = type != null && typeof(Component).IsAssignableFrom(type);
		if (go == null && handler)
			go = Engine.AllObjects().FirstOrDefault(g => g.activeInHierarchy && g.GetComponents<Component>().Any(type.IsInstanceOfType));
		if (go == null && handler)
		{
			// The fields are set inside the build, before the Step that follows it.
			Engine.Build(() =>
			{
				go = new GameObject(name);
				go.AddComponent<BoxCollider>();
				go.AddComponent(type);
				foreach (string field in fields) Set(go, type, field);
			});
			Engine.Step();
		}
		else if (go != null) foreach (string field in fields) Set(go, handler ? type : typeof(Component), field);
		if (go == null) Console.Error.WriteLine("host: no object or component named " + name);
		return go;
	}

	static void Set(GameObject go, Type type, string assignment)
	{
		int eq = assignment.IndexOf('=');
		// The assignment must contain '='. Without it IndexOf returns -1 and Substring throws.
		string name = assignment.Substring(0, eq), value = assignment.Substring(eq + 1);
		BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		// Only the first component that matches and declares the field gets the value.
		Component c = go.GetComponents<Component>().FirstOrDefault(k => type.IsInstanceOfType(k) && k.GetType().GetField(name, flags) != null);
		if (c == null) { Console.Error.WriteLine("host: " + go.name + " has no field " + name); return; }
		FieldInfo f = c.GetType().GetField(name, flags);
		Type t = f.FieldType;
		// Enums parse by name and are case-sensitive. GameObject fields take the object found by
		// that name, or null if there is none. Any other type converts using invariant culture.
		object v = t.IsEnum ? Enum.Parse(t, value) : t == typeof(GameObject) ? GameObject.Find(value)
			: Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
		f.SetValue(c, v);
	}

	/// <summary>
	/// Builds a slash-joined path from the root down, e.g. "Root/Panel/Label".
	/// </summary>
	static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }
}
