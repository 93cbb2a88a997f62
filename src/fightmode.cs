/*
 * Shows a fight-mode menu whose buttons depend on two saved PlayerPrefs integers: "Fightmode",
 * which says whether the mode has been opened, and "mode", which sets how many levels are
 * unlocked. Start reads both values and shows or hides the message, the fight button, four level
 * buttons and three lock overlays. The open method saves "Fightmode" as 1 and repeats the same
 * display logic. Each fight method loads one level scene and logs the choice through
 * Enhance.LogEvent, and close returns to the StartPage scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class fightmode : MonoBehaviour {

    public float FightMode;
    public GameObject message;

    public float Mode;
    public GameObject FightButton;

    public GameObject Fight1;

    public GameObject Fight2;

    public GameObject Fight3;

    public GameObject Fight4;

    public GameObject Locked1;

    public GameObject Locked2;

    public GameObject Locked3;

    // Use this for initialization
    void Start () {
        // PlayerPrefs.GetInt returns 0 for a missing key, so on a first run the fight mode counts
        // as not yet opened.
        FightMode = PlayerPrefs.GetInt("Fightmode");

        // If "mode" is missing, it is created as 0, and Mode keeps its field value, which is 0
        // unless it was set in the Inspector.
        if (PlayerPrefs.HasKey("mode"))
        {
           Mode = PlayerPrefs.GetInt("mode");

        }

        else
        {
          PlayerPrefs.SetInt("mode", 0);


        }


       

        // A value of 0 shows the message and hides the fight button; any other value does the
        // reverse.
        if (FightMode == 0)
        {
            message.SetActive(true);
            FightButton.SetActive(false);

        }

        else
        {
            message.SetActive(false);
            FightButton.SetActive(true);
        }



        // Only the value 1 changes the level buttons; any other non-zero value leaves them as they
        // were set in the scene.
        if (FightMode == 1)
        {

            // Each Mode value turns on the first Mode+1 fight buttons, up to four, and hides the
            // first Mode lock overlays. For example, Mode 2 shows Fight1 to Fight3 and hides
            // Locked1 and Locked2. Mode 4 gives the same layout as Mode 3, and any value outside 0
            // to 4 changes nothing.
            if (Mode == 0)
            {
                Fight1.SetActive(true);
                Fight2.SetActive(false);
                Fight3.SetActive(false);
                Fight4.SetActive(false);
            }

            if (Mode == 1)
            {
                Fight1.SetActive(true);
                Fight2.SetActive(true);
                Fight3.SetActive(false);
                Fight4.SetActive(false);
                Locked1.SetActive(false);
            }

            if (Mode == 2)
            {
                Fight1.SetActive(true);
                Fight2.SetActive(true);
                Fight3.SetActive(true);
                Fight4.SetActive(false);
                Locked1.SetActive(false);
                Locked2.SetActive(false);

            }

            if (Mode == 3)
            {
                Fight1.SetActive(true);
                Fight2.SetActive(true);
                Fight3.SetActive(true);
                Fight4.SetActive(true);

                Locked1.SetActive(false);
                Locked2.SetActive(false);
                Locked3.SetActive(false);
            }

            if (Mode == 4)
            {
                Fight1.SetActive(true);
                Fight2.SetActive(true);
                Fight3.SetActive(true);
                Fight4.SetActive(true);

                Locked1.SetActive(false);
                Locked2.SetActive(false);
                Locked3.SetActive(false);
            }
        }





    }
	
	// Update is called once per frame
	void Update () {
		
	}



    //loading fight modes

    public void fight1()
    {
        // LoadScene finishes on the next frame, so the log call after it still runs.
        SceneManager.LoadScene("MountFight");
        Enhance.LogEvent("MenuButton", "FightMode", "Level 1 (Mountain Fight");
    }

    public void fight2()
    {
        SceneManager.LoadScene("CaveFight");
        Enhance.LogEvent("MenuButton", "FightMode", "Level 2 (Cave Fight");
    }


    public void fight3()
    {
        SceneManager.LoadScene("LavaFight");
        Enhance.LogEvent("MenuButton", "FightMode", "Level 3 (Lava Fight");
    }

    public void fight4()
    {
        SceneManager.LoadScene("LankaFight");
        Enhance.LogEvent("MenuButton", "FightMode", "Level 4 (Lanka Fight");
    }



    //close menu
    public void close()
    {
        // Leaves the menu by loading the StartPage scene; no PlayerPrefs value is changed here.
        SceneManager.LoadScene("StartPage");
    }


    //open menu

    public void open()
    {
        // Saving 1 before reading it back makes the branches below take the opened path now, and
        // it also makes later Start calls take that path.
        PlayerPrefs.SetInt("Fightmode", 1);
        FightMode = PlayerPrefs.GetInt("Fightmode");



        if (FightMode == 0)
        {
            message.SetActive(true);
            FightButton.SetActive(false);

        }

        else
        {
            message.SetActive(false);
            FightButton.SetActive(true);
        }



        // This uses the Mode value read in Start, because "mode" is not read again here.
        if (FightMode == 1)
        {

            if (Mode == 0)
            {
                Fight1.SetActive(true);
                Fight2.SetActive(false);
                Fight3.SetActive(false);
                Fight4.SetActive(false);
            }

            if (Mode == 1)
            {
                Fight1.SetActive(true);
                Fight2.SetActive(true);
                Fight3.SetActive(false);
                Fight4.SetActive(false);
                Locked1.SetActive(false);
            }

            if (Mode == 2)
            {
                Fight1.SetActive(true);
                Fight2.SetActive(true);
                Fight3.SetActive(true);
                Fight4.SetActive(false);
                Locked1.SetActive(false);
                Locked2.SetActive(false);

            }

            if (Mode == 3)
            {
                Fight1.SetActive(true);
                Fight2.SetActive(true);
                Fight3.SetActive(true);
                Fight4.SetActive(true);

                Locked1.SetActive(false);
                Locked2.SetActive(false);
                Locked3.SetActive(false);
            }

            if (Mode == 4)
            {
                Fight1.SetActive(true);
                Fight2.SetActive(true);
                Fight3.SetActive(true);
                Fight4.SetActive(true);

                Locked1.SetActive(false);
                Locked2.SetActive(false);
                Locked3.SetActive(false);
            }
        }





    }


}
