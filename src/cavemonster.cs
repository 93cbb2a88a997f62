/*
 * Runs a fighting enemy as a state machine driven by its x distance to target. State 0 starts a
 * throw, state 2 walks toward the target, and state 3 melee-attacks; coroutines move it between
 * states after two seconds. Hits arrive through the public damagehurt flag and shrink HealthBar
 * along x. At zero health it saves an unlock and reports a win to fightmenu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cavemonster : MonoBehaviour
{
    public Rigidbody2D myRigidbody; //ประกาศ
    public float moveSpeed;
    public Transform target;
    private bool Attack; //ตัวแปร
    public bool Shoot;
    private Animator myAnim;
    //health
    public float maxhealth = 100f, healthCount = 100f, KnockbackCounter;
    public float types;
    public GameObject HealthBar;
    public float healthCount2;
    public bool damagehurt;
    public int damagePoint;
    public bool throw1;
    public GameObject fireball;
    public GameObject fireposition;
    public bool die, die2;
    public string levelToLoad;
    public string leveltoUnlock;
    public int openLevel;
    public float waitToMove, waitToLoad;
    public bool shooter;
    public float state;
    public fightmenu thefightmenu;

    void Start()
    {
        healthCount2 = healthCount / maxhealth;
        HealthBar.transform.localScale = new Vector3(healthCount2, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);

        myRigidbody = GetComponent<Rigidbody2D>(); //เริ่ม
        myAnim = GetComponent<Animator>();
        Attack = false;
        Shoot = false;
        thefightmenu = FindObjectOfType<fightmenu>();

    }
    void Update()
    {
        if (Shoot)
        {

        }
        //far

        if (transform.position.x < target.position.x + 9)
        {
            // This and the mirror check below cover a target within 9 units on either side. In
            // state 0 and not busy, the monster takes scale 1, raises throw1 and starts trigger,
            // which moves it to state 2 two seconds later.
            if (transform.position.x > target.position.x)
            {
                if (Shoot == false && die == false)
                {
                    if (state == 0 && throw1 == false)
                    {
                        transform.localScale = new Vector3(1f, 1, 1);
                        throw1 = true;
                        StartCoroutine("trigger"); // ready to throw
                    }

                }


            }
        }

        if (transform.position.x > target.position.x - 9)
        {
            if (transform.position.x < target.position.x)
            {
                if (Shoot == false && die == false)
                {
                    if (state == 0 && throw1 == false)
                    {
                        transform.localScale = new Vector3(1f, 1, 1);
                        throw1 = true;
                        StartCoroutine("trigger"); // ready to throw                   

                    }

                }


            }
        }

        //close
        if (state == 2)
        {
            // In state 2, a target 5 to 9 units to the left makes it walk left, and one 4 to 9
            // units to the right makes it walk right. Clearing throw1 allows a later throw.
            if (transform.position.x < target.position.x + 9)
            {
                if (transform.position.x > target.position.x + 5)
                {
                    if (Shoot == false && die == false && die2 == false)
                    {
                        transform.localScale = new Vector3(1f, 1, 1);
                        myRigidbody.velocity = new Vector3(-moveSpeed, myRigidbody.velocity.y, 0); //ระบุ ว่าระหว่างทางให้เคลือนที่ไปทางไหน และระบุความเร็ว
                        Attack = false;
                        throw1 = false;
                    }


                }
            }

            if (transform.position.x > target.position.x - 9)
            {
                if (transform.position.x < target.position.x - 4)
                {
                    if (Shoot == false && die == false && die2 == false)
                    {
                        transform.localScale = new Vector3(-1f, 1, 1);
                        myRigidbody.velocity = new Vector3(moveSpeed, myRigidbody.velocity.y, 0); //ระบุ ว่าระหว่างทางให้เคลือนที่ไปทางไหน และระบุความเร็ว
                        Attack = false;
                        throw1 = false;
                    }


                }
            }

            // With the target less than 5 units to its left, it faces scale 1, enters state 3 and
            // raises Attack; velocity is not changed here.
            if (transform.position.x < target.position.x + 5)
            {
                if (transform.position.x > target.position.x)
                {
                    if (Shoot == false && die == false && die2 == false)
                    {
                        transform.localScale = new Vector3(1f, 1, 1);
                        state = 3;
                        Attack = true;
                    }
                }

            }
        }

        // This check for a target less than 4 units to the right sits outside the state 2 block,
        // so it can start an attack from any state.
        if (transform.position.x > target.position.x - 4)
        {
            if (transform.position.x < target.position.x)
            {
                if (Shoot == false && die == false && die2 == false)
                {
                    transform.localScale = new Vector3(-1f, 1, 1);
                    Attack = true;
                    state = 3;
                }
            }


        }
        // //////////////////////////////////healthbar
        if (damagehurt == true && healthCount >= 1)
        {
            Debug.Log("attack");
            healthCount -= damagePoint;
            healthCount2 = healthCount / maxhealth;
            HealthBar.transform.localScale = new Vector3(healthCount2, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
            // Knockback runs only on the frame a hit lands: x velocity becomes 6 and one frame's
            // time comes off KnockbackCounter.
            if (KnockbackCounter > 0) // know back
            {
                KnockbackCounter -= Time.deltaTime;
                myRigidbody.velocity = new Vector3(6f, 0f, 0);
            }
            StartCoroutine("trigger2");
            damagehurt = false;
            // die acts as a hurt flag here and blocks movement and throwing until trigger2 clears
            // it. For example, 100 health minus a damagePoint of 30 leaves the bar 0.7 wide.
            die = true;
        }

        // Because a hit sets die, the killing hit only reaches this block once trigger2 clears die
        // two seconds later; die2 then keeps it to one level end.
        if (healthCount <= 0 && die == false && die2 == false)
        {
            healthCount2 = 0;
            HealthBar.transform.localScale = new Vector3(healthCount2, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
            StartCoroutine("LevelEndCo");
            die2 = true;
        }
        //////////////////////////////////////////////////// animation
        myAnim.SetFloat("Speed", Mathf.Abs(myRigidbody.velocity.x)); // เอาไว้เช็ค ว่าตัวเราเคลือนที่ไหม วิ่ง เดิน ยืนนิ่ง ตัวแปรชื่อว่า Speed โดย settfloat ขึ้นมา และกำหนดให้มันคือ ความเร็วเดินหน้า(mathf.abs ให้มันมากกว่า 0)
        myAnim.SetBool("AttackZone", Attack);
        myAnim.SetBool("Shoot", Shoot);
        myAnim.SetBool("throw", throw1);
        myAnim.SetBool("die", die);
        myAnim.SetBool("die2", die2);
    }

    /// <summary>
    /// Ends the throw wind-up by moving to state 2 so the approach can begin.
    /// </summary>
    public IEnumerator trigger()
    {
        yield return new WaitForSeconds(2);
        state = 2;
        die = false;
    }
    /// <summary>
    /// Shared recovery after a hit or an attack: it returns to state 0 with throw1 cleared, so a
    /// new throw can start.
    /// </summary>
    public IEnumerator trigger2()
    {
        yield return new WaitForSeconds(2);
        state = 0;
        die = false;
        throw1 = false;
    }

    public void kill()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Spawns a fireball and sets state 1, which the throw and approach checks skip until trigger
    /// sets state 2.
    /// </summary>
    public void fireing()
    {
        Instantiate(fireball, fireposition.transform.position, fireposition.transform.rotation);
        throw1 = false;
        state = 1;
    }

    /// <summary>
    /// Ends a melee attack; trigger2 brings back state 0 after two seconds.
    /// </summary>
    public void attachEnd()
    {
        Attack = false;
        StartCoroutine("trigger2");
    }

    private void fall()
    {
    }

    /// <summary>
    /// Saves the unlock at once, then waits waitToMove plus waitToLoad seconds before counting a
    /// win; for example, 1 and 2 give three seconds.
    /// </summary>
    public IEnumerator LevelEndCo()
    {
        PlayerPrefs.SetInt(leveltoUnlock, 1);
        yield return new WaitForSeconds(waitToMove);
        yield return new WaitForSeconds(waitToLoad);
        thefightmenu.win1();
    }

}
