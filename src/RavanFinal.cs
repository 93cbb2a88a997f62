/*
 * Runs a boss that picks its behaviour each frame from its horizontal distance to target: it
 * shoots at 6 to 14 units, walks toward the target at 3 to 6, and melees within 3, flipping to
 * face the target. Damage arrives through the damagehurt flag, set outside this class, and shrinks
 * a health bar. At zero health the boss stops its AI, and one second later wait becomes true. The
 * next damagehurt after that plays the death sound and runs LevelEndCo, which saves unlock data
 * and loads the next scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RavanFinal : MonoBehaviour {
	public Rigidbody2D myRigidbody;
	public float moveSpeed;
	public Transform target;
	private bool Attack;
	public bool Shoot;
	public bool Shoot2;
	private Animator myAnim;
	public AudioSource die;
	public float types;
	public GameObject HealthBar;
	public float healthCount2;
	public bool damagehurt;
	public float maxhealth =100f;
	public float healthCount = 100f;
	public bool dead1;
	public int damagePoint;
	public GameObject fireball;
	public GameObject fireposition;
	public AudioSource Shootsound;
	public bool wait;
	public string levelToLoad;
	public string leveltoUnlock;
	public int openLevel;
	public float waitToMove;
	public float waitToLoad;
	public Vector3 respawnPosition;

	// Use this for initialization
	void Start () {
		myRigidbody = GetComponent<Rigidbody2D> ();
		myAnim = GetComponent<Animator> ();
		Attack = false;
		Shoot = false;
		respawnPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Shoot2 is set at death, which freezes the distance checks. With the target at x = 0, a
		// boss at x = 10 shoots facing right, one at x = 4 walks left at moveSpeed, and one at x =
		// 2 melees only if Shoot is false.
		if (!Shoot2) {
			if (transform.position.x < (target.position.x + 14)) {
				if (transform.position.x > (target.position.x + 6)) {
					transform.localScale = new Vector3(1.2f,1.2f,1f);
					Shoot = true;
					Attack = false;
				}
			}
			if (transform.position.x > (target.position.x - 14)) {
				if (transform.position.x < (target.position.x - 6)) {
					transform.localScale = new Vector3(-1.2f,1.2f,1f);
					Shoot = true;
					Attack = false;
				}
			}
			if (transform.position.x < (target.position.x + 6)) {
				if (transform.position.x > (target.position.x + 3) && !dead1) {
					Shoot = false;
					transform.localScale = new Vector3(1.2f,1.2f,1f);
					myRigidbody.velocity = new Vector3 (-moveSpeed, myRigidbody.velocity.y, 0f);
					Attack = false;
				}
			}
			if (transform.position.x > (target.position.x - 6)) {
				if (transform.position.x < (target.position.x - 3)) {
					Shoot = false;
					transform.localScale = new Vector3(-1.2f,1.2f,1f);
					myRigidbody.velocity = new Vector3 (moveSpeed, myRigidbody.velocity.y, 0f);
					Attack = false;
				}
			}
			if (transform.position.x < (target.position.x + 3)) {
				if (transform.position.x > (target.position.x ) && !Shoot) {
					transform.localScale = new Vector3(1.2f,1.2f,1f);
					Attack = true;
				}
			}
			if (transform.position.x > (target.position.x - 3)) {
				if (transform.position.x < (target.position.x)) {
					transform.localScale = new Vector3(-1.2f,1.2f,1f);
					Attack = true;
				}
			}
		}
		// Each hit subtracts damagePoint and scales the bar by the fraction left. With a max of
		// 100 and a damagePoint of 10, one hit leaves 90 and a bar scale of 0.9.
		if (damagehurt && healthCount >= 1) {
			Debug.Log ("attack");
			healthCount -= damagePoint;
			healthCount2 = healthCount / maxhealth;
			HealthBar.transform.localScale = new Vector3 (healthCount2, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
			damagehurt = false;
		}if (damagehurt && wait) {
			wait = false;
			if (PlayerPrefs.GetInt ("music") == 0)
				die.Play ();
			StartCoroutine ("LevelEndCo");

		}if (healthCount <= 0 && !dead1) {
			dead1 = true;
			Shoot = true;
			Shoot2 = true;
			healthCount = 0;
			StartCoroutine ("wait1");
		}
		myAnim.SetFloat ("Speed", Mathf.Abs (myRigidbody.velocity.x));
		myAnim.SetBool ("AttackZone", Attack);
		myAnim.SetBool ("Shoot", Shoot);
		myAnim.SetBool ("dead", dead1);
		myAnim.SetBool ("Shoot2", Shoot2);
	}
	/// <summary>
	/// Delays for one second after death before the level end may start.
	/// </summary>
	public IEnumerator wait1(){
		yield return new WaitForSeconds (1f);
		wait = true;
	}
	/// <summary>
	/// Sounds play only when the "music" preference is 0.
	/// </summary>
	public void teer() {
		if (PlayerPrefs.GetInt("music") == 0)
		Shootsound.Play();
		Instantiate (fireball, fireposition.transform.position, fireposition.transform.rotation);
	}
	public void kill() {
		Destroy (gameObject);
	}
	void fall() {
		if (PlayerPrefs.GetInt("music") == 0)
		die.Play ();
	}
	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "KillPlane") {
			transform.position = respawnPosition;
		}
	}
	/// <summary>
	/// Marks the unlock key with 1 and waits waitToMove seconds. It then stores openLevel under
	/// "OpenLevel", waits waitToLoad seconds and loads levelToLoad.
	/// </summary>
	public IEnumerator LevelEndCo() {
		PlayerPrefs.SetInt (leveltoUnlock, 1);
		yield return new WaitForSeconds (waitToMove);
		PlayerPrefs.SetInt ("OpenLevel", openLevel);
		yield return new WaitForSeconds (waitToLoad);
		SceneManager.LoadScene (levelToLoad);

	}
}
