/*
 * Runs a fireball-throwing boss through numeric states with a shrinking health bar. In state 0, a
 * target within 9 units starts a throw, and the trigger coroutine moves it to state 2 two seconds
 * later. State 2 chases, and closing within 3 units sets state 3 for a melee attack; attachEnd
 * restarts trigger afterwards. An externally set damagehurt costs health, and die marks a hurt
 * phase that trigger2 ends by returning to state 0. Once health is gone outside that phase,
 * LevelEndCo stores unlock values and calls the fight menu's win1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FireMonster : MonoBehaviour
{
    public Rigidbody2D myRigidbody;
    public float moveSpeed;
    public Transform target;
    private bool Attack;
    public bool Shoot;
    private Animator myAnim;
    public float KnockbackCounter;
    public float types;
    public GameObject HealthBar;
    /// <summary>
    /// healthCount2 is healthCount over maxhealth and serves as the bar's x scale, so 75 of 100
    /// gives 0.75.
    /// </summary>
    public float maxhealth = 100;
    public float healthCount = 100;
    public float healthCount2;
    public bool damagehurt;
    public int damagePoint;
    public bool throw1;
    public GameObject fireball;
    public GameObject fireposition;
    public bool die;
    public bool die2;
    public string levelToLoad;
    public string leveltoUnlock;
    public int openLevel;
    public float waitToMove;
    public float waitToLoad;
    public bool shooter;
    public float state;
    public fightmenu thefightmenu;
    // Use this for initialization
    void Start()
    {
        healthCount2 = healthCount / maxhealth;
        HealthBar.transform.localScale = new Vector3(healthCount2, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
        myRigidbody = GetComponent<Rigidbody2D>();
        myAnim = GetComponent<Animator>();
        Attack = false;
        Shoot = false;
        thefightmenu = FindObjectOfType<fightmenu>();
    }

    // Update is called once per frame
    void Update()
    {
        // In state 0 a target within 9 units on either side starts a throw. throw1 stays true
        // until the fireball spawns or chasing clears it, so trigger starts only once per throw.
        if (transform.position.x < target.position.x + 9f && transform.position.x > target.position.x && Shoot != true && die != true && state == 0 && throw1 != true)
        {
            transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            throw1 = true;
            StartCoroutine("trigger");
        }

        if (transform.position.x > target.position.x - 9f && transform.position.x < target.position.x && Shoot != true && die != true && state == 0 && throw1 != true)
        {
            transform.localScale = new Vector3(-1.5f, 1.5f, 1.5f);
            throw1 = true;
            StartCoroutine("trigger");
        }

        // State 2 chases between 3 and 9 units at moveSpeed and clears throw1. Closing within 3
        // units on the right switches to state 3.
        if (state == 2)
        {

            if (transform.position.x < target.position.x + 9f && transform.position.x > target.position.x + 3f && Shoot != true && die != true && die2 != true)
            {
                transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                myRigidbody.velocity = new Vector3(-moveSpeed, myRigidbody.velocity.y, 0f);
                Attack = false;
                throw1 = false;
            }

            if (transform.position.x > target.position.x - 9f && transform.position.x < target.position.x - 3f && Shoot != true && die != true && die2 != true)
            {
                transform.localScale = new Vector3(-1.5f, 1.5f, 1.5f);
                myRigidbody.velocity = new Vector3(moveSpeed, myRigidbody.velocity.y, 0f);
                Attack = false;
                throw1 = false;
            }

            if (transform.position.x < target.position.x + 3f && transform.position.x > target.position.x && Shoot != true && die != true && die2 != true)
            {
                transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                state = 3;
                Attack = true;
            }
        }
        // This left-side check sits outside the state 2 block, so it can switch to state 3 from
        // any state.
        if (transform.position.x > target.position.x - 3f && transform.position.x < target.position.x && Shoot != true && die != true && die2 != true)
        {
            transform.localScale = new Vector3(-1.5f, 1.5f, 1.5f);
            Attack = true;
            state = 3;
        }

        // Each hit is consumed in one frame. With 100 health and damagePoint 30, health goes 70,
        // 40, 10, then -20; die is reused as a hurt flag that trigger2 clears after 2 seconds.
        if (damagehurt && healthCount >= 1)
        {
            Debug.Log("attack");
            healthCount -= damagePoint;
            healthCount2 = healthCount / maxhealth;
            HealthBar.transform.localScale = new Vector3(healthCount2, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
            // KnockbackCounter only counts down during hit frames, pushing right at 6 while it is
            // positive.
            if (KnockbackCounter > 0)
            {
                KnockbackCounter -= Time.deltaTime;
                myRigidbody.velocity = new Vector3(6, 0f, 0f);
            }
            StartCoroutine("trigger2");
            damagehurt = false;
            die = true;

        }

        // Defeat is checked only while die is false, which is outside the hurt phase, and starts the
        // level end once.
        if (healthCount <= 0 && die != true && die2 != true)
        {
            StartCoroutine("LevelEndCo");
            die2 = true;
        }


        myAnim.SetFloat("Speed", Mathf.Abs(myRigidbody.velocity.x));
        myAnim.SetBool("AttackZone", Attack);
        myAnim.SetBool("Shoot", Shoot);
        myAnim.SetBool("throw", throw1);
        myAnim.SetBool("die", die);
        myAnim.SetBool("die2", die2);
    }
    public IEnumerator trigger()
    {
        yield return new WaitForSeconds(2);
        state = 2;
        die = false;
    }
    public IEnumerator trigger2()
    {
        yield return new WaitForSeconds(2);
        state = 0;
        die = false;
    }
    public void kill()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// State 1 matches no branch in Update; only a pending coroutine or the left-side close check
    /// moves it on.
    /// </summary>
    public void fireing()
    {
        Instantiate(fireball, fireposition.transform.position, fireposition.transform.rotation);
        throw1 = false;
        state = 1;
    }

    public void attachEnd()
    {
        Attack = false;
        StartCoroutine("trigger");
    }
    private void fall()
    {
    }

    /// <summary>
    /// The unlock key is written at once, OpenLevel after waitToMove seconds, and win1 is called
    /// after a further waitToLoad seconds.
    /// </summary>
    public IEnumerator LevelEndCo()
    {
        PlayerPrefs.SetInt(leveltoUnlock, 1);
        yield return new WaitForSeconds(waitToMove);
        PlayerPrefs.SetInt("OpenLevel", openLevel);
        yield return new WaitForSeconds(waitToLoad);
        thefightmenu.win1();
    }
}
