// The scene table: one entry per scene the game loads, each with only the root objects that the game's code
// finds by name or that start it, with their components (named by type) and, for physics, their boxes.
using System;
using System.Linq;
using UnityEngine;

public static class SceneTable
{
	static readonly System.Reflection.Assembly game = System.Reflection.Assembly.Load("CoinParty");

	public static void Register()
	{
		Engine.RegisterScene("Loading", () =>
		{
			Root("permanentUI", "AppstateHelper");
			Root("LoadingSceneHelper", "eLoadingSceneHelper");
		});
	}

	/// <summary>The game's type of that name, or null while it is not in the build.</summary>
	public static Type GameType(string name)
	{
		return game.GetType(name) ?? typeof(Engine).Assembly.GetType(name) ?? typeof(UILabel).Assembly.GetType(name)
			?? game.GetTypes().FirstOrDefault(t => t.Name == name);
	}

	/// <summary>A root object carrying the named components.</summary>
	public static GameObject Root(string name, params string[] components)
	{
		GameObject go = new GameObject(name);
		foreach (string component in components)
		{
			Type type = GameType(component);
			if (type == null) Console.Error.WriteLine("host: " + component + " is not in the build; " + name + " goes without it");
			else go.AddComponent(type);
		}
		return go;
	}
}
