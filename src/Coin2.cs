/*
 * On player contact, adds coinValue to the LevelManager2 found in Start, hides the coin and spawns
 * the coinHud prefab at the coin's position and rotation.
 */
using UnityEngine;

public class Coin2 : MonoBehaviour
{


	private LevelManager2 theLevelManager;

	public int coinValue;

	public GameObject coinHud;

	// Use this for initialization
	void Start () 
	{

		theLevelManager = FindObjectOfType<LevelManager2> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
	
		if (other.tag == "Player") 
		{

			theLevelManager.AddCoin (coinValue);
			gameObject.SetActive (false); 

			Instantiate (coinHud, transform.position,transform.rotation);
		}



	}


}
