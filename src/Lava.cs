/*
 * Drives a 2D enemy that chases, attacks or fires at a target along the x axis, takes hits and
 * dies. Update reads positions and public flags that nothing in this class sets to true (Shoot2,
 * Hit, Hit2). It then sets velocity, facing and attack flags, applies damage, and ends by copying
 * the flags into the Animator. Stun stays set after each hit until HurtDone clears it, and see and
 * fire are switched by the renderer visibility callbacks.
 */
using UnityEngine;

public class Lava : MonoBehaviour {

	public Rigidbody2D myRigidbody;
	public float moveSpeed;
	/// <summary>
	/// Only the x position of the target is read; y never affects chasing or attacking.
	/// </summary>
	public Transform target;
	public Transform explode;
	private bool Attack;
	public bool Shoot;
	public bool Shoot2;
	public bool Hit;
	public bool Hit2;
	public float health=2;
	private Animator myAnim;
	public AudioSource die;
	public AudioSource AttackSound;
	public GameObject DeathExplosion;
	public GameObject HurtExplosion;
	public GameObject scoreHud;
	/// <summary>
	/// Picks behaviour in Update: 0 and 2 chase at speeds 2 and 3.5, and 3 turns and sets fire
	/// instead of moving. Any other value only gets the close-range attack check.
	/// </summary>
	public float state;
	private LevelManager theLevelManager;
	public int scoreValue;
	private bool Stun;
	private bool facingright;
	public GameObject fireobject;
	public Transform fireshoot;
	public bool see;
	public bool fire;
	void OnBecameVisible(){
		see = true;
	}
	/// <summary>
	/// Leaving every camera's view cancels both melee and ranged attack, and this is the only place
	/// in the class that clears fire.
	/// </summary>
	void OnBecameInvisible(){
		see = false;
		fire = false;
		Attack = false;
	}
	// Use this for initialization
	void Start () {
		myRigidbody = GetComponent <Rigidbody2D> ();
		myAnim = GetComponent<Animator> ();
		Attack = false;
		Shoot = false;
		theLevelManager = FindObjectOfType<LevelManager> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (state == 0) {
			moveSpeed = 2;
		}
		if (state == 2) {
			moveSpeed = 3.5f;
		}
		if (Shoot) {
		}
		if (state == 0 || state==2) {
			// With the target at x=0, a Lava at x=5 lies in (3, 10) and walks left, and at x=-4 it
			// lies in (-6, -3) and walks right. Outside both bands the velocity is left as it was.
			if (transform.position.x  <  target.position.x + 10) {
				if (transform.position.x  >  target.position.x + 3 && !Shoot && !Shoot2 && !Stun && !Hit2 && see) {
					// A positive x scale goes with facingright false, and the negative scale in
					// the other branch mirrors the sprite.
					transform.localScale = new Vector3 (1.9f, 1.9f, 1f);
					facingright = false;
					myRigidbody.velocity = new Vector3 (-moveSpeed, myRigidbody.velocity.y, 0f);
					Attack = false;
				}
			}
			if (transform.position.x  >  target.position.x -6) {
				if (transform.position.x  <  target.position.x -3 && !Shoot && !Shoot2 && !Stun && !Hit2 && see) {
					transform.localScale = new Vector3 (-1.9f, 1.9f, 1f);
					facingright = true;
					myRigidbody.velocity = new Vector3 (moveSpeed, myRigidbody.velocity.y, 0f);
					Attack = false;
				}
			}
		}
		if (state == 3) {
			if (transform.position.x  <  target.position.x + 10) {
				if (transform.position.x  >  target.position.x + 3 && !Shoot && !Shoot2 && !Stun && !Hit2 && see) {
					transform.localScale = new Vector3 (1.9f,1.9f, 1f);
					facingright = false;
					fire = true;

				}
			}
			if (transform.position.x  >  target.position.x -6) {
				if (transform.position.x  <  target.position.x -3 && !Shoot && !Shoot2 && !Stun && !Hit2 && see) {
					transform.localScale = new Vector3 (-1.9f, 1.9f, 1f);
					facingright = true;
					fire = true;
				}
			}
		}
		// Within 3 units on either side the enemy faces the target and sets Attack, for example at
		// x=2 with the target at 0. This check ignores state, Stun, Hit2 and see.
		if (transform.position.x  <  target.position.x+3) {
			if (transform.position.x  >  target.position.x && !Shoot && !theLevelManager.thePlayer.die) {
				transform.localScale = new Vector3 (1.9f, 1.9f, 1f);
				facingright = false;
				Attack = true;

			}
		}
		if (transform.position.x  >  target.position.x-3) {
			if (transform.position.x  <  target.position.x && !Shoot && !theLevelManager.thePlayer.die) {
				transform.localScale = new Vector3 (-1.9f, 1.9f, 1f);
				facingright = true;
				Attack = true;
			}
		}





		// Destroy only takes effect after this frame, so the popup, explosion and score lines
		// after it still run.
		if (Hit) {
			Destroy (gameObject);
			Instantiate (this.scoreHud, explode.position, explode.rotation);
			Instantiate (DeathExplosion, explode.position, explode.rotation);
			theLevelManager.AddScore (scoreValue);
		}
		// Each Hit2 costs one health and is cleared at once, so one set counts once. The push of
		// 1.9 goes away from the facing side and zeroes vertical velocity, and Stun then blocks
		// chasing.
		if (Hit2 && health > 0) {
			if (!facingright) {
				myRigidbody.velocity = new Vector3 (1.9f, 0, 0);
			} else {
				myRigidbody.velocity = new Vector3 (-1.9f, 0, 0);
			}
			health--;
			Hit2 = false;
			Stun = true;
		}
		// With the default health of 2, the second Hit2 brings it to 0 and the enemy is removed in
		// that same frame.
		if (health <= 0) {
			Destroy(gameObject);
			Instantiate (DeathExplosion, explode.position, explode.rotation);
			Instantiate (this.scoreHud, explode.position, explode.rotation);
			theLevelManager.AddScore (scoreValue);
		}


		myAnim.SetFloat ("Speed",Mathf.Abs (myRigidbody.velocity.x));
		myAnim.SetBool ("AttackZone", Attack);
		myAnim.SetBool ("Shoot", Shoot);
		myAnim.SetBool ("Fire", fire);
		myAnim.SetBool ("Stun", Stun);
		myAnim.SetBool ("Shoot2", Shoot2);
	}
	/// <summary>
	/// Removes the enemy and adds scoreValue without spawning any effect.
	/// </summary>
	public void kill(){
		Destroy (gameObject);
		theLevelManager.AddScore (scoreValue);
	}
	public void HurtDone(){
		Stun = false;
	}
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so the sound plays unless a nonzero music
	/// value has been stored.
	/// </summary>
	void fall()
	{
		if (PlayerPrefs.GetInt("music") == 0) {
			die.Play ();
		
		}	
	
	}

	void Attacking()
	{
		if (PlayerPrefs.GetInt("music") == 0) {
			AttackSound.Play ();

		}
	}

	/// <summary>
	/// Spawns one projectile at fireshoot's position and rotation per call.
	/// </summary>
	public void FireShoot()
	{
		Instantiate (fireobject, fireshoot.position, fireshoot.rotation);
	}
	/// <summary>
	/// Plays the death sound and spawns the death effects, but neither destroys the object nor adds
	/// score.
	/// </summary>
	void fallStart()
	{
		if (PlayerPrefs.GetInt("music") == 0) {
			die.Play ();
		}
		Instantiate (DeathExplosion, explode.position, explode.rotation);
		Instantiate (this.scoreHud, explode.position, explode.rotation);
	}
	void HurtStart()
	{
		Instantiate (HurtExplosion, explode.position, explode.rotation);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// A collider tagged "death" removes the enemy with no score or effects.
		if (other.tag == "death") {
			Destroy(gameObject);
		}
	}
}
