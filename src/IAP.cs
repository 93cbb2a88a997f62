/*
 * Removes ads either by an in-app purchase or by spending 2000 coins. Both paths end with the
 * "ads" preference set to 1 and "Play" set to 9. Update polls that preference every frame and
 * hides the ads button once it is set. The LevelManager found in Start supplies the coin balance
 * that Coin spends.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using WnE.Plugins;

public class IAP : MonoBehaviour
{
    public GameObject adsbutton;
    public LevelManager theLevelManager;
    public GameObject removeads;
    public GameObject notenough;
    void Start()
    {

        theLevelManager = FindObjectOfType<LevelManager>();
       
    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame, so the button disappears on the frame after a purchase or coin spend
        // writes the flag.
        if(PlayerPrefs.GetInt("ads") == 1)
        {
            adsbutton.SetActive(false);
        }
    }

    public void OnPurchaseItem()
    {
        // On success, onPurchaseSuccess persists the flag; the failure callback does nothing.
        Enhance.Purchases.AttemptPurchase("ads_name", onPurchaseSuccess, onPurchaseFailed);
        Enhance.LogEvent("MenuButton", "Iap", "Ads Remove Started");
    }

    void onPurchaseSuccess()
    {
        
        UpdateIAPLabel();
        Enhance.LogEvent("MenuButton", "Iap", "Ads Remove Success");
    }

    public void OnConsumeItem()
    {
        Enhance.Purchases.Consume("ads_name",onConsumeSuccess, onConsumeFailed);
    }

    void onPurchaseFailed()
    {

    }

    void UpdateIAPLabel()
    {

        PlayerPrefs.SetInt("ads", 1);
        PlayerPrefs.SetFloat("Play", 9.0f);

    }

    void onConsumeSuccess()
    {
    }

    void onConsumeFailed()
    {
    }

    public void Coin()
    {
        // Example: 2500 coins become 500, and the label and saved CoinCount are updated before ads
        // is set; with 1999 coins only the notenough panel opens.
        if (theLevelManager.coinCount >= 2000)
        {
            theLevelManager.coinCount -= 2000;
            theLevelManager.coinText.text = "" + theLevelManager.coinCount;
            PlayerPrefs.SetInt("CoinCount", theLevelManager.coinCount);
            PlayerPrefs.SetInt("ads", 1);
            PlayerPrefs.SetFloat("Play", 9.0f);
        } else
        {
            notenough.SetActive(true);
        }
    }

    public void remads()
    {
        removeads.SetActive(true);
    }
    public void remadsclose()
    {
        notenough.SetActive(false);
        removeads.SetActive(false);
    }
}
