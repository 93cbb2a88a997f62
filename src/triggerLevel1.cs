/*
 * Starts a two-step reveal on the first Player contact, and a clue display once the stored "check"
 * value reaches 4. Start resets "check" to 0, and the touch and end flags make each coroutine run
 * only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class triggerLevel1 : MonoBehaviour {

	public GameObject first;
	public GameObject second;
	public float waitToMove;
	bool touch;
	bool end;
	public GameObject clue;

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetFloat ("check", 0);
	}
	
	// Update is called once per frame
	void Update () {
		// Polls PlayerPrefs every frame. Once the threshold is reached, trigerlevel1end hides
		// first after 2 seconds and shows clue for 3 seconds.
		if (PlayerPrefs.GetFloat ("check") >= 4 && !end) {
			end = true;
			StartCoroutine ("trigerlevel1end");
		}
		
	}
	void OnTriggerEnter2D(Collider2D orther){
		if (orther.tag == "Player" && !touch) {
			touch = true;
			StartCoroutine ("trigerlevel1");
		}
	}
	/// <summary>
	/// first appears at once, and second appears waitToMove seconds later.
	/// </summary>
	public IEnumerator trigerlevel1(){
		first.SetActive (true);
		yield return new WaitForSeconds (waitToMove);
		second.SetActive (true);
		yield return new WaitForSeconds (waitToMove);
		
	}
	public IEnumerator trigerlevel1end(){
		yield return new WaitForSeconds (2f);
		first.SetActive (false);
		clue.SetActive (true);	
		yield return new WaitForSeconds (3f);
		clue.SetActive (false);	

	}
}
