/*
 * Ad controls built on the Enhance plugin and the PlayerPrefs key "ads". While "ads" is 1, Update
 * hides the banner and the warn object every frame. showads hides warn, logs events and shows the
 * "default" interstitial if ready. showRewardads shows a rewarded ad only when "ads" is 0 and the
 * "NEUTRAL" placement is ready.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class adsFight : MonoBehaviour {


	public string placement = "default"; 					//   set a placement


	public bool openFirst;
	public GameObject warn;
	public float waitToRespawn = 2f;


	// Use this for initialization
	void Start () 
	{

		if(PlayerPrefs.GetInt("ads") == 0)
		{
			if (Enhance.IsInterstitialReady ("default")) 
			{
				
			}

		}
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Checked every frame, so a flag set elsewhere takes effect on the next frame without a
		// reload.
		if(PlayerPrefs.GetInt ("ads") == 1)
		{
			Enhance.HideBannerAd ();

			warn.SetActive (false);
		}
	
	}

	#region Enhance Advertisements



	public void showads()
	{
		// warn is hidden even when no interstitial is ready.
		warnads ();

		Enhance.LogEvent ("Cheap User");


		if (Enhance.IsInterstitialReady ("default"))
		{   // check if the ad is ready
			Enhance.ShowInterstitialAd ("default");
			Enhance.LogEvent("LevelOpenAds");
		}
	}


	public void warnads()
	{
		warn.SetActive (false);
	}
	




	#endregion

	// Reward video ads

	public void showRewardads()
	{
		// GetInt returns 0 for a missing key, so players with no saved flag are offered rewarded
		// ads.
		if (PlayerPrefs.GetInt ("ads") == 0) {
		
			if (Enhance.IsRewardedAdReady ("NEUTRAL")) {
			
				Enhance.ShowRewardedAd (OnRewardGranted, OnRewardDeclined, OnRewardUnavailable);
				Enhance.LogEvent ("Reward Story Video Tigger");

				// warn is hidden only after a rewarded ad was actually requested.
				warnads ();
			}
		
		
		}
	
	}




	void OnRewardDeclined()
	{
	}

	void OnRewardUnavailable()
	{
	}

	void OnRewardGranted(Enhance.RewardType rewardType, int rewardValue)
	{


		if (rewardType == Enhance.RewardType.Gold) {
		

		}
		if (rewardType == Enhance.RewardType.Experience) {
		
		}
	}



}
