// Stand-in for the GameAnalytics SDK (GameAnalyticsSDK): keeps the events asked for, in order, and logs
// them; nothing is sent anywhere.
using System;
using System.Collections.Generic;

namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus { Start, Complete, Fail }

	public static class GameAnalytics
	{
		/// <summary>Host-facing: "Initialize", "Design &lt;id&gt;" and "Progression &lt;status&gt; &lt;p1&gt;:&lt;p2&gt; &lt;score&gt;".</summary>
		public static readonly List<string> Events = new List<string>();

		public static void Initialize() => Record("Initialize");
		public static void NewDesignEvent(string eventName) => Record("Design " + eventName);

		public static void NewProgressionEvent(GAProgressionStatus status, string progression01, string progression02, int score) =>
			Record("Progression " + status + " " + progression01 + ":" + progression02 + " " + score);

		static void Record(string gameEvent)
		{
			Events.Add(gameEvent);
			Console.WriteLine("GameAnalytics: " + gameEvent);
		}
	}
}
