// Stand-in for Amazon's GameCircle plugin: the service is ready at Init; scores and achievements are kept
// in memory and reported as accepted.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AGSClient
{
	static bool ready;
	public static event Action ServiceReadyEvent;
	public static event Action<string> ServiceNotReadyEvent;
	/// <summary>
	/// Unlike the real GameCircle plugin, which waits on Amazon's service and can report failure,
	/// this stub is ready at once and accepts every score and achievement, so no not-ready or
	/// failed event is ever raised.
	/// </summary>
	public static void Init(bool supportsLeaderboards, bool supportsAchievements, bool supportsWhispersync)
	{
		ready = true;
		ServiceReadyEvent?.Invoke();
	}
	public static bool IsServiceReady() { return ready; }
}

public static class AGSLeaderboardsClient
{
	static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
	public static event Action<string> SubmitScoreSucceededEvent;
	public static event Action<string, string> SubmitScoreFailedEvent;
	public static void SubmitScore(string leaderboardId, long score) { scores[leaderboardId] = score; SubmitScoreSucceededEvent?.Invoke(leaderboardId); }
	public static void ShowLeaderboardsOverlay() { Debug.Log("GameCircle: " + scores.Count + " leaderboards"); }
}

public static class AGSAchievementsClient
{
	static readonly Dictionary<string, float> progress = new Dictionary<string, float>();
	public static event Action<string> UpdateAchievementSucceededEvent;
	public static event Action<string, string> UpdateAchievementFailedEvent;
	public static void UpdateAchievementProgress(string achievementId, float percent) { progress[achievementId] = percent; UpdateAchievementSucceededEvent?.Invoke(achievementId); }
	public static void ShowAchievementsOverlay() { Debug.Log("GameCircle: " + progress.Count + " achievements"); }
}
