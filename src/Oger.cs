/*
 * Controls a walking melee enemy that chases in states 0 and 2 and, in every state, attacks within
 * 3.5 units while on screen. Update moves and faces it, turns Hit or spent health into the Shoot
 * flag, applies knockback from Hit2, and copies the flags to the Animator. Stun from a hit lasts
 * until HurtDone, and see is kept by the renderer visibility callbacks.
 */
using UnityEngine;

public class Oger : MonoBehaviour {

	public Rigidbody2D myRigidbody;
	public float moveSpeed;
	public Transform target;
	public Transform explode;
	public bool Attack;
	public bool Shoot;
	public bool Shoot2;
	public bool Hit;
	private Animator myAnim;
	public AudioSource die;
	public AudioSource AttackSound;
	public GameObject DeathExplosion;
	public GameObject HurtExplosion;
	public GameObject scoreHud;
	public float state;
	private LevelManager theLevelManager;
	public int scoreValue;
	private bool facingright;
	public bool Hit2;
	private bool Stun;
	public bool see;
	public float health=2;
	void Start () {
		myRigidbody = GetComponent <Rigidbody2D> ();
		myAnim = GetComponent<Animator> ();
		Attack = false;
		Shoot = false;
		theLevelManager = FindObjectOfType<LevelManager> ();
	}

	void OnBecameVisible(){
		see = true;
	}
	/// <summary>
	/// Losing visibility drops Attack and see. The chase checks do not test see, so the ogre can
	/// still walk while off screen.
	/// </summary>
	void OnBecameInvisible(){
		Attack = false;
		see = false;
	}
		
	void Update () {
		if (state == 0) {
			moveSpeed = 3;
		}
		if (state == 2) {
			moveSpeed = 3.5f;
		}
		if (Shoot) {
		}
		if (state == 0 || state == 2) {
			// With the target at x=0, an ogre at x=6 is in (3.5, 10) and walks left at moveSpeed,
			// which is 3 in state 0 and 3.5 in state 2. At x=2 the attack block below sets Attack
			// instead.
			if (transform.position.x  <  target.position.x + 10) {
				if (transform.position.x  >  target.position.x + 3.5 && !Shoot && !Shoot2 && !Stun && !Hit2) {
					transform.localScale = new Vector3 (2.2f, 1.8f, 1f);
					myRigidbody.velocity = new Vector3 (-moveSpeed, myRigidbody.velocity.y, 0f);
					facingright = false;
					Attack = false;
				}
			}
			if (transform.position.x  >  target.position.x -6) {
				if (transform.position.x  <  target.position.x - 3.5 && !Shoot && !Shoot2 && !Stun && !Hit2) {
					transform.localScale = new Vector3 (-2.2f, 1.8f, 1f);
					myRigidbody.velocity = new Vector3 (moveSpeed, myRigidbody.velocity.y, 0f);
					facingright = true;
					Attack = false;
				}
			}		
		}
		// Unlike the chase, attacking needs see and no Stun or Hit2, and it applies in every
		// state.
		if (transform.position.x  <  target.position.x + 3.5) {
			if (transform.position.x  >  target.position.x && !Shoot && !Shoot2 && !Stun && !Hit2 && see) {
				transform.localScale = new Vector3 (2.2f, 1.8f, 1f);
				facingright = false;
				Attack = true;
			}
		}

		if (transform.position.x  >  target.position.x-3.5) {
			if (transform.position.x  <  target.position.x && !Shoot && !Shoot2 && !Stun && !Hit2 & see) {
				transform.localScale = new Vector3 (-2.2f, 1.8f, 1f);
				facingright = true;
				Attack = true;
			}
		}

		// Hit sets Shoot in states 0, 1 and 3, but not in state 2, where a Hit alone changes
		// nothing here.
		if (Hit && state == 1) {
			Shoot=true;		
		}
		if (Hit && state == 3) {
			Shoot=true;		
		}
		if (Hit && state == 0) {
			Shoot=true;		
		}
		// Each Hit2 removes one health and is reset at once, so with health 2 two separate hits
		// bring it to 0. The push of 2 goes away from the facing side.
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
		// Spent health sets Shoot in any state, which then blocks both chasing and attacking.
		if (health <= 0) {
			Shoot=true;		
		}
		if (health <= 0 && state == 1) {
			Shoot=true;		
		}
		myAnim.SetFloat ("Speed",Mathf.Abs (myRigidbody.velocity.x));
		myAnim.SetBool ("AttackZone", Attack);
		myAnim.SetBool ("Shoot", Shoot);
		myAnim.SetBool ("Shoot2", Shoot2);
		myAnim.SetBool ("Stun", Stun);
	}
	/// <summary>
	/// Score is added before Destroy, which only takes effect at the end of the frame.
	/// </summary>
	public void kill(){
		theLevelManager.AddScore (scoreValue);
		Destroy (gameObject);
	}
	public void HurtDone(){
		Stun = false;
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
	/// <summary>
	/// Plays the death sound if music is 0 or unset and spawns the effects, leaving removal and
	/// scoring to kill.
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
		if (other.tag == "death") {
			Destroy(gameObject);
		}
	}
}
