using UnityEngine;


public class AdmobInterstitial : MonoBehaviour
{
	static AdmobInterstitial s_Controller;
	static AndroidJavaObject jo;
	public bool bol_ = true;

	public static string InterUnit_Id = "ca-app-pub-0000000000000000/0000000000";

	static int iTime;

	public virtual void Awake(){
		
		s_Controller = this;

		#if UNITY_ANDROID && !UNITY_EDITOR
		
		jo = new AndroidJavaObject("com.example.googleplayplugin.playads");

		jo.Call ("playintads", InterUnit_Id);

		#endif

	}

	public virtual void Update () {
#if UNITY_ANDROID && !UNITY_EDITOR


		if (jo.Call<bool> ("isInterstitialLoaded") && bol_) {
						bol_ = false;
						jo.Call ("displayInterstitial");
						
						
				}
         
#endif

	}

}
