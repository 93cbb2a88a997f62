/*
 * Drives a second ad network through the integer "zedo" preference, polled every frame in Update.
 * A value of 1 or 4 starts a load and moves the value to 2, 3 shows one ad per component, and 5
 * schedules a reload 20 seconds later. The same loop shows or hides the reward box from the
 * "reward" preference. reward grants 100 coins to the LevelManager found in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using WnE.Plugins;

public class ads1 : MonoBehaviour
{
    public bool errorcheck;
    public bool adsShown;
    public bool rewardbool;
    public LevelManager theLevelManager;
    public GameObject rewardbox;
    public float waitToRespawn = 2f;
	
	private void Start()
	{

        theLevelManager = FindObjectOfType<LevelManager>();
        errorcheck = false;
		adsShown=false;

		if (PlayerPrefs.GetInt("ads") == 0)
		{
			if(PlayerPrefs.GetInt("zedo") != 0)
			{
				WnEPlugin.isInitialized();
			}
		}
	}

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("reward") == 1)
        {
            rewardbox.SetActive(true);
        }

        if (PlayerPrefs.GetInt("reward") == 0)
		{
			rewardbox.SetActive(false);
		}

		// adsShown is never reset once set, so at most one ad is shown from here per component
		// instance.
		if (PlayerPrefs.GetInt("zedo") == 3 && !adsShown && PlayerPrefs.GetInt("ads") == 0)
		{
			adsShown=true;
			WnE.Plugins.WnEPlugin.showAd();

			Enhance.LogEvent("Advertisement", "Zedo", "Zedo OnOpen");
		}

		if (PlayerPrefs.GetInt("zedo") == 2 && !adsShown && PlayerPrefs.GetInt("ads") == 0) 
		{
			
		}

		if (PlayerPrefs.GetInt("zedo") == 1)
		{
			PlayerPrefs.SetInt("zedo",2);
			WnE.Plugins.WnEPlugin.loadAd();
		}

		if (PlayerPrefs.GetInt("zedo") == 4)
		{
			WnE.Plugins.WnEPlugin.loadAd();
			PlayerPrefs.SetInt("zedo",2);
		}
		// errorcheck stops a second coroutine from starting while one is waiting; go clears it
		// after 20 seconds.
		if (PlayerPrefs.GetInt("zedo") == 5 && errorcheck==false)
		{
			errorcheck =true;
			// Started by name, so the string must match the method go.
			StartCoroutine("go");
			
		}
		
    }
	
	public IEnumerator go() 
	{

        yield return new WaitForSeconds(20);
		PlayerPrefs.SetInt("zedo",2);
		errorcheck =false;
		WnE.Plugins.WnEPlugin.loadAd();

    }

    public void reward() 
	{
		WnE.Plugins.WnEPlugin.showAd();
		Enhance.LogEvent("Advertisement", "Zedo", "Zedo  OnReward");
        // Example: 350 coins become 450, shown and saved. reward is then reset to 0, so Update
        // hides the box on the next frame.
        theLevelManager.coinCount += 100;
        theLevelManager.coinText.text = "" + theLevelManager.coinCount;
        PlayerPrefs.SetInt("CoinCount", theLevelManager.coinCount);
        PlayerPrefs.SetInt("reward", 0);
        
    }
}
