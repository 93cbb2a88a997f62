/*
 * Fades two child sprites as the player touches the platform: each player trigger halves
 * alphalevel, and once it is 0.5 or lower lifeTime counts down each frame. At zero, lifeTime is
 * reset to 2 seconds, alpha to full, and the platform is deactivated.
 */
using UnityEngine;

public class BrokenPlatform : MonoBehaviour {


	public GameObject first;
	public GameObject second;

	public float lifeTime;


	public float alphalevel =1f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{


		if(alphalevel <= 0.5){
		
			lifeTime=lifeTime-Time.deltaTime;
		
		
		}

		first.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, alphalevel);

		second.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, alphalevel);




		if (lifeTime <= 0f) 
		{
			lifeTime =2f;
			alphalevel = 1f;

			gameObject.SetActive (false);
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
	
		if (other.tag == "Player") 
		{
		
			// One touch takes alpha from 1 to 0.5, which starts the countdown; later touches keep
			// halving it (0.25, 0.125).
			alphalevel=alphalevel/2;
		}


	}










}
