/*
 * Starts the Unity Cloud Analytics SDK once, when this component's Start runs.
 */
using UnityEngine;
using UnityEngine.Cloud.Analytics;
public class UnityAnalyticsIntegration : MonoBehaviour {

	void Start () {
		UnityAnalytics.StartSDK ("YOUR_UNITY_ANALYTICS_PROJECT_ID");
	}
}
