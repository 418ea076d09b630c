using UnityEngine;
using UnityEngine.Advertisements;
using Heyzap;

/// <summary>
/// Kept across scene loads. AdMob comes through the same Android plugin as AdmobInterstitial.
/// The callers check "Inapp" where they mean to.
/// </summary>
public class AdsManager : MonoBehaviour {
	public static AdsManager Instance;
	static AndroidJavaObject jo;

	void Awake () {
		Instance = this;
		DontDestroyOnLoad (gameObject);

		#if UNITY_ANDROID && !UNITY_EDITOR
		jo = new AndroidJavaObject("com.example.googleplayplugin.playads");
		jo.Call ("playintads", AdmobInterstitial.InterUnit_Id);
		#endif

		HeyzapAds.Start ("YOUR_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZInterstitialAd.Fetch ();
	}

	/// <summary>
	/// Shows the AdMob interstitial if one is loaded, then asks for the next.
	/// </summary>
	public void ShowInterstitial () {
		#if UNITY_ANDROID && !UNITY_EDITOR
		if (jo.Call<bool> ("isInterstitialLoaded")) {
			jo.Call ("displayInterstitial");
			jo.Call ("playintads", AdmobInterstitial.InterUnit_Id);
		}
		#endif
	}

	public void ShownativeaddsmallTopLeft () {
		#if UNITY_ANDROID && !UNITY_EDITOR
		jo.Call ("shownativeaddsmall", "TopLeft");
		#endif
	}

	public void ShownativeaddsmallTopRight () {
		#if UNITY_ANDROID && !UNITY_EDITOR
		jo.Call ("shownativeaddsmall", "TopRight");
		#endif
	}

	/// <summary>
	/// Shows one interstitial from the first network that has one ready: Heyzap, then Unity Ads,
	/// then AdMob.
	/// </summary>
	public void ShowHeyzappUnityAndAdmob () {
		if (HZInterstitialAd.IsAvailable ()) {
			HZInterstitialAd.Show ();
			HZInterstitialAd.Fetch ();
		} else if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		} else {
			ShowInterstitial ();
		}
	}
}
