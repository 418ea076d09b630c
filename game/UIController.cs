using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Handles the pause, game-over and level-complete buttons. Every handler plays the click sound
/// first.
/// </summary>
public class UIController : MonoBehaviour {
    public GameObject pauseMenu;
    public AudioSource Sound;

	// Use this for initialization
	void Start () {
	}
    public void ButtonClick()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            Sound.Play();
        }
    }
    public void GameCompleteUI(string btnName)
    {
        ButtonClick();
        AdsManager.Instance.ShowHeyzappUnityAndAdmob();
        //Next button pressed
        if(btnName == "next")
        {
            SceneManager.LoadScene("Gallary");//load next gallary level
        }
        //Retry button pressed
        else if (btnName == "retry")
        {
            // Reloading by build index restarts whichever level is currently active.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
        //Main button pressed
        else if (btnName == "main")
        {
            SceneManager.LoadScene("MainMenu");//return to main menu
        }
    }
    public void GameOverUI(string btnName)
    {
        ButtonClick();
        //Retry button pressed
        if (btnName == "retry")
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex); //retry game
        }
        //Main button pressed
        else if (btnName == "main")
        {
            SceneManager.LoadScene("MainMenu");//return to main menu
        }
    }
    public void GamePauseUI(string btnName)
    {

        ButtonClick();
        //Game pause
        if (btnName == "pause")
        {
            Debug.Log("paused");
            AdsManager.Instance.ShowHeyzappUnityAndAdmob();
            pauseMenu.SetActive(true);
            // Zero timeScale freezes time-scaled movement while the pause menu is open. Resume,
            // retry and main set it back to 1.
            Time.timeScale = 0f;
        }
        //Game Resume
        else if (btnName == "resume")
        {
            // A nonzero "Inapp" means ads were removed by purchase, so resuming then shows none.
            if (PlayerPrefs.GetInt("Inapp") == 0)
            {
                AdsManager.Instance.ShowHeyzappUnityAndAdmob();
            }
            pauseMenu.SetActive(false);
            Time.timeScale = 1f;
        }
        //Retry button pressed
        else if (btnName == "retry")
        {
            Time.timeScale = 1f;
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex); //retry game
        }
        //Main button pressed
        else if (btnName == "main")
        {
            Time.timeScale = 1f;
            SceneManager.LoadScene("MainMenu"); //load main menu
        }
    }
}
