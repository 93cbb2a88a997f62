/*
 * When the player collides, a coroutine waits fallDelay seconds and then clears isKinematic, so
 * the Rigidbody2D comes under physics and falls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FallPlatform : MonoBehaviour {


	private Rigidbody2D myRigidbody;

	public float fallDelay;
	// Use this for initialization
	void Start () {

		myRigidbody = GetComponent<Rigidbody2D> ();
	}



	void OnCollisionEnter2D(Collision2D other)
	{

		if (other.gameObject.tag =="Player")
		{

			// Each player collision starts a new coroutine, so repeated touches only clear
			// isKinematic again.
			StartCoroutine (fall ());

		}
	}


	IEnumerator fall()
	{

		yield return new WaitForSeconds (fallDelay);

		myRigidbody.isKinematic = false;
		yield return 0;
	}





	// Update is called once per frame
	void Update () {
	
	}
}
