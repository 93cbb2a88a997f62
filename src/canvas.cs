/*
 * Runs the in-level menu. The pause and inventory pages freeze time, stop player movement and hide
 * the touch and HUD controls until ResumeGame brings them back. Start finds LevelManager and
 * PlayerControls and reads saved flags for the debug ending and for music. The pause, inventory,
 * heal and mute methods therefore need Start to have run first. Other buttons spend saved heals,
 * load scenes and toggle music.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class canvas : MonoBehaviour
{

    public GameObject PausePage;
    public GameObject InventoryPage;
    public GameObject touchbutton; //hide joystick
    public GameObject hudbutton; //hide hud
    private LevelManager theLevelManager;
    private PlayerControls thePlayer;
    public string RestartName, levelSelect, MainMenu;
    public GameObject muteon;
    public GameObject muteoff;
    public GameObject DebugEnding;

    // Start is called before the first frame update
    void Start()
    {
        theLevelManager = FindObjectOfType<LevelManager>();
        thePlayer = FindObjectOfType<PlayerControls>();

        if (PlayerPrefs.GetInt("debug") == 1) // if the debug flag is set, hide the debug ending
        {
            DebugEnding.SetActive(false);
        }

        if (PlayerPrefs.GetInt("music") == 0) // if music normal, start play music, mute button off. else, stop play music, mute button on
        {
            theLevelManager.levelMusic.Play();
            muteon.SetActive(false);
            muteoff.SetActive(true);

        }
        if (PlayerPrefs.GetInt("music") == 1)
        {
            theLevelManager.levelMusic.Pause();
            muteon.SetActive(true);
            muteoff.SetActive(false);

        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void openPause()
    {
        PausePage.SetActive(true);
        // A time scale of 0 freezes physics and scaled timers while the page is open; ResumeGame
        // and each scene-loading method set it back to 1.
        Time.timeScale = 0;
        thePlayer.canMove = false;
        touchbutton.SetActive(false);
        hudbutton.SetActive(false);

        // An ad is tried only when the saved ads flag is 0, and when no interstitial is ready the
        // miss is logged instead.
        if (PlayerPrefs.GetInt("ads") == 0)
        {
            if (Enhance.IsInterstitialReady("default"))
            {
                Enhance.ShowInterstitialAd("default");
                Enhance.LogEvent("Advertisement", "Enhance", "onGamePause");
            }
            else
            {
                Enhance.LogEvent("Advertisement", "Enhance", "Empty");

            }
        }
    }

    public void openInventory()
    {
        InventoryPage.SetActive(true);
        Time.timeScale = 0;
        thePlayer.canMove = false;
        touchbutton.SetActive(false);
        hudbutton.SetActive(false);

        // Copies saved counts into LevelManager and shows them with an X suffix; for example, a
        // saved currentload of 4 reads 4X.
        theLevelManager.healthscore = PlayerPrefs.GetInt("health");
        theLevelManager.shootx = PlayerPrefs.GetInt("currentload");
        theLevelManager.shootText.text = theLevelManager.shootx + "X";
        theLevelManager.explodex = PlayerPrefs.GetInt("currentload2");
        theLevelManager.explodeText.text = theLevelManager.explodex + "X";
        // A level saved as 32 is the last, so its upgrade button hides; this method never shows
        // them again.
        if (PlayerPrefs.GetInt("currentload") == 32) theLevelManager.shootbutton.SetActive(false);
        if (PlayerPrefs.GetInt("currentload2") == 32) theLevelManager.explodebutton.SetActive(false);
    }

    public void ResumeGame()
    {
        PausePage.SetActive(false);
        InventoryPage.SetActive(false);
        Time.timeScale = 1;
        thePlayer.canMove = true;
        touchbutton.SetActive(true);
        hudbutton.SetActive(true);
    }

    public void healtup()
    {
        // A heal is spent only while the count is above 0. It closes both pages and resumes play,
        // then grants 150 health through LevelManager. It saves the lowered count, so 3 becomes 2.
        if (theLevelManager.healthscore > 0)
        {
            PausePage.SetActive(false);
            InventoryPage.SetActive(false);
            Time.timeScale = 1;
            thePlayer.canMove = true;
            touchbutton.SetActive(true);
            hudbutton.SetActive(true);
            theLevelManager.GiveHealth(150);
            theLevelManager.healthscore -= 1;
            PlayerPrefs.SetInt("health", theLevelManager.healthscore);
        }
    }

    public void RestartGame()
    {
        // Time.timeScale is global and outlives scene loads, so it is restored before a paused
        // scene is left.
        Time.timeScale = 1;
        SceneManager.LoadScene(RestartName);
    }

    public void LevelSelect()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(levelSelect);
    }

    public void Mainmenu()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(MainMenu);
    }

    public void muteOffButtonClick()
    {
        // A saved music value of 1 means muted and 0 means playing; Start reads the same key, so
        // the choice carries into later scenes.
        PlayerPrefs.SetInt("music", 1);
        theLevelManager.levelMusic.Pause();
        muteon.SetActive(true);
        muteoff.SetActive(false);
    }

    public void muteOnButtonClick()
    {
        PlayerPrefs.SetInt("music", 0);
        theLevelManager.levelMusic.Play();
        muteon.SetActive(false);
        muteoff.SetActive(true);

    }
}
