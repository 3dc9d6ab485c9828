using UnityEngine;
using UnityEngine.Cloud.Analytics;

public class UnityAnalyticsIntegration : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		
		// Starts Unity Analytics when this object's scene starts.
		UnityAnalytics.StartSDK ("YOUR_PROJECT_ID");

	}
}
