// Stand-ins for the Unity Ads and AdColony ad services (not the services): a blank video, shown at once and
// reported watched to the game's callback.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }
	public class ShowOptions { public Action<ShowResult> resultCallback; }
	public static class Advertisement
	{
		public static bool isSupported => true;
		public static bool isReady() => true;
		public static void Initialize(string gameId, bool testMode) { }
		public static void Show(string zone, ShowOptions options) { Engine.Request("Ad shown (Unity Ads)"); options?.resultCallback?.Invoke(ShowResult.Finished); }
	}
}

public static class AdColony
{
	public static Action<bool> OnVideoFinished;
	public static void Configure(string version, string appId, params string[] zoneIds) { }
	public static bool IsVideoAvailable(string zoneId) => true;
	public static bool ShowVideoAd(string zoneId) { UnityEngine.Engine.Request("Ad shown (AdColony)"); OnVideoFinished?.Invoke(true); return true; }
}
