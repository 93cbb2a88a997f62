/*
 * Projectile that fixes a unit direction toward the player's wallCheckPoint in Start and then
 * flies straight along it without homing. Each frame it mirrors horizontally by which side of that
 * point it is on. state sets the size: 0 gives scale 1, 2 gives scale 2, and any other value
 * leaves the scale unchanged.
 */
using UnityEngine;

public class dragonshoot : MonoBehaviour
{

	Vector3 mousePosition;
	public PlayerControls thePlayer;

	// Use this for initialization
	public Transform target;
	public int speed = 2;
	Vector3 direction;
	Vector3 touchPosition;

	public float state;
	void Start ()
	{

		thePlayer = FindObjectOfType<PlayerControls> ();

		// Normalized so speed alone sets the distance per second; speed 2 moves 2 units each
		// second whatever the starting distance.
		direction = (thePlayer.wallCheckPoint.transform.position - transform.position).normalized;	
	}

	// Update is called once per frame
	void Update ()
	{
		transform.position += direction * speed * Time.deltaTime;

	

		if(transform.position.x > thePlayer.wallCheckPoint.position.x)
		{
			if(state == 0f){
			transform.localScale = new Vector3 (1f,1f,1f);
		}
			if(state == 2f){
				transform.localScale = new Vector3 (2f,2f,2f);
			}

		}
		else
		{
			if(state == 0f){
				transform.localScale = new Vector3 (-1f,1f,1f);
			}
			if(state == 2f){
				transform.localScale = new Vector3 (-2f,2f,2f);
			}



		}


	}

}
