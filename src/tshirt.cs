/*
 * Offers a skip to the "Map" scene and eight methods that each open one store page in the system
 * browser and log an event name for it. LoadScene by name only finds the scene if it is in the
 * build settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class tshirt : MonoBehaviour {
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
	public void skip(){
		SceneManager.LoadScene ("Map");
	}
	/// <summary>
	/// t1 to t8 differ only in the page opened and the event name, which is Tshirt followed by the
	/// same digit.
	/// </summary>
	public void t1(){
		Application.OpenURL ("https://store.example/tshirt1");
		Enhance.LogEvent ("Tshirt1");

	}
	public void t2(){
		Application.OpenURL ("https://store.example/tshirt2");
		Enhance.LogEvent ("Tshirt2");
	}
	public void t3(){
		Application.OpenURL ("https://store.example/tshirt3");

		Enhance.LogEvent ("Tshirt3");
	}
	public void t4(){
		Application.OpenURL ("https://store.example/tshirt4");

		Enhance.LogEvent ("Tshirt4");
	}
	public void t5(){
		Application.OpenURL ("https://store.example/tshirt5");

		Enhance.LogEvent ("Tshirt5");
	}
	public void t6(){
		Application.OpenURL ("https://store.example/tshirt6");

		Enhance.LogEvent ("Tshirt6");
	}
	public void t7(){
		Application.OpenURL ("https://store.example/tshirt7");

		Enhance.LogEvent ("Tshirt7");
	}
	public void t8(){
		Application.OpenURL ("https://store.example/tshirt8");

		Enhance.LogEvent ("Tshirt8");
	}

}
