// Stand-in for the Unity Analytics service (UnityEngine.Analytics, UnityEngine.Analytics.Experimental): each event
// prints one line, "analytics: <event> <data>".
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok }

	public static class Analytics
	{
		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			Console.WriteLine("analytics: " + customEventName + " " + string.Join(", ", (eventData ?? new Dictionary<string, object>()).Select(p => p.Key + "=" + p.Value)));
			// This always returns Ok, while Unity's call can return other AnalyticsResult values.
			return AnalyticsResult.Ok;
		}
	}
}

namespace UnityEngine.Analytics.Experimental
{
	public static class AnalyticsEvent
	{
		public static AnalyticsResult GameStart(IDictionary<string, object> eventData)
		{
			return Analytics.CustomEvent("game_start", eventData);
		}
	}
}
