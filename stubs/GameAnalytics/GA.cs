// Stand-in for the GameAnalytics SDK: records and prints the events it is sent.
using System.Collections.Generic;

public static class GA
{
	public static readonly List<string> Events = new List<string>();

	/// <summary>
	/// Events are only kept in this list and logged, whereas the GameAnalytics SDK sends them to
	/// its service.
	/// </summary>
	static void Record(string gaEvent) { Events.Add(gaEvent); UnityEngine.Debug.Log("GA: " + gaEvent); }

	public static class API
	{
		public static class Design
		{
			public static void NewEvent(string eventName) { Record("design " + eventName); }
			public static void NewEvent(string eventName, float value) { Record("design " + eventName + " " + value); }
		}

		public static class Business
		{
			public static void NewEvent(string eventName, string currency, int amount) { Record("business " + eventName + " " + amount + " " + currency); }
		}
	}
}
