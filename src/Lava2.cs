/*
 * Runs an enemy that approaches its target only from the right, under a LevelManager2. It walks
 * left toward the PlayerControlsRun found at Start, attacks when close, or fires in state 3. Start
 * picks the state from the current score, and Update moves it, takes damage and feeds the
 * Animator. A plain Hit or a shield contact deactivates the object instead of destroying it.
 */
using UnityEngine;

public class Lava2 : MonoBehaviour {

	public Rigidbody2D myRigidbody;
	public float moveSpeed;
	private bool Attack;
	public bool Shoot;
	public bool Shoot2;
	public bool Hit;
	public bool Hit2;
	public float health=2;
	private Animator myAnim;
	public AudioSource die;
	public AudioSource AttackSound;
	public GameObject HurtExplosion;
	public GameObject scoreHud;
	public float state;
	private LevelManager2 theLevelManager;
	public int scoreValue;
	private bool Stun;
	private bool facingright;
	public GameObject fireobject;
	public Transform fireshoot;
	public bool see;
	public bool fire;
	public PlayerControlsRun theplayertarget;
	public PlatformGenerator theplatformer;
	// Use this for initialization
	void Start () {
		myRigidbody = GetComponent <Rigidbody2D> ();
		myAnim = GetComponent<Animator> ();
		Attack = false;
		Shoot = false;
		theLevelManager = FindObjectOfType<LevelManager2> ();
		theplayertarget = FindObjectOfType<PlayerControlsRun> ();
		theplatformer = FindObjectOfType<PlatformGenerator> ();
		// Scores below 13000 give state 0 and scores above give state 3. A score of exactly 13000
		// matches neither test and keeps the inspector value.
		if (theLevelManager.scoreCount < 13000) {
			state = 0;
		}
		if (theLevelManager.scoreCount > 13000) {
			state = 3;
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (state == 0 || state==2) {
			// With the player at x=0, an enemy at x=8 is in (5, 10) and walks left, and at x=3 it
			// is in (0, 5) and sets Attack. No branch here chases to the right.
			if (transform.position.x  <  theplayertarget.transform.position.x + 10) {
				if (transform.position.x  >  theplayertarget.transform.position.x + 5 && !Shoot && !Shoot2 && !Stun && !Hit2 && !Hit && see) {
					transform.localScale = new Vector3 (1.9f, 1.9f, 1f);
					myRigidbody.velocity = new Vector3 (-moveSpeed, myRigidbody.velocity.y, 0f);
					Attack = false;
				}
			}

			if (transform.position.x  <  theplayertarget.transform.position.x + 5) {
				if (transform.position.x  >  theplayertarget.transform.position.x  && !Shoot && !Hit && !theLevelManager.thePlayer.die ){
					transform.localScale = new Vector3 (1.9f, 1.9f, 1f);
					Attack = true;

				}
			}
		
		}
		// In state 3 the enemy does not move itself and needs no visibility. Anywhere in (0, 10)
		// ahead of the player it sets fire, which this class never clears.
		if (state == 3) {
			if (transform.position.x  <  theplayertarget.transform.position.x + 10) {
				if (transform.position.x  >  theplayertarget.transform.position.x  && !Shoot && !Shoot2 && !Stun && !Hit && !Hit2) {
					transform.localScale = new Vector3 (1.9f,1.9f, 1f);
					fire = true;

				}
			}
		}
		// Hit is reset so that, if the object is reactivated, it does not vanish and score again
		// at once. The award is a fixed 100, not scoreValue.
		if (Hit) {
			gameObject.SetActive(false);
			theLevelManager.AddScore (100);
			Hit = false;
		}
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
		if (health <= 0) {
			Destroy(gameObject);
		
			theLevelManager.AddScore (scoreValue);
		}
		myAnim.SetFloat ("Speed",Mathf.Abs (myRigidbody.velocity.x));
		myAnim.SetBool ("AttackZone", Attack);
		myAnim.SetBool ("Shoot", Shoot);
		myAnim.SetBool ("Fire", fire);
	}
	public void kill(){
		Destroy (gameObject);
		theLevelManager.AddScore (scoreValue);
	}
	public void HurtDone(){
		Stun = false;
	}
	/// <summary>
	/// Plays without checking any stored setting.
	/// </summary>
	void fall()
	{
		die.Play ();	
	
	}
	
	void Attacking()
	{
		AttackSound.Play ();

	}
	
	public void FireShoot()
	{
		Instantiate (fireobject, fireshoot.position, fireshoot.rotation);
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "death") {
			Destroy(gameObject);
		}

		// A shield contact scores 100 and deactivates the enemy, then calls explode on the
		// PlatformGenerator found at Start.
		if (other.tag == "Shield") {
			theLevelManager.AddScore(100);
			gameObject.SetActive(false);
			theplatformer.explode();

		}
	}
}
