/*
 * Projectile aimed once in Start at the PlayerControlsRun wallCheckPoint and moved straight at
 * speed units per second. Its scale is set to (1.5, 0.67, 1) only while it is right of that point;
 * on the left side it keeps whatever scale it already had.
 */
using UnityEngine;

public class dragonshoot4 : MonoBehaviour
{
	Vector3 mousePosition;
	public PlayerControlsRun thePlayer;

	// Use this for initialization
	public Transform target;
	public int speed = 2;
	Vector3 direction;
	Vector3 touchPosition;



	void Start ()
	{

		thePlayer = FindObjectOfType<PlayerControlsRun> ();

		// Both branches compute the same direction, so the player's side does not change the aim.
		if(thePlayer.transform.position.x < transform.position.x)
		{
		direction = (thePlayer.wallCheckPoint.transform.position - transform.position).normalized;	
	}
		else
		{
			direction = (thePlayer.wallCheckPoint.transform.position - transform.position).normalized;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		transform.position += direction * speed * Time.deltaTime;


		if(transform.position.x > thePlayer.wallCheckPoint.position.x)
		{

			transform.localScale = new Vector3 (1.5f,.67f,1f);
		}
		else
		{		

		}


	}



}
