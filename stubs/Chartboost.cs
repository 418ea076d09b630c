// Stand-in for the Chartboost SDK (ChartboostSDK): showInterstitial shows an interstitial only where
// one was cached, and uses it up. What it is asked is logged.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation ItemStore = new CBLocation { name = "Item Store" };
		string name;
		public override string ToString() => name;
	}

	public static class Chartboost
	{
		static HashSet<CBLocation> cached = new HashSet<CBLocation>();
		public static void cacheInterstitial(CBLocation location)
		{
			cached.Add(location);
			Debug.Log("Chartboost: interstitial cached at " + location);
		}
		public static void showInterstitial(CBLocation location) =>
			Debug.Log(cached.Remove(location) ? "Chartboost: interstitial shown at " + location : "Chartboost: nothing cached at " + location);
	}
}
