/*
 * One-hit hazard: on a player trigger while LevelManager.hurt is false, spawns hurthud, pushes the
 * player away with knockback -3 or 3 depending on its side, applies damageToGive and then destroys
 * itself.
 */
using UnityEngine;

public class HurtPlayer2 : MonoBehaviour
{

	private LevelManager theLevelManager;

	public int damageToGive;


	public bool hurt;


	public GameObject hurthud;


	public Transform hudposition;


	// Use this for initialization
	void Start () 
	{
		theLevelManager = FindObjectOfType<LevelManager> ();
	}

	// Update is called once per frame
	void Update () 
	{

	}

	void OnTriggerEnter2D(Collider2D other)
	{

		if (other.tag == "Player" && !theLevelManager.hurt) 
		{
			Instantiate (hurthud, hudposition.transform.position, hudposition.transform.rotation);


			if (other.transform.position.x < transform.position.x)
			{
					
				other.GetComponent<PlayerControls> ().KnockbackForce = -3;

			}



			if (other.transform.position.x > transform.position.x)
			{
				other.GetComponent<PlayerControls> ().KnockbackForce = 3;
			}
			theLevelManager.HurtPlayer (damageToGive);

			// Destroyed after the damage call, so it can hurt the player only once.
			Destroy (gameObject);


		}

	}
}
