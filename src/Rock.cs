/*
 * Controls a boss that walks toward target from either side, attacks up close, takes damage
 * through a flag set from outside and ends the fight on death. In state 0 it walks within 8 units;
 * within 2.5 units it sets Attack and moves to state 2, which halts all distance logic. attackend
 * starts trigger, which after 2 seconds enters state 3 for a second close attack within 1.5 units,
 * and after 2 more seconds returns to state 0. The hurt flag is shared with hutend and the
 * Animator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Rock : MonoBehaviour {
	
	public Rigidbody2D myRigidbody;
	public float moveSpeed;

	public Transform target;
	bool Attack;
	bool Attack2;
	public bool Shoot;

	Animator myAnim;
	public AudioSource die;
	public float KnockbackCounter;
	public float types;
	public GameObject HealthBar;
	public float healthCount2;
	public float maxhealth = 100f;
	public float healthCount = 100f;
	public bool damagehurt;
	public int damagePoint;
	public int openLevel;
	/// <summary>
	/// fal and ends both switch on at zero health. fal feeds the Animator each frame, while ends
	/// makes LevelEndCo start only once.
	/// </summary>
	public bool fal;
	public bool ends;

	public string levelToLoad;
	public string leveltoUnlock;
	public float waitToMove;
	public float waitToLoad;
	public float state;
	public bool hurt;

	public fightmenu thefightmenu;

	// Use this for initialization
	void Start () {
		healthCount2 = healthCount / maxhealth;
		HealthBar.transform.localScale = new Vector3 (healthCount2, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);

		myRigidbody = GetComponent<Rigidbody2D> ();
		myAnim = GetComponent<Animator> ();

		Attack = false;
		Shoot = false;

		thefightmenu = FindObjectOfType<fightmenu> ();
	}

	// Update is called once per frame
	void Update () {
		// With target at x 0: beyond 2.5 and within 8 units on either side the boss walks toward
		// target; within 2.5 units it attacks and switches to state 2.
		if (state == 0) {
			if (transform.position.x < target.position.x + 8) {
				if (transform.position.x > target.position.x + 2.5 && !Shoot && !hurt) {
					transform.localScale = new Vector3 (1.7f, 1.7f, 1.7f);
					myRigidbody.velocity = new Vector3 (-moveSpeed, myRigidbody.velocity.y, 0f);
					Attack = false;
				}
			}

			if (transform.position.x > target.position.x - 8) {
				if (transform.position.x < target.position.x - 2.5 && !Shoot && !hurt  ) {
					transform.localScale = new Vector3 (-1.7f, 1.7f, 1.7f);
					myRigidbody.velocity = new Vector3 (moveSpeed, myRigidbody.velocity.y, 0f);
					Attack = false;
				}
			}

			if (transform.position.x < target.position.x + 2.5) {
				if (transform.position.x > target.position.x && !Shoot && !hurt) {
					transform.localScale = new Vector3 (1.7f, 1.7f, 1.7f);
					Attack = true;
					state = 2;
				}
			}

			if (transform.position.x > target.position.x - 2.5) {
				if (transform.position.x < target.position.x && !Shoot && !hurt) {
					transform.localScale = new Vector3 (-1.7f, 1.7f, 1.7f);
					Attack = true;
					state = 2;
				}
			}
		}
		// Only trigger sets state 3. A close attack here also returns to state 2, but trigger
		// still resets state to 0 on its own schedule.
		if (state == 3) {
			if (transform.position.x < target.position.x + 1.5) {
				if (transform.position.x > target.position.x && !Shoot && !hurt) {
					transform.localScale = new Vector3 (1.7f, 1.7f, 1.7f);
					Attack2 = true;
					state = 2;
				}
			}

			if (transform.position.x > target.position.x - 1.5) {
				if (transform.position.x < target.position.x && !hurt) {
					transform.localScale = new Vector3 (-1.7f, 1.7f, 1.7f);
					Attack2 = true;
					state = 2;
				}
			}
		}

		// Below 1 health no further damage is taken, and each damagehurt flag costs damagePoint
		// once. hurt stays on until hutend clears it, and while it is on, walking and attacking
		// are blocked.
		if (damagehurt && healthCount >= 1) {
			hurt = true;
			Debug.Log ("attack");
			healthCount = healthCount - damagePoint;
			healthCount2 = healthCount / maxhealth;
			HealthBar.transform.localScale = new Vector3 (healthCount2, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);

			if (KnockbackCounter > 0) {
				KnockbackCounter -= Time.deltaTime;
				myRigidbody.velocity = new Vector3 (6, 0, 0);
			}

			damagehurt = false;
		}

		// Runs every frame once health is zero or less, keeping Shoot set so movement and attacks
		// stay off.
		if (healthCount <= 0) {
			Shoot = true;
            fal = true;
			healthCount2 = 0;
			HealthBar.transform.localScale = new Vector3 (healthCount2, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
		}
      
		if (healthCount <= 0 && !ends) {
			ends = true;
			StartCoroutine ("LevelEndCo");
		}
            myAnim.SetBool ("fall", fal);
            myAnim.SetFloat ("Speed", Mathf.Abs (myRigidbody.velocity.x));
		myAnim.SetBool ("AttackZone", Attack);
		myAnim.SetBool ("AttackZone2", Attack2);
		myAnim.SetBool ("Shoot", Shoot);
		myAnim.SetBool ("hurt", hurt);
	}
	public void attackend(){
		Attack = false;
		StartCoroutine ("trigger");
	}
	public void hutend () {
		hurt = false;
	}
	/// <summary>
	/// Timeline after attackend: 2 seconds later state 3 with Attack2 on, and another 2 seconds
	/// later state 0 with Attack2 off.
	/// </summary>
	public IEnumerator trigger(){
		yield return new WaitForSeconds (2);
		state = 3;
		Attack2 = true;
		yield return new WaitForSeconds (2);
		state = 0;
		Attack2 = false;
	}
	public void kill() {
		Destroy (gameObject);
	}
	void fall(){
		die.Play ();
	}

    /// <summary>
    /// Waits waitToMove plus waitToLoad seconds before calling win1.
    /// </summary>
    public IEnumerator LevelEndCo() {
        yield return new WaitForSeconds(waitToMove);
         yield return new WaitForSeconds(waitToLoad);
        thefightmenu.win1();

    }
}
