/*
 * Runs a staged tutorial whose progress is held in tuto. Start shows the stage objects already
 * reached. tutohit freezes the player and shows the current stage's objects, and load gives
 * control back after waitsec and stores tuto. The trigger flag lets tutohit act once per stage;
 * tutotrigger clears it and raises tuto before calling tutohit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tutorial : MonoBehaviour {
	public GameObject jump;
	public GameObject hit1;
	public GameObject hit2;
	public GameObject hit3;

	public GameObject hint1;
	public GameObject hint2;
	public GameObject hint3;
	public GameObject hint4;
	public GameObject hint5;
	public float tuto;

	public bool trigger;
	public GameObject magic1;
	public GameObject magic2;
	public GameObject magic3;
	public GameObject magic4;
	PlayerControls theplayer;
	public float waitsec = 2f;

	// Use this for initialization
	void Start () {
		// The objects accumulate: a tuto of 3 activates jump, hit1 and hit2.
		theplayer = FindObjectOfType<PlayerControls> ();
		if (tuto >= 1) {
			jump.SetActive (true);
		}
		if (tuto >= 2) {
			hit1.SetActive (true);
		}
		if (tuto >= 3) {
			hit2.SetActive (true);
		}
		if (tuto >= 4) {
			hit3.SetActive (true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Ends the pause started by tutohit: after waitsec it restores canMove, hides hint1 and saves
	/// tuto under "tuto".
	/// </summary>
	public IEnumerator load(){
		yield return new WaitForSeconds (waitsec);
		theplayer.canMove = true;
        hint1.SetActive(false);
		PlayerPrefs.SetFloat ("tuto", tuto);
	}

	/// <summary>
	/// Each stage pairs a stage object with a magic object; for example, tuto 2 shows hit1 and
	/// magic2, while stage 5 shows only hint1. Setting canMove to false after StartCoroutine still
	/// holds, because load only restores it after its wait.
	/// </summary>
	public void tutohit(){
		if(tuto ==1 && !trigger){
			theplayer.canMove = false;
			theplayer.myRigidbody.velocity = new Vector3 (0, 0, 0);
			trigger = true;
			jump.SetActive (true);
			hint1.SetActive (true);
			magic1.SetActive(true);
			StartCoroutine ("load");
		}
		if (tuto == 2 && !trigger) {
			theplayer.canMove = false;
			theplayer.myRigidbody.velocity = new Vector3 (0, 0, 0);
			trigger = true;
			hit1.SetActive (true);
			hint1.SetActive (true);
            magic2.SetActive(true);
            StartCoroutine ("load");
			theplayer.canMove = false;
		}
		if (tuto == 3 && !trigger) {
			theplayer.canMove = false;
			theplayer.myRigidbody.velocity = new Vector3 (0, 0, 0);
			trigger = true;
			hit2.SetActive (true);
			hint1.SetActive (true);
            magic3.SetActive(true);
            StartCoroutine ("load");
			theplayer.canMove = false;

		}

		if (tuto == 4 && !trigger) {
			theplayer.myRigidbody.velocity = new Vector3 (0, 0, 0);
			trigger = true;
			hit3.SetActive (true);
			hint1.SetActive (true);
            magic4.SetActive(true);
            StartCoroutine ("load");
			theplayer.canMove = false;

		}
		if (tuto == 5 && !trigger) {
			theplayer.canMove = false;
			theplayer.myRigidbody.velocity = new Vector3 (0, 0, 0);
			trigger = true;
			hint1.SetActive (true);
			StartCoroutine ("load");
			theplayer.canMove = false;

		}
	}
}
