// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): an ad is ready from the frame after
// Initialize, and Show shows one only when ready. What it is asked is logged.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static int initFrame = -1;
		public static void Initialize(string gameId, bool testMode)
		{
			initFrame = Time.frameCount;
			Debug.Log("Unity Ads initialised: game id " + gameId + ", test mode " + testMode);
		}
		public static bool IsReady() => initFrame >= 0 && Time.frameCount > initFrame;
		public static void Show() => Debug.Log(IsReady() ? "Unity Ads: ad shown" : "Unity Ads: asked to show, not ready");
	}
}
