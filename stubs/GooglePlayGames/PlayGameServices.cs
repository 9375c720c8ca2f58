// Stand-in for Prime31's Google Play Game Services plugin: a local player signs in at once; scores and
// achievements are reported as accepted, the achievements kept in memory.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GPGManager
{
	public static event Action<string> authenticationSucceededEvent;
	public static event Action<string, string> submitScoreFailedEvent;
	public static event Action<string, Dictionary<string, object>> submitScoreSucceededEvent;
	public static event Action<string, string> unlockAchievementFailedEvent;
	public static event Action<string, bool> unlockAchievementSucceededEvent;

	internal static void Authenticated(string player) { authenticationSucceededEvent?.Invoke(player); }
	internal static void ScoreSubmitted(string board, long score) { submitScoreSucceededEvent?.Invoke(board, new Dictionary<string, object> { { "score", score } }); }
	internal static void AchievementUnlocked(string id, bool isNew) { unlockAchievementSucceededEvent?.Invoke(id, isNew); }
}

public static class PlayGameServices
{
	static bool signedIn;
	static readonly HashSet<string> achievements = new HashSet<string>();

	public static bool isSignedIn() { return signedIn; }
	/// <summary>
	/// Signs in at once with no sign-in flow, whereas the Prime31 plugin signs in through Google
	/// and can fail.
	/// </summary>
	public static void authenticate() { signedIn = true; GPGManager.Authenticated("local player"); }
	public static void signOut() { signedIn = false; }
	public static void showLeaderboard(string leaderboardId) { Debug.Log("Google Play: leaderboard " + leaderboardId); }
	public static void showAchievements() { Debug.Log("Google Play: " + achievements.Count + " achievements"); }

	/// <summary>
	/// The tag is ignored and every score is reported as accepted; nothing reaches Google Play.
	/// </summary>
	public static void submitScore(string leaderboardId, long score, string tag)
	{
		GPGManager.ScoreSubmitted(leaderboardId, score);
	}

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
	{
		GPGManager.AchievementUnlocked(achievementId, achievements.Add(achievementId));
	}
}
