using UnityEngine;
using UnityEngine.UI;
public class FadeIn : MonoBehaviour {



	public float fadeTime;

	private Image blackScreen;

	// Use this for initialization
	void Start () {


		blackScreen = GetComponent<Image>();
		blackScreen.CrossFadeAlpha (0f, fadeTime, false);

	}
	
	// Update is called once per frame
	void Update () {




		if (blackScreen.color.a == 0f) 
		{
			gameObject.SetActive (false);
		}

	}
}
