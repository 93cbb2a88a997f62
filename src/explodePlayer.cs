using UnityEngine;

public class explodePlayer : MonoBehaviour {

	private LevelManager theLevelManager;

	public int damageToGive;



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

		if (other.tag == "Player") 

		{

			theLevelManager.explodePlayer (damageToGive);
		

		}
	
	}
}
