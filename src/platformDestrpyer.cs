using UnityEngine;

public class platformDestrpyer : MonoBehaviour 
{
	public GameObject platformdestructtionpoint;

	// Use this for initialization
	void Start () 
	{
		platformdestructtionpoint = GameObject.Find ("plaformDestructionPoint");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (transform.position.x  < platformdestructtionpoint.transform.position.x)
		{
			gameObject.SetActive (false);
		}
	
	}
}
