/*
 * Shows an Enhance interstitial once when the scene starts, unless the "ads" preference is 1, the
 * flag IAP sets on ad removal. showads and showRewardads are button entry points. Of those two,
 * only the rewarded path checks the removal flag.
 */
using UnityEngine;

public class ads : MonoBehaviour
{
    public bool openFirst;
    public GameObject warn;
    public float waitToRespawn = 2f;
    public string placement = "default";

    void Start()
    {
        if (PlayerPrefs.GetInt("ads") == 0)
        {
            // When no interstitial is ready, nothing is shown and an "Empty" event is logged
            // instead.
            if (Enhance.IsInterstitialReady("default"))
            {
                Enhance.ShowInterstitialAd("default");
                Enhance.LogEvent("Advertisement", "Enhance", "onGameCompletion");
            }
            else
            {
                Enhance.LogEvent("Advertisement", "Enhance", "Empty");
            }
        } 
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void showads()
    {
        // No removal-flag check here, so this path shows an interstitial even after ads are
        // removed.
        if (Enhance.IsInterstitialReady("default"))
        {
            Enhance.ShowInterstitialAd("default");

            Enhance.LogEvent("LevelOpenAds");
        }
        else
        {
           
        }
    }

    public void showRewardads()
    {
        if(PlayerPrefs.GetInt("ads") == 0) {
            // Nothing happens when no rewarded ad is ready.
            if (Enhance.IsRewardedAdReady("NEUTRAL"))
            {
                Enhance.ShowRewardedAd(OnRewardGranted, OnRewardDeclined, OnRewardUnavailable);
                Enhance.LogEvent("Reward Story Video Tigger");
            }
        }


    }
    private void OnRewardDeclined()
    {

    }

    private void OnRewardUnavailable()
    {

    }

    private void OnRewardGranted(Enhance.RewardType rewardType, int rewardValue)
    {

        if (rewardType == Enhance.RewardType.Coins)
        {
        }

        if (rewardType == Enhance.RewardType.Lives)
        {
        }
    }
}
