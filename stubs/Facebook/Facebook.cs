// Stand-in for Prime31's Facebook plugin (FacebookAndroid, FacebookManager, Facebook): signs in the user that
// the settings COINPARTY_FB_ID and COINPARTY_FB_NAME name; with none set, a login fails.
using System;
using UnityEngine;

namespace Prime31
{
	public class P31Error
	{
		public string message;
	}
}

public class FacebookMeResult
{
	public string id, name, username, email;
}

public static class FacebookManager
{
	public static event Action sessionOpenedEvent;
	public static event Action<Prime31.P31Error> loginFailedEvent;
	internal static void Opened() { sessionOpenedEvent?.Invoke(); }
	internal static void Failed(string message) { loginFailedEvent?.Invoke(new Prime31.P31Error { message = message }); }
}

public static class FacebookAndroid
{
	static bool sessionValid;
	internal static string UserId { get { return Environment.GetEnvironmentVariable("COINPARTY_FB_ID"); } }

	public static void init(bool printDebug) { }
	public static bool isSessionValid() { return sessionValid; }

	public static void loginWithReadPermissions(string[] permissions)
	{
		if (string.IsNullOrEmpty(UserId)) { FacebookManager.Failed("no Facebook user is set (COINPARTY_FB_ID)"); return; }
		sessionValid = true;
		FacebookManager.Opened();
	}

	public static void logout() { sessionValid = false; }
}

public class Facebook
{
	public static readonly Facebook instance = new Facebook();

	public void getMe(Action<string, FacebookMeResult> completion)
	{
		if (!FacebookAndroid.isSessionValid()) { completion("not logged in", null); return; }
		string name = Environment.GetEnvironmentVariable("COINPARTY_FB_NAME") ?? "Test User";
		completion(null, new FacebookMeResult { id = FacebookAndroid.UserId, name = name, username = name.Replace(" ", ".").ToLowerInvariant(), email = Environment.GetEnvironmentVariable("COINPARTY_FB_EMAIL") ?? "" });
	}

	/// <summary>
	/// Ignores userId and at once hands back a new blank 50×50 texture, where the plugin downloads
	/// that user's profile picture.
	/// </summary>
	public void fetchProfileImageForUserId(string userId, Action<Texture2D> completion) { completion(new Texture2D(50, 50)); }
}
