/*
 * Records position, rotation and scale in Start. ResetObject restores them and zeroes velocity
 * when a Rigidbody2D was found at Start.
 */
using UnityEngine;

public class ResetonRespawn : MonoBehaviour
{



	private Vector3 startPosition;
	private Quaternion startRotation;
	private Vector3 startLocalScale;

	private Rigidbody2D myRigidbody;
	// Use this for initialization
	void Start ()
	{
		startPosition = transform.position;
		startRotation = transform.rotation;
		startLocalScale = transform.localScale;

		// The Rigidbody2D is optional; myRigidbody stays null without one, and ResetObject checks
		// for that.
		if (GetComponent<Rigidbody2D>() != null)
		{
			myRigidbody = GetComponent<Rigidbody2D> ();
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	public void ResetObject()
	{
		transform.position = startPosition;

		transform.rotation = startRotation;

		transform.localScale = startLocalScale;

		if(myRigidbody != null)
		{
			myRigidbody.velocity = Vector3.zero;
		}

	}
}
