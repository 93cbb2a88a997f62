using UnityEngine;
using UnityEngine.UI;

public class IAP2 : MonoBehaviour
{

	public GameObject adsbutton;
	public GameObject unlock;

	public fightmode theiap;

	// Use this for initialization
	void Start () 
	{
		theiap = FindObjectOfType<fightmode> ();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnPurchaseItem() {
		// Purchase the item and then call onPurchaseSuccess() or onPurchaseFailed()
		Enhance.Purchases.AttemptPurchase("ads_name2", onPurchaseSuccess, onPurchaseFailed);
		Enhance.LogEvent ("IAP", "Fightmode unlock","fightmode unlock");
	}

	void onPurchaseSuccess() {
		UpdateIAPLabel();
	}
		
	public void OnConsumeItem() 
	{
		// Consume the item and then call onConsumeSuccess() or onConsumeFailed()
		Enhance.Purchases.Consume("ads_name2", onConsumeSuccess, onConsumeFailed);

	}

	void onPurchaseFailed() {

	}

	void UpdateIAPLabel() {
		PlayerPrefs.SetInt("Fightmode",1);

		unlock.SetActive (false);

		theiap.open ();
	}

	void onConsumeSuccess() {
	}

	void onConsumeFailed() {
	}
}
