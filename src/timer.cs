/*
 * Blinks this1 in 3-second phases without end. State 0 runs do1 (hidden, then shown) and state 2
 * runs do2 (shown, then hidden). State 1 is held while a cycle runs so Update starts no second
 * coroutine, and each cycle restores its own start state so it repeats.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class timer : MonoBehaviour {
    public float state;
    public GameObject this1;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (state == 0) {
			state = 1;
			StartCoroutine ("do1");
		}
		if (state == 2) {
			state = 1;
			StartCoroutine ("do2");
		}
	}
	public IEnumerator do1() {
		this1.SetActive (false);
		yield return new WaitForSeconds(3);
		this1.SetActive (true);
		yield return new WaitForSeconds(3);
		state = 0;
	}
	public IEnumerator do2() {
		this1.SetActive (true);
		yield return new WaitForSeconds(3);
		this1.SetActive (false);
		yield return new WaitForSeconds(3);
		state = 2;
	}
}
