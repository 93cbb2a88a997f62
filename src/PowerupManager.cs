/*
 * Timed power-ups. Activatepower stores the effect flags and a duration. While active, Update
 * counts down and sets player state to 1 for doublePoints or 2 for safeMode, with safeMode winning
 * if both are set. It calls GiveHealth each frame for fullHealth and resets state to 0 on expiry.
 */
using UnityEngine;

public class PowerupManager : MonoBehaviour
{

	public bool doublePoints;
	public bool powerActive;

	public bool safeMode;

	public bool fullHealth;

	private float powerLengthCounter;

	public PlayerControlsRun theplayer;

	public LevelManager2 theLevelManager;

	public int healthToGive;

	// Use this for initialization
	void Start () {

		theplayer = FindObjectOfType<PlayerControlsRun> ();
		theLevelManager = FindObjectOfType<LevelManager2> ();
	}


	// Update is called once per frame
	void Update () {


		if(powerActive)
		{

			powerLengthCounter -= Time.deltaTime;

			if(doublePoints){
			
				
				theplayer.state=1f;
			}

			if(safeMode){

				theplayer.state=2f; 
				}

			if(fullHealth){

				// Runs every frame while active, so total healing grows with frame rate and
				// duration.
				theLevelManager.GiveHealth(healthToGive);

			}



			if(powerLengthCounter <= 0)
			{
				theplayer.state=0f; 
				powerActive=false;
			}



		}
	


	}
	/// <summary>
	/// Calling again while active replaces all flags and restarts the timer.
	/// </summary>
	public void Activatepower(bool points,bool safe,bool full, float time)
	{
		doublePoints = points;
		safeMode = safe;
		fullHealth = full;
		powerLengthCounter = time;

		powerActive = true;

	}
}
