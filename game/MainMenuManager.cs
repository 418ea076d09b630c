/*
 * Runs the main menu: on start it initializes Unity Ads, may show an ad, logs a Firebase event,
 * grants starting cash on first launch and displays the saved cash. Each frame, Escape swaps to
 * the exit panel, and an ad is shown once when ads are ready. BtnControl maps button names to
 * panel swaps, scene loads, the privacy page or quitting.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Firebase.Analytics;

public class MainMenuManager : MonoBehaviour {
    public GameObject mainMenu, exitMenu, settingMenu;
    public AudioSource Sound;
    public Text Cash;
    public bool isAd;


    // Use this for initialization
    void Start () {
        

        //this is a unity ads initialize code below

        Advertisement.Initialize("YOUR_GAME_ID", false); // game id placeholder
        // PlayerPrefs.GetInt returns 0 for a missing key, so ads show until "Inapp" is stored as
        // nonzero.
        if (PlayerPrefs.GetInt("Inapp") == 0 && Advertisement.IsReady())
            Advertisement.Show();
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventJoinGroup,
FirebaseAnalytics.ParameterGroupId, "MainMenu");



        //first time start up code
        if (PlayerPrefs.GetInt("FirstTimeStart") == 0)
        {
            // A missing "FirstTimeStart" reads as 0, so only the first launch sets cash to 1000;
            // the flag stops later resets.
            PlayerPrefs.SetInt("Cash", 1000);
            PlayerPrefs.SetInt("FirstTimeStart", 1);
        }
        Cash.text = PlayerPrefs.GetInt("Cash").ToString();
        // Cleared here so that Update can show one ad.
        isAd = false;
    }
	
	// Update is called once per frame
	void Update () {

        //if back button pressed, we show the exit menu
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            exitMenu.SetActive(true);
            mainMenu.SetActive(false);
        }

        // Setting isAd to true keeps this from showing again on later frames.
        if (PlayerPrefs.GetInt("Inapp") == 0 && Advertisement.IsReady() && isAd == false)
        {
            isAd = true;
            Advertisement.Show();
            Debug.Log("Unity Ads Showing");
        }


    }
    /// <summary>
    /// Names are compared exactly and case-sensitively; an unmatched name only plays the click
    /// sound.
    /// </summary>
    public void BtnControl(string btnName)
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            Sound.Play();
        }
        if (btnName == "Hunt")
        {
            Application.LoadLevel("Gallary");
            AdsManager.Instance.ShownativeaddsmallTopLeft();
            AdsManager.Instance.ShownativeaddsmallTopRight();
        }
        else if(btnName == "privacy")
        {
            //for our privacy content
            Application.OpenURL("http://studio.example/privacy.htm");
        }
        else if(btnName == "Yes")
        {
            //close our game
            AdsManager.Instance.ShowInterstitial();
            Application.Quit();
        }
        else if(btnName == "No")
        {
            exitMenu.SetActive(false);
            mainMenu.SetActive(true);
        }
        else if(btnName == "Setting")
        {
            settingMenu.SetActive(true);
            mainMenu.SetActive(false);
        }
        else if (btnName == "backSetting")
        {
            mainMenu.SetActive(true);
            settingMenu.SetActive(false);
        }
        
    }
    public void GunStore()
    {
        
        // The GunStore scene loads in the background; the returned operation is not kept.
        SceneManager.LoadSceneAsync("GunStore");

    }
}
