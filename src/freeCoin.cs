using UnityEngine;

public class freeCoin : MonoBehaviour {

	public int coinValue;

	private LevelManager theLevelManager;
	// Use this for initialization
	void Start () {
	
		theLevelManager = FindObjectOfType<LevelManager> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
