/*
 * Runs a two-sided melee enemy that walks toward target, turns to face it and attacks at close
 * range. It loses health through the Hit2 flag and adds score when removed by kill. Update sets
 * speed from state, moves only in states 0 and 2, checks the attack bands in every state, and then
 * handles hit flags. Shoot, Shoot2, Stun, Hit2 and defend each block movement and attacks;
 * HurtDone and defendDone clear two of them. The sound methods play only when the stored "music"
 * setting is 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Rhino : MonoBehaviour {

	public Rigidbody2D myRigidbody;
    /// <summary>
    /// Each Hit2 removes 1, so the default of 2 takes two hits before Shoot is forced on.
    /// </summary>
    public float health = 2;
    public float moveSpeed;
    
    public Transform target;
	public Transform explode;
	bool Attack;
	public bool Shoot, Shoot2, Hit, Hit2;

	Animator myAnim;
	public AudioSource die;
	LevelManager theLevelManager;
	bool Stun;
	public bool defend;
	public AudioSource AttackSound;

	public GameObject DeathExplosion, HurtExplosion;
	public GameObject scoreHud;
	public float state;

	public int scoreValue;
	/// <summary>
	/// Follows the sign of the x-scale; knockback uses it to push the rhino away from the side it
	/// faces.
	/// </summary>
	bool facingright;

	// Use this for initialization
	void Start () {

		myRigidbody = GetComponent<Rigidbody2D> ();
		myAnim = GetComponent<Animator> ();

		Attack = false;
		Shoot = false;
		theLevelManager = FindObjectOfType<LevelManager> ();
	}

	// Update is called once per frame
	void Update () {
       
        if (state == 0) {
			moveSpeed = 3f;
		}
		if (state == 2) {
			moveSpeed = 3.5f;
		}
		// Walking bands with target at x 0: from 5 to 10 the rhino walks left, and from -6 to -5
		// it walks right with its scale mirrored.
		if (state == 0 || state == 2) {
			if (transform.position.x < target.position.x + 10) {
                if (transform.position.x > target.position.x + 5 && !Shoot && !Shoot2 && !Stun && !Hit2 && !defend) {
                    transform.localScale = new Vector3(2f, 2f, 1f);
                    myRigidbody.velocity = new Vector3(-moveSpeed, myRigidbody.velocity.y, 0f);
                    facingright = false;
					Attack = false;
                }
			}

			if (transform.position.x > target.position.x - 6) {
                if (transform.position.x < target.position.x - 5  && !Shoot && !Shoot2 && !Stun && !Hit2 && !defend) {
                    transform.localScale = new Vector3(-2f, 2f, 1f);
                    myRigidbody.velocity = new Vector3(moveSpeed, myRigidbody.velocity.y, 0f);
                    facingright = true;
					Attack = false;
                }
			}
		}
        
		// Within 5 units on either side it only turns and sets Attack, without changing velocity.
		if (transform.position.x < target.position.x + 5) {
			if (transform.position.x > target.position.x && !Shoot && !Shoot2 && !Stun && !Hit2 && !defend) {
                transform.localScale = new Vector3(2f, 2f, 1f);
                facingright = false;
                Attack = true;
            }
		}

		if (transform.position.x > target.position.x - 5) {
			if (transform.position.x < target.position.x && !Shoot && !Shoot2 && !Stun && !Hit2 && !defend) {
                transform.localScale = new Vector3(-2f, 2f, 1f);
                facingright = true;
                Attack = true;
            }
		}
        
        // Hit turns on Shoot in states 0, 1 and 3, but not in state 2.
        if (Hit && state == 1) {
			Shoot = true;
		}
		if (Hit && state == 3) {
			Shoot = true;
		}
		if (Hit && state == 0) {
			Shoot = true;
		}
		// Knockback is a velocity of 2 opposite to the facing. Hit2 is consumed here, and Stun
		// stays on until HurtDone clears it.
		if (Hit2 && health > 0) {
			if (!facingright) {
				myRigidbody.velocity = new Vector3(2, 0, 0);
				
			}else{
				myRigidbody.velocity = new Vector3(-2, 0, 0);
				
			}
			health -= 1;
			Hit2 = false;
			Stun = true;
		}
		if (health <= 0) {
			Shoot = true;
		}
		if (health <=0 && state == 1) {
			Shoot = true;
		}
		myAnim.SetFloat ("Speed", Mathf.Abs (myRigidbody.velocity.x));
		myAnim.SetBool ("AttackZone", Attack);
		myAnim.SetBool ("Shoot", Shoot);
		myAnim.SetBool ("Shoot2", Shoot2);
		myAnim.SetBool ("Stun", Stun);
		myAnim.SetBool ("defend", defend);

	}
	/// <summary>
	/// Destroy takes effect at the end of the frame, so AddScore after it still runs.
	/// </summary>
	public void kill(){
		Destroy (gameObject);
		theLevelManager.AddScore (scoreValue);

	}
	public void HurtDone(){
		Stun = false;
	}
	public void defendDone(){
		defend = false;
	}
	void fall(){
		if (PlayerPrefs.GetInt ("music") == 0) {
			die.Play ();
		}
	}
	void Attacking(){
		if (PlayerPrefs.GetInt ("music") == 0) {
			AttackSound.Play ();
		}
}
	void fallStart(){
		if (PlayerPrefs.GetInt ("music") == 0) {
			die.Play ();
		}
		Instantiate (DeathExplosion, explode.position, explode.rotation);
		Instantiate (scoreHud, explode.position, explode.rotation);
	}
	void HurtStart(){
		Instantiate (HurtExplosion, explode.position, explode.rotation);
	}
    /// <summary>
    /// Any trigger tagged "death" removes the rhino without the score that kill adds.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "death")
        {
            Destroy(gameObject);
        }
    }
}
