/*
 * Marks one tutorial stage by its state value and hides itself once tuto is past that value. On
 * the first Player contact it clears trigger and raises tuto before calling tutohit, so the next
 * stage runs; for example, tuto 0 becomes 1 and shows the jump stage.
 */
using UnityEngine;

public class tutotrigger : MonoBehaviour {

	tutorial thetutorial;
	public float state;
	public bool trick;
	// Use this for initialization
	void Start () {
			thetutorial = FindObjectOfType<tutorial> ();

	}
	
	// Update is called once per frame
	void Update () {
			if( state < thetutorial.tuto){
				gameObject.SetActive (false);
			}
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Player" && !trick) {
			thetutorial.trigger = false;
			trick = true;
			thetutorial.tuto +=1;
			gameObject.SetActive (false);
			thetutorial.tutohit ();
		}
	}
}
