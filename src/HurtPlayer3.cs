/*
 * Same one-hit hazard for the runner setup: uses LevelManager2 and PlayerControlsRun, spawns
 * hurthud, sets knockback -3 or 3 depending on the player's side, applies damageToGive and
 * destroys itself.
 */
using UnityEngine;

public class HurtPlayer3 : MonoBehaviour
{

	private LevelManager2 theLevelManager;

	public int damageToGive;


	public bool hurt;


	public GameObject hurthud;


	public Transform hudposition;


	// Use this for initialization
	void Start () 
	{
		theLevelManager = FindObjectOfType<LevelManager2> ();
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


			// Equal x positions match neither side, so knockback stays as it was.
			if (other.transform.position.x < transform.position.x)
			{
			
				other.GetComponent<PlayerControlsRun> ().KnockbackForce = -3;

			}

			if (other.transform.position.x > transform.position.x)
			{
				other.GetComponent<PlayerControlsRun> ().KnockbackForce = 3;
			}
			theLevelManager.HurtPlayer (damageToGive);

			Destroy (gameObject);


		}

	}
}
