/*
 * Runner hazard with two outcomes. A player touch while LevelManager2 is neither hurt nor
 * invincible spawns a blast effect through PlatformGenerator, sets knockback from the player's
 * side and state, then applies damage. A Shield touch deactivates the hazard, adds 50 score and
 * spawns an explode effect.
 */
using UnityEngine;

public class HurtPlayer5 : MonoBehaviour {


	private LevelManager2 theLevelManager;

	public int damageToGive;


	public bool hurt;
	public float state;

	public PlatformGenerator theplaform;

	// Use this for initialization
	void Start () 
	{
		theLevelManager = FindObjectOfType<LevelManager2> ();
		theplaform = FindObjectOfType<PlatformGenerator> ();
	}

	// Update is called once per frame
	void Update () 
	{
	}

	void OnTriggerEnter2D(Collider2D other)
	{

		if (other.tag == "Player" && !theLevelManager.hurt && !theLevelManager.invincible) 

		{


			theplaform.blast ();



			// Only the left side uses state: 0 gives -3 and 2 gives -15; the right side always
			// gives 3.
			if (other.transform.position.x < transform.position.x)
			{
				if(state == 0f){
					other.GetComponent<PlayerControlsRun> ().KnockbackForce = -3;


				}

				if(state == 2f){
					other.GetComponent<PlayerControlsRun> ().KnockbackForce = -15;

				}

			}



			if (other.transform.position.x > transform.position.x)
			{
				other.GetComponent<PlayerControlsRun> ().KnockbackForce = 3;
			}
			theLevelManager.HurtPlayer (damageToGive);


		}

		// Not gated by hurt or invincible, so a shield always clears this hazard for 50 points.
		if (other.tag =="Shield") 

		{
			gameObject.SetActive (false);
			theLevelManager.AddScore (50);
			theplaform.explode();


		}
	}
}
