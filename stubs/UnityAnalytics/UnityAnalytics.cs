// Stand-in for Unity Cloud Analytics (UnityEngine.Cloud.Analytics): nothing is sent; each call is
// recorded in Calls and printed with Debug.Log.
using System.Collections.Generic;

namespace UnityEngine.Cloud.Analytics
{
	public static class UnityAnalytics
	{
		// what the game would have sent, for the host to read
		public static readonly List<string> Calls = new List<string>();

		public static void StartSDK(string appId) { Record("StartSDK " + appId); }

		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			List<string> pairs = new List<string>();
			if (eventData != null) foreach (KeyValuePair<string, object> p in eventData) pairs.Add(p.Key + "=" + p.Value);
			Record("CustomEvent " + customEventName + " {" + string.Join(", ", pairs) + "}");
		}

		static void Record(string call)
		{
			Calls.Add(call);
			Debug.Log("UnityAnalytics: " + call);
		}
	}
}
