// Stand-in for UnityEngine.AndroidJavaObject as the one Java class the game makes: the AdMob plugin
// com.example.googleplayplugin.playads. An interstitial asked for with playintads is loaded from the
// next frame; displayInterstitial shows it and uses it up. What it is asked is logged.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		int requestFrame = -1;

		public AndroidJavaObject(string className, params object[] args)
		{
			if (className != "com.example.googleplayplugin.playads") throw new ArgumentException("no Java class " + className);
		}

		public void Call(string methodName, params object[] args)
		{
			if (methodName == "playintads") {
				requestFrame = Time.frameCount;
				Debug.Log("AdMob: interstitial requested for " + args[0]);
			} else if (methodName == "displayInterstitial") {
				if (!Call<bool>("isInterstitialLoaded")) return;
				requestFrame = -1;
				Debug.Log("AdMob: interstitial shown");
			} else if (methodName == "shownativeaddsmall") {
				Debug.Log("AdMob: small native ad shown at " + args[0]);
			} else throw new ArgumentException("no Java method " + methodName);
		}

		public T Call<T>(string methodName, params object[] args) => methodName == "isInterstitialLoaded"
			? (T)(object)(requestFrame >= 0 && Time.frameCount > requestFrame)
			: throw new ArgumentException("no Java method " + methodName);
	}
}
