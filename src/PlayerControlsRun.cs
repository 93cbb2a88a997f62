/*
 * Drives an auto-running player that is pushed right at a set speed every frame while reading a
 * virtual stick and buttons through CnControls for jumps, a double jump, air and ground attacks, a
 * shield and wall slides. Update first picks flying or running mode from state and rewrites
 * gravity, speed, the level manager's points per second, the platform generator's gaps and which
 * touch buttons are shown. It then runs input, the knockback and invincibility timers, and hang
 * jumps, and copies its flags into the Animator. The public no-argument methods clear flags Update
 * sets, such as onAttack, upAttack and onJump, and this class clears them nowhere else. Triggers
 * and collisions handle death, coins, checkpoints, hanging and parenting to moving platforms.
 */
using UnityEngine;

public class PlayerControlsRun : MonoBehaviour {
	public Rigidbody2D myRigidbody;
	public float moveSpeed;
	private float activeMoveSpeed;
	public float jumpSpeed;
	public float doubleSpeed;
	public bool wallSliding;
	public Transform wallCheckPoint;
	public Transform groundCheck;
	public float groundCheckRadius;
	public LayerMask wallLayerMask;
	public LayerMask WhatIsGround;
	private Animator myAnim;
	public Vector3 respawnPosition;
	public LevelManager2 theLeveManager;
	public ButtonControl2 theButton;
	public edge theEdge;
	public LayerMask hitWhat;
	public float KnockbackForce;
	public float KnockbackForce2;
	public float KnocbackLength;
	public float KnocbackLength2;
	private float KnockbackCounter;
	private float KnockbackCounter2;
	public float invincibilityLength;
	private float invincibilityCounter;
	public float state;
	public float weapon;
	public float onPlatformSpeedModifier;
	public bool wallCheck;
	public bool canMove;
	private bool slopeRight;
	public bool IsGrounded;
	public bool onAttack;
	public bool upAttack;
	public bool moving;
	private bool onPLatform;
	public bool onJump;
	public bool doubleJump;
	public bool hang;
	public bool pray;
	public bool shield;
	public bool teer1;
	public bool kick;
	public bool kick2;
	public bool Hang;
	public bool unHang;
	public bool air;
	public bool die;
	public bool jump3;
	private bool jumpshoot;
	private bool jumpsplash;
	public bool facingRight;
	public GameObject target;
	public GameObject PlayerHurt;
	public GameObject teer;
	public GameObject Bhalaimpact;
	public GameObject sword;
	public GameObject trishul;
	public Transform teerposition;
	public Transform pos;
	public Transform hangposition;
	public AudioSource BowSound;
	public AudioSource hurtSound;
	public AudioSource Sword;
	public AudioSource jump;
	public AudioSource Shoot;
	public Vector3 climbPos;
	private Animator myAnimR;
	private Touch touch;
	public GameObject coinHud;
	public LevelEnd2 theLevelEnd;
	public int coinValue = 1;
	public ObjectPooler coinpoolHud;
	private PlatformGenerator theplatformGenerator;
	/// <summary>
	/// The generator's gaps, read once in Start, so running mode can put them back after flying
	/// mode has zeroed them.
	/// </summary>
	private float distanceBetweenMin;
	private float distanceBetweenMax;
	public GameObject ShieldCirlce;
	// Use this for initialization
	void Start () {
		// Start needs a LevelManager2, LevelEnd2, ButtonControl2 and PlatformGenerator in the
		// scene; FindObjectOfType returns null when one is missing, and the reads of the
		// generator's fields below would then throw.
		myRigidbody = GetComponent<Rigidbody2D> ();
		myAnim = GetComponent<Animator> ();
		respawnPosition = transform.position;
		theLeveManager = FindObjectOfType<LevelManager2> ();
		theLevelEnd = FindObjectOfType<LevelEnd2>();
		theButton = FindObjectOfType<ButtonControl2> ();
		theplatformGenerator = FindObjectOfType<PlatformGenerator> ();
		distanceBetweenMin = theplatformGenerator.distanceBetweenMin;
		distanceBetweenMax = theplatformGenerator.distanceBetweenMax;
		activeMoveSpeed = moveSpeed;
		canMove = true;
		onJump = false;
		facingRight = true;
	}
	
	// Update is called once per frame
	void Update () {
		// These values are reapplied every frame, so moveSpeed and gravity set elsewhere are
		// overwritten here, but for a hang's zero gravity. Flying uses zero gravity, speed 11, 20
		// points a second and no platform gaps. Running uses gravity 3, speed 7 and 10 points a
		// second, and takes back the generator's starting gaps that flying left at zero.
		if (state == 1) {
			myRigidbody.gravityScale = 0;
			moveSpeed = 11;
			theLeveManager.pointpersec = 20;
			theplatformGenerator.distanceBetweenMin = 0;
			theplatformGenerator.distanceBetweenMax = 0;
			theLevelEnd.TouchButton.SetActive(false);
			theLevelEnd.FlyBotton.SetActive(true);
		} else {
			if (!hang && !Hang) {
				myRigidbody.gravityScale = 3;
			}
			// A zero max is taken to mean flying mode cleared the gaps. For example, cached gaps
			// of 2 and 5 are written back on the first running frame after flying.
			if (theplatformGenerator.distanceBetweenMax == 0) {
				theplatformGenerator.distanceBetweenMin = distanceBetweenMin;
				theplatformGenerator.distanceBetweenMax = distanceBetweenMax;
			}
			moveSpeed = 7;
			theLeveManager.pointpersec = 10;
			theLevelEnd.TouchButton.SetActive(true);
			theLevelEnd.FlyBotton.SetActive(false);
		}
		// State 2 shows the shield circle; every other state hides it each frame.
		if (state == 2) {
			ShieldCirlce.SetActive (true);
		}
		else{
			ShieldCirlce.SetActive (false);
		}
		IsGrounded = Physics2D.OverlapCircle (groundCheck.position, groundCheckRadius, WhatIsGround);
		// Input and forward running are skipped while the first knockback counter runs, so that
		// knockback's velocity is not overwritten.
		if (KnockbackCounter <= 0 && canMove) {
			if (onPLatform) {
				activeMoveSpeed = moveSpeed * onPlatformSpeedModifier;
			} else {
				activeMoveSpeed = moveSpeed;
			}
			if (!canMove) {
				myRigidbody.velocity = new Vector3 (0f, myRigidbody.velocity.y, 0f);
			}
			if (!die) {
				myRigidbody.velocity = new Vector3 (0f, myRigidbody.velocity.y, 0f);

			}
			// Running forward also resets the scale to face right, so a flip made by the state 5
			// tap below lasts only until the next frame this branch runs. On a platform with a
			// modifier of 1.5 in running mode, the speed is 7 × 1.5 = 10.5.
			if (!onAttack && !hang && !wallCheck && !Hang && canMove) {
				myRigidbody.velocity = new Vector3 (activeMoveSpeed, myRigidbody.velocity.y, 0f);
				transform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
			} else {
				myRigidbody.velocity = new Vector3 (0f, myRigidbody.velocity.y, 0f);
			}
			// The stick sets vertical velocity directly, to -4 when pushed one way and +4 the
			// other. With zero gravity in flying mode this is the only vertical motion; in running
			// mode gravity adds to it.
			if (CnControls.CnInputManager.GetAxisRaw ("Horizontal") > 0) {
				myRigidbody.velocity = new Vector3 (myRigidbody.velocity.x, -4, 0f);
			}
			if (CnControls.CnInputManager.GetAxisRaw ("Horizontal") < 0) {
				myRigidbody.velocity = new Vector3 (myRigidbody.velocity.x, 4, 0f);
			}

			// A ground jump sets air, which allows exactly one air action: a double jump, jump3,
			// jumpshoot or jumpsplash, each of which clears air. The double jump cannot fire on
			// the same frame, because IsGrounded is still true when the next check runs.
			if (CnControls.CnInputManager.GetButtonDown ("Jump") && IsGrounded && !onAttack) {
				onJump = true;
				myRigidbody.velocity = new Vector3 (myRigidbody.velocity.x, jumpSpeed, 0f);
				air = true;
				jump.Play ();
				shield = false;
			}
			if (CnControls.CnInputManager.GetButtonDown ("Jump") && !IsGrounded && air) {
				onJump = false;
				myRigidbody.velocity = new Vector3 (myRigidbody.velocity.x, doubleSpeed, 0f);
				air = false;
				doubleJump = true;
			}
			if (air && CnControls.CnInputManager.GetButtonDown ("hit") && !IsGrounded) {
				onJump = false;
				air = false;
				jump3 = true;
			}
			// The button states act as cooldown gates: 0 means ready, and firing sets them to 1.
			// This class never sets them back to 0.
			if (air && CnControls.CnInputManager.GetButtonDown ("hit2") && !IsGrounded && theButton.state == 0) {
				onJump = false;
				air = false;
				jumpshoot = true;
				theButton.state = 1;

			}
			if (air && CnControls.CnInputManager.GetButtonDown ("hit3") && !IsGrounded && theButton.state2 == 0) {
				onJump = false;
				air = false;
				jumpsplash = true;
				Knockback2 ();
				BowSound.Play ();
				theButton.state2 = 1;
			}
			// On the ground, the three buttons start Attack, Attack2 and Attack3, and each sets
			// onAttack, which stops forward running until attacking clears it.
			if (CnControls.CnInputManager.GetButtonDown ("hit") && IsGrounded) {
				myAnim.SetTrigger ("Attack");
				onAttack = true;
				shield = false;
			}
			if (CnControls.CnInputManager.GetButtonDown("hit2") && IsGrounded && theButton.state ==0) {
				myAnim.SetTrigger ("Attack2");
				onAttack = true;
				shield = false;
				theButton.state = 1;
			}
			if (CnControls.CnInputManager.GetButtonDown ("hit3") && IsGrounded && theButton.state2 == 0) {
				myAnim.SetTrigger ("Attack3");
				onAttack = true;
				shield = false;
				Knockback2 ();
				BowSound.Play ();
				theButton.state2 = 1;
			}
			// In the air, "hit" always starts the up attack, even when the jump3 check above has
			// also used it.
			if (CnControls.CnInputManager.GetButtonDown ("hit") && !IsGrounded) {
				myAnim.SetTrigger ("unAttack");
				upAttack = true;
			}
			if (CnControls.CnInputManager.GetButtonDown ("shield") && IsGrounded) {
				shield = true;
			}


		} 
		// The counter falls by frame time, and while it is positive the velocity is forced to
		// KnockbackForce horizontally with no vertical motion.
		if (KnockbackCounter > 0) {
			KnockbackCounter -= Time.deltaTime;
			if (transform.localScale.x > 0) {
				myRigidbody.velocity = new Vector3 (KnockbackForce, 0f, 0f);
			} else {
				myRigidbody.velocity = new Vector3 (KnockbackForce, 0f, 0f);
			}
		}
		// The second knockback pushes away from the facing direction given by the sign of the
		// scale. It does not block the input block above, but it runs after it and overrides its
		// velocity.
		if (KnockbackCounter2 > 0) {
			KnockbackCounter2 -= Time.deltaTime;
			if (transform.localScale.x > 0) {
				myRigidbody.velocity = new Vector3 (KnockbackForce2, 0f, 0f);
			} else {
				myRigidbody.velocity = new Vector3 (-KnockbackForce2, 0f, 0f);
			}
		}
		// Invincibility ends once the counter reaches zero or below. With a length of 1 second at
		// 60 frames per second, that is about 60 frames. The level manager's invincible flag and
		// kick2 are cleared then.
		if (invincibilityCounter > 0) {
			invincibilityCounter -= Time.deltaTime;
		}if (invincibilityCounter <= 0) {
			theLeveManager.invincible = false;
			kick2 = false;
		}
		// A boss kick drags the player left at 4 units per second until knockdown clears kick.
		if (kick) {
			myRigidbody.velocity = new Vector3 (-4f, myRigidbody.velocity.y, 0f);

		}

		// In state 5, a tap made while the stick is centred turns the player toward the tapped
		// world point. pos receives the raw screen pixel coordinates, not the world point.
		if (state == 5 && Input.GetMouseButtonDown (0) && !(CnControls.CnInputManager.GetAxisRaw ("Horizontal") > 0) && !(CnControls.CnInputManager.GetAxisRaw ("Horizontal") < 0)) {
			float x = Input.mousePosition.x;
			float y = Input.mousePosition.y;
			pos.transform.position = new Vector3 (x, y, 0);
			Vector3 worldPoint = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			if (worldPoint.x < transform.position.x) {
				transform.localScale = new Vector3 (-0.9f, 0.9f, 0.9f);
				Debug.Log ("Left");
			}
			if (worldPoint.x > transform.position.x) {
				transform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
				Debug.Log ("Right");
			}

		}
		// Wall contact is only tested in the air. The && parts bind before the ||, so the test
		// reads as (facingRight and stick above 0.1) or (not facingRight and stick below 0.1).
		if (!IsGrounded) {
			wallCheck = Physics2D.OverlapCircle (wallCheckPoint.position, .1f, wallLayerMask);
			if (facingRight && CnControls.CnInputManager.GetAxis ("Horizontal") > 0.1 || !facingRight && CnControls.CnInputManager.GetAxis ("Horizontal") < 0.1) {
				if (wallCheck) {
					HandlewallSliding ();
					onJump = false;
					doubleJump = false;
				}
			}
			if (!wallCheck || IsGrounded) {
				wallSliding = false;
			}
		}
		// Landing clears the air-only animation flags and the hang. air itself is left as it was.
		if (IsGrounded) {
			doubleJump = false;
			Hang = false;
			wallCheck = false;
			jump3 = false;
			jumpshoot = false;
			jumpsplash = false;
		}
		// Jumping off a hang restores running gravity and pushes outward. With a jumpSpeed of 10,
		// the force is (4500, 200) to the right. Parenting is left for the exit callbacks to undo.
		if (CnControls.CnInputManager.GetButtonDown ("Jump") && Hang) {
			Hang = false;
			onJump = true;
			myRigidbody.gravityScale = 3;
			if (facingRight) {
				myRigidbody.AddForce (new Vector3 (450, 20, 0) * jumpSpeed);
			} else {
				myRigidbody.AddForce (new Vector3 (-450, 20, 0) * jumpSpeed);
			}

			transform.rotation = Quaternion.Euler (0, 0, 0);
		}

		// These parameter names must match those defined in the Animator controller.
		myAnim.SetFloat ("Speed", Mathf.Abs (myRigidbody.velocity.x));
		myAnim.SetBool ("Grounded", IsGrounded);
		myAnim.SetBool ("Attacking", onAttack);
		myAnim.SetBool ("jump", onJump);
		myAnim.SetBool ("jump2", doubleJump);
		myAnim.SetBool ("jump3", jump3);
		myAnim.SetBool ("jumpshoot", jumpshoot);
		myAnim.SetBool ("jumpsplash", jumpsplash);
		myAnim.SetBool ("unAttack", upAttack);
		myAnim.SetBool ("pay", pray);
		myAnim.SetBool ("shoot1", teer1);
		myAnim.SetBool ("knock", kick);
		myAnim.SetBool ("knock2", kick2);
		myAnim.SetBool ("Shield", shield);
		myAnim.SetBool ("wallSliding", wallSliding);
		myAnim.SetFloat ("Weapon", weapon);
		myAnim.SetFloat ("state", state);
		myAnim.SetBool ("Hang", Hang);
		myAnim.SetBool ("die", die);
	}

	/// <summary>
	/// Holds the slide at -0.7 vertical speed. A jump here pushes away from the wall, for example
	/// with (-1500, 750) when facing right and jumpSpeed is 10.
	/// </summary>
	private void HandlewallSliding() {
		myRigidbody.velocity = new Vector2 (myRigidbody.velocity.x, -.7f);
		wallSliding = true;
		if (CnControls.CnInputManager.GetButtonDown ("Jump")) {
			
			if (facingRight) {
				myRigidbody.AddForce (new Vector3 (-150, 75, 0) * jumpSpeed);
				Debug.Log ("fore");
			} else {
				myRigidbody.AddForce (new Vector3 (150, 75, 0) * jumpSpeed);
				Debug.Log ("fore2");
			}
		}
	}

	public void jumped() {
		onJump = false;
		transform.rotation = Quaternion.Euler (0, 0, 0);
	}

	public void Hamg() {
	}
	/// <summary>
	/// attack and unattack turn the PlayerHurt object on and off.
	/// </summary>
	public void attack() {
		PlayerHurt.SetActive (true);
	}

	public void attacking() {
		onAttack = false;
	}
	public void uperAttack() {
		upAttack = false;
	}
	public void unattack() {
		PlayerHurt.SetActive (false);
	}
	public void SwordSound() {
		Sword.Play ();
	}
	public void bowShoot() {
		BowSound.Play ();
	}
	/// <summary>
	/// Knockback only starts the timers, so setting KnockbackForce to -3 afterwards still takes
	/// effect on the next Update, pushing the player left. The generator's shoot is called
	/// whichever way the player faces.
	/// </summary>
	public void BhalaShoot() {
		Shoot.Play ();
		teer1 = false;
		if (facingRight) {
			Knockback ();
			KnockbackForce = -3;
		}
		theplatformGenerator.shoot();
	}
	/// <summary>
	/// Starts the knockback and invincibility timers that Update counts down, and sets the level
	/// manager's invincible flag, which Update clears when invincibility runs out.
	/// </summary>
	public void Knockback (){
		KnockbackCounter = KnocbackLength;
		invincibilityCounter = invincibilityLength;
		theLeveManager.invincible =true;
	}
	public void Knockback2 (){
		kick2 = true;
		KnockbackCounter2 = KnocbackLength2;
		invincibilityCounter = invincibilityLength;
		theLeveManager.invincible =true;
	}
	public void bossKick (){
		kick = true;
		invincibilityCounter = invincibilityLength;
		theLeveManager.invincible =true;
	}
	/// <summary>
	/// Gravity 1 lasts only until the next Update, which sets it back to 3 in running mode unless a
	/// hang flag is set.
	/// </summary>
	public void go() {
		canMove = true;
		myRigidbody.gravityScale = 1;
	}
	public void knockdown(){
		kick = false;
	}
	/// <summary>
	/// Stops any running knockback and its horizontal push while keeping vertical speed.
	/// </summary>
	public void end (){
		KnockbackForce = 0;
		KnockbackCounter = 0;
		myRigidbody.velocity = new Vector3 (0f, myRigidbody.velocity.y, 0f);
	}
	public void rope() {
	}
	/// <summary>
	/// Climbs off an edge by moving one unit forward and one up, based on an exact scale match: 0.9
	/// moves right and -0.9 moves left. Any other scale leaves the position unchanged.
	/// </summary>
	public void newPosition(){
		climbPos = GetComponent<Transform>().position;
		theEdge.EdgeActive = false;
		myRigidbody.gravityScale = 1;
		myAnim.Play ("idle2");
		canMove = true;
		hang = false;

		if (transform.localScale == new Vector3 (0.9f, 0.9f, 0.9f)) {
			GetComponent<Transform> ().position = new Vector3 (climbPos.x + 1, climbPos.y + 1f, 0f);
		}

		if (transform.localScale == new Vector3 (-0.9f, 0.9f, 0.9f)) {
			GetComponent<Transform> ().position = new Vector3 (climbPos.x - 1, climbPos.y + 1f, 0f);
		}
	}
	/// <summary>
	/// Falling into the kill plane disables the player, saves the score under "ScoreCount2" and
	/// hands over to the level end.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "KillPlane") {
			gameObject.SetActive (false);
			PlayerPrefs.SetFloat("ScoreCount2",theLeveManager.scoreCount);
			theLevelEnd.die = 2;
			theLevelEnd.lost ();
		}
		if (other.tag == "Coin") {
			// The local coinHud, a pooled object placed where the coin was, hides the field of the
			// same name.
			GameObject coinHud = coinpoolHud.GetPooledObject ();
			theLeveManager.AddCoin (coinValue);
			other.gameObject.SetActive (false);
			coinHud.transform.position = other.transform.position;
			coinHud.transform.rotation = other.transform.rotation;
			other.gameObject.SetActive (false);
			coinHud.SetActive (true);

		}if (other.tag == "hang1" && !hang) {
			hang = true;
			transform.localScale = new Vector3 (.9f, 0.9f, 0.9f);
			myRigidbody.velocity = new Vector3 (0, 0, 0f);
			myRigidbody.gravityScale = 0;
			myAnim.Play("side_hang2");

			climbPos = GetComponent<Transform>().position;
		}
		if (other.tag == "checkpoint") {
			respawnPosition = other.transform.position;
		}
		// This kind of checkpoint respawns the player 3 units above the trigger.
		if (other.tag == "checkpoint2") {
			respawnPosition = new Vector3 (other.transform.position.x,other.transform.position.y+3f,0f);
		}
		// Hanging parents the player to the hang object and snaps to it with zero gravity.
		// OnTriggerExit2D and OnCollisionExit2D undo the parenting.
		if (other.tag == "hang" && !Hang && !other.GetComponent<hang>().hit) {
			onPLatform = true;
			Hang = true;

			myRigidbody.velocity = new Vector3 (0, 0, 0f);
			myRigidbody.gravityScale = 0;
			onJump = false;
			transform.parent = other.transform;
			transform.position = other.transform.position;
		}
	}
	void OnTriggerExit2D(Collider2D other){
		if (other.tag == "hang") {
			transform.parent = null;
			onPLatform = false;
			Hang = false;
		}
	}
	/// <summary>
	/// Every collision sets rotation: "slope" tilts to 15 degrees, "slope2" to -15, and any other
	/// tag, including platforms and hangs, resets it to level.
	/// </summary>
	void OnCollisionEnter2D(Collision2D other){
		if (other.gameObject.tag == "MovingPlatform") {
			transform.parent = other.transform;
			onPLatform = true;
		}if (other.gameObject.tag == "hang" && !Hang) {
			onPLatform = true;
			Hang = true;

			myRigidbody.velocity = new Vector3 (0, 0, 0f);
			myRigidbody.gravityScale = 0;
			onJump = false;
			transform.parent = other.transform;
			transform.position = other.transform.position;
		}
		if (other.gameObject.tag == "slope") {
			transform.rotation = Quaternion.Euler (0, 0, 15f);
		} else if (other.gameObject.tag == "slope2") {
			transform.rotation = Quaternion.Euler (0, 0, -15f);
		}else
			transform.rotation = Quaternion.Euler (0, 0, 0f);
	}
	void OnCollisionExit2D(Collision2D other){
		if (other.gameObject.tag == "MovingPlatform") {
			transform.parent = null;
			onPLatform = false;
		}if (other.gameObject.tag == "hang") {
			transform.parent = null;
			onPLatform = false;
			Hang = false;
		}
	}
}
