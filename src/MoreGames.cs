/*
 * Picks one of three promo panels at random when the scene starts and keeps the pick in
 * moreGamesAds. The MoreGame button then opens the store page that matches the panel shown and
 * logs which one it opened.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MoreGames : MonoBehaviour
{
    private bool adscheck;
    public GameObject ads1;
    public GameObject ads2;
    public GameObject ads3;
    public float moreGamesAds;
    private string ramvsRavan = "market://details?id=com.lanrevik.ramayan";
    private string haumanReturn = "market://details?id=com.norrolin.ram";
    private string carEscape = "market://details?id=com.brasatix.extreme";
    private string NinjaGames = "market://details?id=in.brasatix.ninja";
    // Start is called before the first frame update
    void Start()
    {
        // The integer Range excludes its upper bound, giving 0 to 8. Values 0–3 pick panel one
        // (four chances in nine), 4–6 panel two and 7–8 panel three; the value is then overwritten
        // with 1, 2 or 3 for MoreGame to read.
        moreGamesAds = Random.Range(0, 9);
        if (moreGamesAds <= 3)
        {
            ads1.SetActive(true);
            moreGamesAds = 1;
        }
        else if(moreGamesAds > 3 & moreGamesAds <=6)
        {
            ads2.SetActive(true);
            moreGamesAds = 2;
        }
        else
        {
            ads3.SetActive(true);
            moreGamesAds = 3;
        }
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    public void MoreGame()
    {
        // Any value other than 1 or 2 falls to the last branch, so the third panel's pick of 3
        // opens the third link.
        if(moreGamesAds == 1)
        {
            Application.OpenURL(ramvsRavan);
            Enhance.LogEvent("MenuButton", "MoreGames", "Ram vs Ravan");
        }
        else if (moreGamesAds == 2) 
        {
            Application.OpenURL(haumanReturn);
            Enhance.LogEvent("MenuButton", "MoreGames", "Hanuman Retuen");
        } else
        {
            Application.OpenURL(NinjaGames);
            Enhance.LogEvent("MenuButton", "MoreGames", "Ninja Dragon");
        }
    }

   
}
