/*
 * Runs a gun store screen that shows one gun at a time from gunSwipe, selected by arrayIndexer,
 * fills the four stat sliders from parallel float arrays at that index, and picks which of the
 * buy, equip or equipped buttons to show from the PlayerPrefs keys "BuyGun_" plus index and
 * "EquipeGun". Start builds the first view, and UI buttons then call BtnController with a name
 * string to move between guns, ask to buy, equip or go back. gunPrice is the state shared between
 * the two steps of a purchase: BtnController parses it when a locked gun is shown, and YNButton
 * deducts it from "Cash" only after Buy has set confirmation. A Chartboost interstitial is shown
 * on entry unless PlayerPrefs "Inapp" is nonzero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using ChartboostSDK;
using UnityEngine.SceneManagement;

public class GunStore_manage : MonoBehaviour {

	/// <summary>
	/// One object per gun; arr_power, arr_magzine_size, arr_fire_rate, arr_stability and
	/// arr_GunPrice are indexed with the same index, so each needs at least as many entries as this
	/// array.
	/// </summary>
	public GameObject[] gunSwipe;
	public GameObject buy_button;
	public GameObject equipe_button;
	public GameObject equiped_button;

	//Buy Equip Button	
	public GameObject NECMessage;
	public GameObject ConfirmBuy;

	public GameObject GunLockImage;

	/// <summary>
	/// Index of the gun on display, kept between 0 and gunSwipe.Length - 1 by the Next and Previous
	/// branches.
	/// </summary>
	public int arrayIndexer;

	public Slider Sl_Power;
	public Slider Sl_MagzineSize;
	public Slider Sl_FireRate;
	public Slider Sl_Stability;
	//Arrays variables for gun sliders
	public float[] arr_power;
	public float[] arr_magzine_size;
	public float[] arr_fire_rate;
	public float[] arr_stability;
	public Text[] arr_GunPrice;
	public GameObject next_button;
	public GameObject prev_button;

	public Text totalCashText;
	public int gunPrice;

	/// <summary>
	/// Set only by a Buy press when Cash covers gunPrice; YNButton completes a purchase only while
	/// it is true.
	/// </summary>
	public bool confirmation=false;
	public AudioSource BtnClickSound;
	public AudioSource GunSwipeSound;
	// Use this for initialization
	void Start () {

		// "Inapp" is set to 1 by Weapon_Shop when a remove_ads transaction is restored, so the ad
		// only shows while that key is 0 or missing.
		if (PlayerPrefs.GetInt ("Inapp") == 0)	//If user has not Removed Ads
		{
			Chartboost.cacheInterstitial(CBLocation.ItemStore);
			Chartboost.showInterstitial(CBLocation.ItemStore);
			

		}

		confirmation = false;
		totalCashText.text = PlayerPrefs.GetInt ("Cash").ToString ();
		// Gun 0 is written as owned on every visit, so the first gun never needs buying.
		PlayerPrefs.SetInt ("BuyGun_0", 1);

		//**********************
		for(int i=0;i<=gunSwipe.Length-1;i++)	//spawn gun
		{
			if(i==arrayIndexer)
			{
				gunSwipe[i].SetActive(true);
				Sl_Power.value=arr_power[arrayIndexer];
				Sl_MagzineSize.value=arr_magzine_size[arrayIndexer];
				Sl_FireRate.value=arr_fire_rate[arrayIndexer];
				Sl_Stability.value=arr_stability[arrayIndexer];
			}
			else
			{
				gunSwipe[i].SetActive(false);
			}
		}
		// An owned gun hides the lock and shows Equipped if "EquipeGun" holds this index,
		// otherwise Equip; for a gun that is not owned only the lock is changed here.
		if (PlayerPrefs.GetInt ("BuyGun_"+arrayIndexer) == 1) {
			GunLockImage.SetActive (false);

			if (PlayerPrefs.GetInt ("EquipeGun") == arrayIndexer) {
				buy_button.SetActive (false);
				equipe_button.SetActive (false);
				equiped_button.SetActive (true);
				
			} else {
				buy_button.SetActive (false);
				equipe_button.SetActive (true);
				equiped_button.SetActive (false);

			}

		} else {
			GunLockImage.SetActive (true);
		}

		// At either end of the list the arrow that would leave the range is hidden; with a single
		// gun both arrows are hidden.
		if (arrayIndexer == gunSwipe.Length - 1) {
			next_button.SetActive (false);
		} else {
			next_button.SetActive (true);
		}
		if (arrayIndexer == 0) {
			prev_button.SetActive (false);
		} else {
			prev_button.SetActive(true);
		
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Dispatches on exact button names "Next", "Previous", "Buy", "Equipe" and "Back"; any other
	/// name only refreshes the arrows at the end.
	/// </summary>
	public void BtnController(string name)
	{
    if (name == "Next")
        {

            // The swipe sound plays even at the last gun, where the index stays the same.
            BtnGunSwipeControl(); //Gun Swipe Btn
            if (arrayIndexer < gunSwipe.Length - 1)
            {
                // For example, with five guns at index 2, Next moves to 3 and the sliders take
                // arr_power[3], arr_magzine_size[3] and so on.
                arrayIndexer++;
                Sl_Power.value = arr_power[arrayIndexer];
                Sl_MagzineSize.value = arr_magzine_size[arrayIndexer];
                Sl_FireRate.value = arr_fire_rate[arrayIndexer];
                Sl_Stability.value = arr_stability[arrayIndexer];


                //Change Displayed weapon

                for (int i = 0; i <= gunSwipe.Length - 1; i++)
                {
                    if (i == arrayIndexer)
                    {
                        gunSwipe[i].SetActive(true);

                        if (PlayerPrefs.GetInt("BuyGun_" + arrayIndexer) == 1)
                        {
                            arr_GunPrice[i].enabled = false;
                            GunLockImage.SetActive(false);

                            if (PlayerPrefs.GetInt("EquipeGun") == arrayIndexer)
                            {
                                buy_button.SetActive(false);
                                equipe_button.SetActive(false);
                                equiped_button.SetActive(true);

                            }
                            else
                            {
                                buy_button.SetActive(false);
                                equipe_button.SetActive(true);
                                equiped_button.SetActive(false);

                            }

                        }
                        else
                        {
                            // The price comes from the gun's price label, so int.Parse throws if
                            // that text is not a plain integer, and gunPrice keeps this value
                            // until another locked gun is shown.
                            gunPrice = int.Parse(arr_GunPrice[i].text);
                            arr_GunPrice[i].enabled = true;
                            buy_button.SetActive(true);
                            GunLockImage.SetActive(true);
                            equipe_button.SetActive(false);
                            equiped_button.SetActive(false);
                        }
                    }
                    else
                    {
                        gunSwipe[i].SetActive(false);
                    }
                }
            }
        }
        if (name == "Previous")
        {

            BtnGunSwipeControl();
            if (arrayIndexer > 0)
            {
                arrayIndexer--;
                Sl_Power.value = arr_power[arrayIndexer];
                Sl_MagzineSize.value = arr_magzine_size[arrayIndexer];
                Sl_FireRate.value = arr_fire_rate[arrayIndexer];
                Sl_Stability.value = arr_stability[arrayIndexer];

                //Change Displayed weapon

                for (int i = 0; i <= gunSwipe.Length - 1; i++)
                {
                    if (i == arrayIndexer)
                    {
                        gunSwipe[i].SetActive(true);

                        if (PlayerPrefs.GetInt("BuyGun_" + arrayIndexer) == 1)
                        {
                            arr_GunPrice[i].enabled = false;
                            GunLockImage.SetActive(false);

                            if (PlayerPrefs.GetInt("EquipeGun") == arrayIndexer)
                            {
                                buy_button.SetActive(false);
                                equipe_button.SetActive(false);
                                equiped_button.SetActive(true);

                            }
                            else
                            {
                                buy_button.SetActive(false);
                                equipe_button.SetActive(true);
                                equiped_button.SetActive(false);

                            }

                        }
                        else
                        {
                            gunPrice = int.Parse(arr_GunPrice[arrayIndexer].text);
                            arr_GunPrice[i].enabled = true;
                            buy_button.SetActive(true);
                            GunLockImage.SetActive(true);
                            equipe_button.SetActive(false);
                            equiped_button.SetActive(false);
                        }
                    }
                    else
                    {
                        gunSwipe[i].SetActive(false);
                    }
                }
            }
        }
        if (name == "Buy")
        {
            BtnSoundControl(); //Gun Itemstore Btn Sound
            // The two Cash checks exclude each other: enough cash opens the confirmation, too
            // little opens the not-enough-cash message and clears confirmation.
            if (PlayerPrefs.GetInt("Cash") >= gunPrice)
            {
                ConfirmBuy.SetActive(true);
                confirmation = true;


            }
            if (PlayerPrefs.GetInt("Cash") < gunPrice)
            {
                NECMessage.SetActive(true);
                confirmation = false;
            }
        }

        if (name == "Equipe")
        {
            BtnSoundControl(); //Gun Itemstore Btn Sound
            // "EquipeGun" and "CurrentGun" are written only when the gun is owned.
            if (PlayerPrefs.GetInt("BuyGun_" + arrayIndexer) == 1)
            {
                PlayerPrefs.SetInt("EquipeGun", arrayIndexer);
                PlayerPrefs.SetInt("CurrentGun", arrayIndexer);
            }
            buy_button.SetActive(false);
            equipe_button.SetActive(false);
            equiped_button.SetActive(true);

        }

        if (name == "Back")
        {
            BtnSoundControl(); //Gun Itemstore Btn Sound
            SceneManager.LoadScene("MainMenu");
        }

        // Runs after every branch, so the arrows always match the index left behind by Next or
        // Previous.
        if (arrayIndexer == gunSwipe.Length - 1)
        {
            next_button.SetActive(false);
        }
        else
        {
            next_button.SetActive(true);
        }
        if (arrayIndexer == 0)
        {
            prev_button.SetActive(false);
        }
        else
        {
            prev_button.SetActive(true);

        }
    }	
	/// <summary>
	/// Closes the not-enough-cash message opened by Buy.
	/// </summary>
	public void OKButton()
	{
		BtnSoundControl(); //Gun Itemstore Btn Sound
		NECMessage.SetActive (false);
	}

	public void YNButton(string btnName)
	{
		BtnSoundControl(); //Gun Itemstore Btn Sound
		// With Cash 500 and gunPrice 300, Yes marks the gun owned, stores 200 in "Cash" and
		// switches the buttons to Equip; without confirmation, Yes only closes the dialog.
		if (btnName == "Yes") {
			if(confirmation){
				arr_GunPrice[arrayIndexer].enabled=false;
				GunLockImage.SetActive (false);
				PlayerPrefs.SetInt ("BuyGun_" + arrayIndexer, 1);
				PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") - gunPrice);
				totalCashText.text = PlayerPrefs.GetInt ("Cash").ToString ();
				
				buy_button.SetActive (false);
				equipe_button.SetActive (true);
				equiped_button.SetActive (false);

			} 

			ConfirmBuy.SetActive(false);
			
		}
		
		if (btnName == "No") {
			ConfirmBuy.SetActive(false);
			
		}
	}

	//Sound Buttons Controller Control BTN Music Sound on/Off
	public void BtnSoundControl(){

		// Button sounds play only when PlayerPrefs "sound" is exactly 1.
		if (PlayerPrefs.GetInt ("sound") == 1) {
			BtnClickSound.Play ();
		}

	}
	//Sound Buttons Controller Control BTN Music Sound on/Off
	public void BtnGunSwipeControl(){
		
		if (PlayerPrefs.GetInt ("sound") == 1) {
			GunSwipeSound.Play ();
		}
		
	}

}
