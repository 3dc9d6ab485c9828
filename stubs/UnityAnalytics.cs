// A plain stand-in for the Unity Analytics service: StartSDK keeps the id it was started with.
namespace UnityEngine.Cloud.Analytics {
	public static class UnityAnalytics {
		public static string appId;
		public static void StartSDK (string id) { appId = id; }
	}
}
