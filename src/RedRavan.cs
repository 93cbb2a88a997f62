/*
 * Drives a boss enemy that approaches its target only from the right, takes damage through a flag
 * set from outside, and ends the fight when its health runs out. Each Update does four things in
 * order: it picks walking, a mid-range attack or a close attack from the x-distance to target
 * while state is 0, applies any pending hit to the health bar, starts the win sequence once, and
 * copies its flags into the Animator. The close attack sets state to 1, and the trigger coroutines
 * set it back to 0, which pauses the distance logic in between. The remaining public methods clear
 * flags, spawn objects or play sounds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RedRavan : MonoBehaviour {
    public Rigidbody2D myRigidbody;
    public float moveSpeed;

    public Transform target;
    bool Attack;
    public bool Shoot;

    Animator myAnim;
    public AudioSource die;
    public GameObject HealthBar;
    public float healthCount2;
    /// <summary>
    /// healthCount divided by maxhealth gives the bar's x-scale, so maxhealth must be non-zero;
    /// with the defaults the bar starts at scale 1.
    /// </summary>
    public float maxhealth = 100f;
    public float healthCount = 100f;
    /// <summary>
    /// Only counted down while a hit is being applied, by one frame's deltaTime per hit, so it
    /// limits how many hits push the boss back rather than timing the push.
    /// </summary>
    public float KnockbackCounter;
    public bool damagehurt;
    public bool dead1;
    /// <summary>
    /// Subtracted from healthCount once per damagehurt flag; for example, 100 health and 20 points
    /// leaves 80 and a bar scale of 0.8.
    /// </summary>
    public int damagePoint;
    bool Attack2;
    public bool hurt;
    public GameObject teer;
    public Transform teerposition1;
    public Transform teerposition2;
    public Transform teerposition3;
    public Transform teerposition4;
    public Transform teerposition5;
    public Transform teerposition6;
    public Transform teerposition7;
    public Transform teerposition8;
    public Transform teerposition9;
    public Transform teerposition10;
    public GameObject blood;
    public Transform bloodposition;
    public AudioSource scream;
    public AudioSource hitsound;

    public string levelToLoad;
    public float waitToMove;
    public float waitToLoad;
    public float state;

    public fightmenu thefightmenu;

    // Use this for initialization
    void Start() {
        healthCount2 = healthCount / maxhealth;
        HealthBar.transform.localScale = new Vector3(healthCount2, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);

        myRigidbody = GetComponent<Rigidbody2D>();
        myAnim = GetComponent<Animator>();

        Attack = false;
        Shoot = false;

        thefightmenu = FindObjectOfType<fightmenu>();
    }

    // Update is called once per frame
    void Update() {
        // Distance bands relative to target, with target at x 0: from 6 to 10 the boss walks left
        // at moveSpeed, from 3 to 6 it starts Attack, and from 0 to 3 it starts Attack2. Nothing
        // here reacts when the boss is left of target.
        if (state == 0) {
            if (transform.position.x < target.position.x + 10) {
                if (transform.position.x > target.position.x + 6 && !dead1 && !hurt && !Attack) {
                    Shoot = false;
                    transform.localScale = new Vector3(1.3f, 1.3f, 1f);
                    myRigidbody.velocity = new Vector3(-moveSpeed, myRigidbody.velocity.y, 0f);
                }
            }
            if (transform.position.x < target.position.x + 6) {
                if (transform.position.x > target.position.x + 3 && !Shoot && !Attack) {
                    transform.localScale = new Vector3(1.3f, 1.3f, 1f);
                    Attack = true;
                    Attack2 = false;
                }
            }
        }
        // Entering the close band latches state to 1, so none of these checks run again until
        // trigger resets it two seconds later.
        if (state == 0) {
            if (transform.position.x < target.position.x + 3) {
                if (transform.position.x > target.position.x && !Shoot && !Attack2) {
                    transform.localScale = new Vector3(1.3f, 1.3f, 1f);
                    Attack2 = true;
                    Attack = false;
                    state = 1;
                    StartCoroutine("trigger");
                }
            }
        }

        // The >= 1 guard means a remaining health below 1, such as 0.5, takes no more damage.
        // damagehurt is cleared inside, so each setting of the flag costs exactly one hit.
        if (damagehurt && healthCount >= 1) {
            Debug.Log("attack");
            healthCount = healthCount - damagePoint;
            healthCount2 = healthCount / maxhealth;
            HealthBar.transform.localScale = new Vector3(healthCount2, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);

            hurt = true;
            // The push is a fixed velocity of 6 to the right, applied only while KnockbackCounter
            // is still positive.
            if (KnockbackCounter > 0) {
                KnockbackCounter -= Time.deltaTime;
                myRigidbody.velocity = new Vector3(6, 0, 0);
            }

            damagehurt = false;
            // trigger2 clears hurt and Attack2 and returns state to 0 after one second, so a hit
            // also ends a pending close attack.
            StartCoroutine("trigger2");
        }

        // dead1 latches, so the health bar is zeroed and LevelEndCo is started only once; it also
        // stops the walking branch.
        if (healthCount <= 0 && !dead1) {
            dead1 = true;
            healthCount2 = 0;
            HealthBar.transform.localScale = new Vector3(healthCount2, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
            StartCoroutine("LevelEndCo");
        }

        // Parameter names must match those in the Animator controller. Speed uses the absolute
        // horizontal velocity, so either direction reads as moving.
        myAnim.SetFloat("Speed", Mathf.Abs(myRigidbody.velocity.x));
        myAnim.SetBool("AttackZone", Attack);
        myAnim.SetBool("AttackZone2", Attack2);
        myAnim.SetBool("Shoot", Shoot);
        myAnim.SetBool("Dead", dead1);
        myAnim.SetBool("Hurt", hurt);

    }
    /// <summary>
    /// Spawns one teer at each of the ten spawn points with that point's rotation, so all ten
    /// Transforms must be assigned.
    /// </summary>
    public void fire() {
        Instantiate(teer, teerposition1.transform.position, teerposition1.transform.rotation);
        Instantiate(teer, teerposition2.transform.position, teerposition2.transform.rotation);
        Instantiate(teer, teerposition3.transform.position, teerposition3.transform.rotation);
        Instantiate(teer, teerposition4.transform.position, teerposition4.transform.rotation);
        Instantiate(teer, teerposition5.transform.position, teerposition5.transform.rotation);
        Instantiate(teer, teerposition6.transform.position, teerposition6.transform.rotation);
        Instantiate(teer, teerposition7.transform.position, teerposition7.transform.rotation);
        Instantiate(teer, teerposition8.transform.position, teerposition8.transform.rotation);
        Instantiate(teer, teerposition9.transform.position, teerposition9.transform.rotation);
        Instantiate(teer, teerposition10.transform.position, teerposition10.transform.rotation);
    }
    public void hut() {
        Instantiate(blood, bloodposition.transform.position, bloodposition.transform.rotation);
        scream.Play();
    }
    public IEnumerator trigger() {
        yield return new WaitForSeconds(2);
        state = 0;
    }
    public IEnumerator trigger2() {
        yield return new WaitForSeconds(1);
        hurt = false;
        state = 0;
        Attack2 = false;
    }

    public void ravanhit() {
        hitsound.Play();
    }

    public void attack() {
        Attack = false;
    }
    public void attack2() {
        Attack2 = false;
    }
    public void fireEnds() {
        hurt = false;
    }

    /// <summary>
    /// Waits waitToMove and then waitToLoad seconds, the sum of both, before calling win1 on the
    /// fightmenu found in Start.
    /// </summary>
    public IEnumerator LevelEndCo() {
        yield return new WaitForSeconds(waitToMove);
        yield return new WaitForSeconds(waitToLoad);
        thefightmenu.win1();

    }

}
