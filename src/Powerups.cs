/*
 * A pickup: when a collider tagged Player enters it, it hands its four settings to the scene's
 * PowerupManager, then deactivates itself.
 */
using UnityEngine;

public class Powerups : MonoBehaviour {

	public bool doublePoints;
	public bool safeMode;
	public bool fullHealth;
	public float powerupLength;

	private PowerupManager thePowerupManager;

	// Use this for initialization
	void Start () {
		thePowerupManager = FindObjectOfType<PowerupManager> ();
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "Player")
		{
			thePowerupManager.Activatepower (doublePoints, safeMode, fullHealth, powerupLength);
			gameObject.SetActive (false);
		}
	}
}
