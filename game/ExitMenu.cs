/*
 * Shows an exit panel when Escape is pressed and handles touches on its three buttons: open an
 * external page, quit, or close the panel and restore the HUD.
 */
using UnityEngine;

public class ExitMenu : MonoBehaviour {

	public GUITexture button1;
	public GUITexture button2;
	public GUITexture button3;
	public GameObject hud;
	public GameObject exit;
	public bool isExit;
	// Use this for initialization
	void Start () {
		isExit = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// isExit stops the panel from being opened again, and Escape never closes it; only
			// button3 does.
			if(!isExit){
				hud.SetActiveRecursively(false);
				exit.SetActiveRecursively(true);
				isExit=true;
			}
		}
		if (Input.touchCount > 0)
		{
			foreach( Touch touch1 in Input.touches){
				if(touch1.phase == TouchPhase.Began){
					// The buttons respond only while the panel is shown, and only in a touch's
					// Began phase, so a held finger fires once.
					if(button1.HitTest(touch1.position) && isExit){
				        Application.OpenURL("https://play.google.com/store/apps/details?id=com.soldavia.hunting.jungle.wolf");
					}
					if(button2.HitTest(touch1.position) && isExit){
						// Stores 0 under a preference key before quitting.
						PlayerPrefs.SetInt ("Admob Start", 0);
				        Application.Quit();
					}
					if(button3.HitTest(touch1.position) && isExit){
						exit.SetActiveRecursively(false);
						hud.SetActiveRecursively(true);
						isExit=false;
					}
				}
				if(touch1.phase == TouchPhase.Ended){
					
				}
			}
		}
	}
	bool IsMobile()
	{
		// True only in Android and iPhone players.
		return Application.platform == RuntimePlatform.Android  || Application.platform == RuntimePlatform.IPhonePlayer ;
	}

}
