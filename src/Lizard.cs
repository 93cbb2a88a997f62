/*
 * Controls a melee enemy with two variants chosen by state. State 0 fights close with AttackZone,
 * while state 1 keeps a wider gap, moves faster and uses AttackZone2. Update faces and chases or
 * attacks the target, applies knockback, turns death into Shoot or Shoot2, and sends all flags to
 * the Animator. It has no visibility check, and removal and death effects happen only through kill
 * and fallStart.
 */
using UnityEngine;

public class Lizard : MonoBehaviour {

	public Rigidbody2D myRigidbody;
	public float moveSpeed;
	public Transform target;
	public Transform explode;
	private bool Attack;
	private bool Attack2;
	public bool Shoot;
	public bool Shoot2;
	public bool Hit;
	public bool Hit2;
	public float health=2;
	private LevelManager theLevelManager;
	private Animator myAnim;
	public AudioSource die;
	public AudioSource AttackSound;
	public GameObject DeathExplosion;
	public GameObject HurtExplosion;
	public float state;
	private bool Stun;
	public float choose;
	public GameObject scoreHud;
	public int scoreValue;
	private bool facingright;
	// Use this for initialization
	void Start () {
		myRigidbody = GetComponent <Rigidbody2D> ();
		myAnim = GetComponent<Animator> ();
		Attack = false;
		Shoot = false;
		theLevelManager = FindObjectOfType<LevelManager> ();
	}

	void Update () {
		if (state == 0) {
			moveSpeed = 2;
		}
		if (state == 1) {
			moveSpeed = 3.5f;
		}
		if (Shoot) {
		}
		// For state 0 with the target at x=0: at x=5 the lizard is in (2.2, 10) and walks left, at
		// x=1 it is in (0, 2.2) and sets Attack, and at x=-4 it is in (-6, -2.2) and walks right.
		if (state == 0) {
			if (transform.position.x  <  target.position.x + 10) {
				if (transform.position.x  >  target.position.x + 2.2 && !Shoot && !Shoot2 && !Stun && !Hit2) {
					transform.localScale = new Vector3 (1.2f, 1.2f, 1f);
					myRigidbody.velocity = new Vector3 (-moveSpeed, myRigidbody.velocity.y, 0f);
					facingright = false;
					Attack = false;
				}
			}
			if (transform.position.x  >  target.position.x -6) {
				if (transform.position.x  <  target.position.x -2.2 && !Shoot && !Shoot2 && !Stun && !Hit2) {
					transform.localScale = new Vector3 (-1.2f, 1.2f, 1f);
					myRigidbody.velocity = new Vector3 (moveSpeed, myRigidbody.velocity.y, 0f);
					Attack = false;
					facingright=true;
				}
			}		
			// The attack checks ignore Stun and Hit2, so a stunned lizard still turns and keeps
			// Attack set while near the target.
			if (transform.position.x  <  target.position.x+2.2) {
				if (transform.position.x  >  target.position.x && !Shoot && !theLevelManager.thePlayer.die) {
					transform.localScale = new Vector3 (1.2f, 1.2f, 1f);
					Attack = true;
					facingright = false;
				}
			}
			if (transform.position.x  >  target.position.x-2.2) {
				if (transform.position.x  <  target.position.x && !Shoot && !theLevelManager.thePlayer.die) {
					transform.localScale = new Vector3 (-1.2f, 1.2f, 1f);
					Attack = true;
					facingright=true;
				}
			}
		}
		// State 1 uses a 3.5 gap, so it stops chasing and starts Attack2 farther out. At x=3 with
		// the target at 0 it already attacks, where state 0 would still walk.
		if (state == 1) {
			if (transform.position.x  <  target.position.x + 10) {
				if (transform.position.x  >  target.position.x + 3.5 && !Shoot && !Shoot2 && !Stun && !Hit2) {
					transform.localScale = new Vector3 (1.2f, 1.2f, 1f);
					myRigidbody.velocity = new Vector3 (-moveSpeed, myRigidbody.velocity.y, 0f);
					facingright = false;
					Attack2 = false;
				}
			}
			if (transform.position.x  >  target.position.x - 6) {
				if (transform.position.x  <  target.position.x - 3.5 && !Shoot && !Shoot2 && !Stun && !Hit2) {
					transform.localScale = new Vector3 (-1.2f, 1.2f, 1f);
					myRigidbody.velocity = new Vector3 (moveSpeed, myRigidbody.velocity.y, 0f);
					Attack2 = false;
					facingright = true;
				}
			}		
			if (transform.position.x  <  target.position.x + 3.5) {
				if (transform.position.x  >  target.position.x && !Shoot && !theLevelManager.thePlayer.die) {
					transform.localScale = new Vector3 (1.2f, 1.2f, 1f);
					Attack2 = true;
					facingright = false;
				}
			}
			if (transform.position.x  >  target.position.x - 3.5) {
				if (transform.position.x  <  target.position.x && !Shoot && !theLevelManager.thePlayer.die) {
					transform.localScale = new Vector3 (-1.2f, 1.2f, 1f);
					Attack2 = true;
					facingright = true;
				}
			}
		}
		// Hit raises Shoot2, which stops all chasing. The attack checks still run, because they
		// test only Shoot.
		if (Hit) {
			Shoot2=true;
		}
		// Knockback is 2 units per second away from the facing side, and vertical velocity is
		// zeroed.
		if (Hit2 && health > 0) {
			if (!facingright) {
				myRigidbody.velocity = new Vector3 (2, 0,0);
			}else{
				myRigidbody.velocity = new Vector3 (-2, 0,0);
			}
			health--;
			Hit2 = false;
			Stun = true;
		}
		// Death raises the flag for the current state: Shoot in state 0, which also stops the
		// attack checks, and Shoot2 in state 1.
		if (health <= 0 && state == 0) {
			Shoot=true;		
		}

		if (health <= 0 && state == 1) {
			Shoot2=true;		
		}
		myAnim.SetFloat ("Speed",Mathf.Abs (myRigidbody.velocity.x));
		myAnim.SetBool ("AttackZone", Attack);
		myAnim.SetBool ("AttackZone2", Attack2);
		myAnim.SetBool ("Shoot", Shoot);
		myAnim.SetBool ("Shoot2", Shoot2);
		myAnim.SetBool ("Stun", Stun);
	}
	/// <summary>
	/// This is the only place Stun is cleared; until then both chase branches stay blocked.
	/// </summary>
	public void HurtDone(){
		Stun = false;
	}
	public void kill(){
		Destroy (gameObject);
		theLevelManager.AddScore (scoreValue);
	}

	/// <summary>
	/// Plays the death sound if music is 0 or unset and spawns the death and score effects, but
	/// leaves removal and scoring to kill.
	/// </summary>
	void fallStart()
	{
		if (PlayerPrefs.GetInt("music") == 0) {
			die.Play ();
		}
		Instantiate (DeathExplosion, explode.position, explode.rotation);
		Instantiate (this.scoreHud, explode.position, explode.rotation);
	}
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
	void HurtStart()
	{
		Instantiate (HurtExplosion, explode.position, explode.rotation);
	}
	/// <summary>
	/// A "death" tag removes the lizard with no score.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "death") {
			Destroy(gameObject);
		}
	}
}
