/*
 * Drives the main menu: Start seeds missing saved values in PlayerPrefs, Update watches the open
 * and zedo keys to trigger WnE plugin calls, and the public button methods swap panels, log an
 * Enhance event and load a scene or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Main : MonoBehaviour
{
	public GameObject newGames;

	public GameObject GamesSelect;

	public GameObject Reward;

	public Text zedo;

	public Text open;

	public bool debug;

	public GameObject debugger;

	private void Start()
	{
		// Reward is shown on every menu load, whatever the debug flag is.
		this.Reward.SetActive(true);
		if (!this.debug)
		{
			this.debugger.SetActive(false);
		}
		// Each key is written only when absent, so existing progress survives; deleltekey clears
		// them all, and the next Start reseeds them.
		if (!PlayerPrefs.HasKey("exp"))
		{
			PlayerPrefs.SetInt("exp", 0);
		}
		if (!PlayerPrefs.HasKey("CoinCount"))
		{
			PlayerPrefs.SetInt("CoinCount", 0);
		}
		if (!PlayerPrefs.HasKey("Fightmode"))
		{
			PlayerPrefs.SetInt("Fightmode", 1);
		}
		if (!PlayerPrefs.HasKey("day"))
		{
			PlayerPrefs.SetInt("day", 1);
		}
		if (!PlayerPrefs.HasKey("ScoreCount"))
		{
			PlayerPrefs.SetInt("ScoreCount", 0);
		}
		if (!PlayerPrefs.HasKey("Play"))
		{
			PlayerPrefs.SetFloat("Play", 1f);
		}
	}

	private void Update()
	{
		if (this.debug)
		{
			this.zedo.text = "zedo " + PlayerPrefs.GetInt("zedo");
			this.open.text = "open " + PlayerPrefs.GetInt("open");
		}
		// Each flag fires once: after handling it is set to 2, so it acts again only when set back
		// to 1.
		if (PlayerPrefs.GetInt("open") == 1)
		{
			WnE.Plugins.WnEPlugin.runSDK();
			WnE.Plugins.WnEPlugin.isInitialized();
			PlayerPrefs.SetInt("open", 2);
		}
		if (PlayerPrefs.GetInt("zedo") == 1)
		{
			PlayerPrefs.SetInt("zedo", 2);
			WnE.Plugins.WnEPlugin.loadAd();
		}
	}

	public void newGame()
	{
		this.newGames.SetActive(true);
		this.GamesSelect.SetActive(false);
	}

	public void storyTime()
	{
		Enhance.LogEvent("MenuButton", "StoryMode", "Map");
		SceneManager.LoadScene("Map");
	}

	public void fightTime()
	{
		Enhance.LogEvent("MenuButton", "FightMode", "FightSelect");
		SceneManager.LoadScene("FightMode");
	}

	public void runTime()
	{
		Enhance.LogEvent("MenuButton", "RunnerMode", "RunPage");
		SceneManager.LoadScene("RunnerMode");
	}

	public void quit()
	{
		Enhance.LogEvent("MenuButton", "Exit", string.Empty);
		Application.Quit();
	}

	public void deleltekey()
	{
		PlayerPrefs.DeleteAll();
	}
}
