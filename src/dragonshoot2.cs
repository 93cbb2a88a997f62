/*
 * Projectile aimed once in Start at the PlayerControls wallCheckPoint and moved straight at speed
 * units per second. Each frame its scale is (1.5, 0.67), with x made negative when it is at or
 * left of that point.
 */
using UnityEngine;

public class dragonshoot2 : MonoBehaviour
{

	Vector3 mousePosition;
	public PlayerControls thePlayer;

	// Use this for initialization
	public Transform target;
	public int speed = 2;
	Vector3 direction;
	Vector3 touchPosition;

	void Start ()
	{

		thePlayer = FindObjectOfType<PlayerControls> ();

		// Aim is fixed here; later player movement does not change the path.
		direction = (thePlayer.wallCheckPoint.transform.position - transform.position).normalized;	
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
			
				transform.localScale = new Vector3 (-1.5f,.67f,1f);
		}


	}

}
