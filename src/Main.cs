using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Main : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject newGames;

	public UnityEngine.GameObject GamesSelect;

	public UnityEngine.GameObject Reward;

	public UnityEngine.UI.Text zedo;

	public UnityEngine.UI.Text open;

	public bool debug;

	public UnityEngine.GameObject debugger;

	public Main()
	{
	}

	private void Start()
	{
		this.Reward.SetActive(true);
		if (!this.debug)
		{
			this.debugger.SetActive(false);
		}
		// Seeds defaults only for absent keys, so existing saves keep their values. Fightmode and
		// day start at 1, and the counters start at 0.
		if (!UnityEngine.PlayerPrefs.HasKey("exp"))
		{
			UnityEngine.PlayerPrefs.SetInt("exp", 0);
		}
		if (!UnityEngine.PlayerPrefs.HasKey("CoinCount"))
		{
			UnityEngine.PlayerPrefs.SetInt("CoinCount", 0);
		}
		if (!UnityEngine.PlayerPrefs.HasKey("Fightmode"))
		{
			UnityEngine.PlayerPrefs.SetInt("Fightmode", 1);
		}
		if (!UnityEngine.PlayerPrefs.HasKey("day"))
		{
			UnityEngine.PlayerPrefs.SetInt("day", 1);
		}
		if (!UnityEngine.PlayerPrefs.HasKey("ScoreCount"))
		{
			UnityEngine.PlayerPrefs.SetInt("ScoreCount", 0);
		}
		if (!UnityEngine.PlayerPrefs.HasKey("Play"))
		{
			// Play is stored as a float, so it must be read back with GetFloat.
			UnityEngine.PlayerPrefs.SetFloat("Play", 1f);
		}
	}

	private void Update()
	{
		if (this.debug)
		{
			// Missing keys read as 0 here.
			this.zedo.text = "zedo " + UnityEngine.PlayerPrefs.GetInt("zedo");
			this.open.text = "open " + UnityEngine.PlayerPrefs.GetInt("open");
		}
		// A value of 1 runs the SDK calls once, and writing 2 stops later frames from repeating
		// them. If runSDK throws, open stays 1 and the calls retry next frame.
		if (UnityEngine.PlayerPrefs.GetInt("open") == 1)
		{
			WnE.Plugins.WnEPlugin.runSDK();
			WnE.Plugins.WnEPlugin.isInitialized();
			UnityEngine.PlayerPrefs.SetInt("open", 2);
		}
		if (UnityEngine.PlayerPrefs.GetInt("zedo") == 1)
		{
			// Marked 2 before loadAd, so a failing load is not retried every frame.
			UnityEngine.PlayerPrefs.SetInt("zedo", 2);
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
		UnityEngine.SceneManagement.SceneManager.LoadScene("Map");
	}

	public void fightTime()
	{
		Enhance.LogEvent("MenuButton", "FightMode", "FightSelect");
		UnityEngine.SceneManagement.SceneManager.LoadScene("FightMode");
	}

	public void runTime()
	{
		Enhance.LogEvent("MenuButton", "RunnerMode", "RunPage");
		UnityEngine.SceneManagement.SceneManager.LoadScene("RunnerMode");
	}

	public void quit()
	{
		Enhance.LogEvent("MenuButton", "Exit", string.Empty);
		UnityEngine.Application.Quit();
	}

	public void deleltekey()
	{
		// Wipes every saved key, including exp and coins. The defaults come back only on the next
		// Start of this menu.
		UnityEngine.PlayerPrefs.DeleteAll();
	}
}
