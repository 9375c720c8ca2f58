// Stand-in for the GameAnalytics SDK: records the events it is sent.
using System.Collections.Generic;

public static class GA
{
	public static readonly List<string> Events = new List<string>();

	public static class API
	{
		public static class Design
		{
			public static void NewEvent(string eventName) { Events.Add("design " + eventName); }
			public static void NewEvent(string eventName, float value) { Events.Add("design " + eventName + " " + value); }
		}

		public static class Business
		{
			public static void NewEvent(string eventName, string currency, int amount) { Events.Add("business " + eventName + " " + amount + " " + currency); }
		}
	}
}
