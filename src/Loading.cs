/*
 * Seeds three PlayerPrefs keys on first launch and starts the WnE plugin when 'open' holds 2. It
 * then waits waitToRespawn seconds (2 by default) and loads the scene named LevelToload.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loading : MonoBehaviour {
		

	public string LevelToload;
 
	public float waitToRespawn =2f;

	// Use this for initialization
	void Start () {

            if (!PlayerPrefs.HasKey("open")) 
        { 
        PlayerPrefs.SetInt("open", 1);
			
            PlayerPrefs.SetInt("zedo", 0);
			PlayerPrefs.SetInt("reward", 0);
    
        }
        

        // This runs only when 'open' is 2; this Start only ever writes 1 to it.
        if (PlayerPrefs.GetInt(("open")) == 2)
        {
			WnE.Plugins.WnEPlugin.runSDK();
            WnE.Plugins.WnEPlugin.isInitialized();
        }
			// The string must match the coroutine method's name, load.
			StartCoroutine ("load");

	

		}
	
	// Update is called once per frame
	void Update () {
		
	}

	public IEnumerator load()
	{
		yield return new WaitForSeconds (waitToRespawn);
		SceneManager.LoadScene (LevelToload);

	}
}
