// Stand-in for the Enhance SDK (ads, analytics and billing), plain: events and ads are logged,
// ads are always ready, a rewarded ad is granted, and billing answers unpaid (always onFailed).
using System;
using UnityEngine;

public static class Enhance
{
    public enum RewardType { ITEM, COINS, Coins, Lives, Gold, Experience }

    public static void LogEvent(string eventType) => Debug.Log("Enhance " + eventType);

    public static void LogEvent(string eventType, string paramKey, string paramValue) =>
        Debug.Log("Enhance " + eventType + " " + paramKey + " " + paramValue);

    public static bool IsInterstitialReady(string placement) => true;
    public static bool IsRewardedAdReady(string placement) => true;
    public static void ShowInterstitialAd(string placement) => Debug.Log("Enhance interstitial " + placement);
    public static void HideBannerAd() => Debug.Log("Enhance banner hidden");

    public static void ShowRewardedAd(Action<RewardType, int> onRewardGranted, Action onRewardDeclined, Action onRewardUnavailable)
    {
        Debug.Log("Enhance rewarded ad");
        onRewardGranted(RewardType.ITEM, 1);
    }

    public static class Purchases
    {
        public static void AttemptPurchase(string sku, Action onPurchaseSuccess, Action onPurchaseFailed)
        {
            Debug.Log("Enhance purchase " + sku + " unpaid");
            onPurchaseFailed();
        }

        public static void Consume(string sku, Action onConsumeSuccess, Action onConsumeFailed)
        {
            Debug.Log("Enhance consume " + sku + " unpaid");
            onConsumeFailed();
        }
    }
}
