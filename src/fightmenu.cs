/*
 * Keeps a best-of-three fight across scene reloads with the saved win and lose counts. Start shows
 * the matching tags and hides go after one second. win1 and lose1 each add one to their count. A
 * first win or loss is saved and reloads the fight scene chosen by type. A second one clears both
 * counts and starts ending, and only a second win saves mode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class fightmenu : MonoBehaviour
{
    public int win;
    public int lose;
    public float type;
    public string levelToLoad;
    public GameObject go;
    public GameObject wintag1;
    public GameObject wintag2;
    public GameObject losetag1;
    public GameObject losetag2;
    // Start is called before the first frame update
    void Start()
    {
        // Counts start from saved values, so after one win the reloaded scene shows wintag1, and
        // win1 can then reach 2.
        win = PlayerPrefs.GetInt("win");
        lose = PlayerPrefs.GetInt("lose");
        if (win == 1) wintag1.SetActive(true);
        if (win == 2) wintag2.SetActive(true);
        if (lose == 1) losetag1.SetActive(true);
        if (lose == 2) losetag2.SetActive(true);
        StartCoroutine("starting");

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// WaitForSeconds uses scaled time, so go stays visible while the time scale is 0.
    /// </summary>
    public IEnumerator starting()
    {
        yield return new WaitForSeconds(1);
        go.SetActive(false);
    }


    /// <summary>
    /// Waits two seconds, then picks the next scene from the saved mode: values below 4 return to
    /// FightMode, and 4 goes to StartPage.
    /// </summary>
    public IEnumerator ending()
    {
        yield return new WaitForSeconds(2);
        if (PlayerPrefs.GetInt("mode") < 4) SceneManager.LoadScene("FightMode");
        if (PlayerPrefs.GetInt("mode") == 4) SceneManager.LoadScene("StartPage");
    }
    public void win1()
    {
        win = win + 1;
        // Type selects the fight scene: 1 MountFight, 2 CaveFight, 3 LavaFight, 4 LankaFight;
        // other types only raise the in-memory count.
        if (type == 1)
        {
            // Two wins end the match: both counts reset, mode is saved as the type, and the scene
            // changes two seconds later.
            if (win == 2)
            {
                PlayerPrefs.SetInt("win", 0);
                PlayerPrefs.SetInt("lose", 0);
                PlayerPrefs.SetInt("mode", 1);
                StartCoroutine("ending");
            }
            // A first win saves only the win count, so a loss saved earlier stays on disk. For
            // example, one loss then one win reloads with win 1 and lose 1.
            if (win == 1)
            {
                PlayerPrefs.SetInt("win", win);
                SceneManager.LoadScene("MountFight");
            }
        }
        if (type == 2)
        {
            if (win == 2)
            {
                PlayerPrefs.SetInt("win", 0);
                PlayerPrefs.SetInt("lose", 0);
                PlayerPrefs.SetInt("mode", 2);
                StartCoroutine("ending");
            }
            if (win == 1)
            {
                PlayerPrefs.SetInt("win", win);
                SceneManager.LoadScene("CaveFight");
            }
        }
        if (type == 3)
        {
            if (win == 2)
            {
                PlayerPrefs.SetInt("win", 0);
                PlayerPrefs.SetInt("lose", 0);
                PlayerPrefs.SetInt("mode", 3);
                StartCoroutine("ending");
            }
            if (win == 1)
            {
                PlayerPrefs.SetInt("win", win);
                SceneManager.LoadScene("LavaFight");
            }
        }
        if (type == 4)
        {
            if (win == 2)
            {
                // Saving mode 4 makes ending load StartPage instead of FightMode.
                PlayerPrefs.SetInt("win", 0);
                PlayerPrefs.SetInt("lose", 0);
                PlayerPrefs.SetInt("mode", 4); //last level
                StartCoroutine("ending");
            }
            if (win == 1)
            {
                PlayerPrefs.SetInt("win", win);
                SceneManager.LoadScene("LankaFight");
            }
        }
    }
    public void lose1()
    {
        lose = lose + 1;
        if (type == 1)
        {
            // Two losses reset both counts and end the match without changing mode, so ending uses
            // the mode saved earlier.
            if (lose == 2)
            {
                PlayerPrefs.SetInt("lose", 0);
                PlayerPrefs.SetInt("win", 0);
                StartCoroutine("ending");
            }
            // A first loss saves the count and replays the same type's scene, and the saved win
            // count stays as it was.
            if (lose == 1)
            {
                PlayerPrefs.SetInt("lose", lose);
                SceneManager.LoadScene("MountFight");
            }
        }
        if (type == 2)
        {
            if (lose == 2)
            {
                PlayerPrefs.SetInt("lose", 0);
                PlayerPrefs.SetInt("win", 0);
                StartCoroutine("ending");
            }
            if (lose == 1)
            {
                PlayerPrefs.SetInt("lose", lose);
                SceneManager.LoadScene("CaveFight");
            }
        }

        if (type == 3)
        {
            if (lose == 2)
            {
                PlayerPrefs.SetInt("lose", 0);
                PlayerPrefs.SetInt("win", 0);
                StartCoroutine("ending");
            }
            if (lose == 1)
            {
                PlayerPrefs.SetInt("lose", lose);
                SceneManager.LoadScene("LavaFight");
            }
        }

        if (type == 4)
        {
            if (lose == 2)
            {
                PlayerPrefs.SetInt("lose", 0);
                PlayerPrefs.SetInt("win", 0);
                StartCoroutine("ending");
            }
            if (lose == 1)
            {
                PlayerPrefs.SetInt("lose", lose);
                SceneManager.LoadScene("LankaFight");
            }
        }
    }

}
