/*
 * On a player trigger while LevelManager.hurt is false, spawns hurthud at hudposition, sets the
 * player's knockback from which side it is on, then applies damageToGive through
 * LevelManager.HurtPlayer.
 */
using UnityEngine;

public class HurtPlayer : MonoBehaviour
{

	private LevelManager theLevelManager;

	public int damageToGive;


	public bool hurt;


	public GameObject hurthud;


	public Transform hudposition;

	public float state;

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


			// Player on the left: state 0 gives -3 and state 2 gives -15; any other state leaves
			// KnockbackForce unchanged.
			if (other.transform.position.x < transform.position.x)
			{
				if(state == 0f){
				other.GetComponent<PlayerControls> ().KnockbackForce = -3;
				
			}
				if(state == 2f){
					other.GetComponent<PlayerControls> ().KnockbackForce = -15;

				}
			}

			

			// With equal x positions neither branch runs, so no knockback is set before damage.
			if (other.transform.position.x > transform.position.x)
			{
				other.GetComponent<PlayerControls> ().KnockbackForce = 3;
			}
			theLevelManager.HurtPlayer (damageToGive);
		
		
		}
	
	}
}
