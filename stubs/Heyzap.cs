// Stand-in for the Heyzap ads SDK (Heyzap), with only the calls AdsManager makes: a fetched
// interstitial is available from the next frame, and Show uses it up. What it is asked is logged.
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		public static void Start(string publisherId, int options) => Debug.Log("Heyzap started: " + publisherId);
	}

	public static class HZInterstitialAd
	{
		static int fetchFrame = -1;
		public static void Fetch()
		{
			fetchFrame = Time.frameCount;
			Debug.Log("Heyzap: interstitial fetched");
		}
		public static bool IsAvailable() => fetchFrame >= 0 && Time.frameCount > fetchFrame;
		public static void Show()
		{
			if (!IsAvailable()) return;
			fetchFrame = -1;
			Debug.Log("Heyzap: interstitial shown");
		}
	}
}
