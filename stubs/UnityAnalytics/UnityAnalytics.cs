// Stand-in for Unity Cloud Analytics (UnityEngine.Cloud.Analytics): nothing is sent; each call is
// printed with Debug.Log.
using System.Collections.Generic;

namespace UnityEngine.Cloud.Analytics
{
	public static class UnityAnalytics
	{
		public static void StartSDK(string appId) { Record("StartSDK " + appId); }

		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			List<string> pairs = new List<string>();
			if (eventData != null) foreach (KeyValuePair<string, object> p in eventData) pairs.Add(p.Key + "=" + p.Value);
			Record("CustomEvent " + customEventName + " {" + string.Join(", ", pairs) + "}");
		}

		static void Record(string call)
		{
			Debug.Log("UnityAnalytics: " + call);
		}
	}
}
