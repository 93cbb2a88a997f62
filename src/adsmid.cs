/*
 * Shows an ad when the player crosses this trigger, choosing the network from the "zedo"
 * preference. A value of 3 uses the WnE plugin, while 2 or 5 use the Enhance interstitial. Nothing
 * is shown once "ads" is 1.
 */
using UnityEngine;

public class adsmid : MonoBehaviour
{
    public bool openFirst;
    public GameObject warn;
    public GameObject thisg;
    public float waitToRespawn = 2f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "Player")
        {
			// thisg is deactivated before any ad call; if thisg is this object, the trigger cannot
			// fire again.
			thisg.SetActive(false);

			// The three zedo values are mutually exclusive, so at most one ad call runs per
			// crossing.
			if (PlayerPrefs.GetInt("ads") == 0 && PlayerPrefs.GetInt("zedo") == 3)
			{
				WnE.Plugins.WnEPlugin.showAd();
				Enhance.LogEvent("Advertisement", "Zedo", "Zedo PlayerMiddleTrigger");
			}
			if(PlayerPrefs.GetInt("ads") == 0 && PlayerPrefs.GetInt("zedo")== 2)
            {
				Enhance.ShowInterstitialAd("default");
				Enhance.LogEvent("Advertisement", "Enhance", "ZedoNotLoaded PlayerMiddleTrigger");
			}
			if (PlayerPrefs.GetInt("ads") == 0 && PlayerPrefs.GetInt("zedo") == 5)
			{
				Enhance.ShowInterstitialAd("default");
				Enhance.LogEvent("Advertisement", "Enhance", "ZedoError PlayerMiddleTrigger");
			}

		}
    }

	public void warnads()
	{
		warn.SetActive(false);
    }
}
