/*
 * Controls a melee enemy with a health bar that chases a target and takes damage in a two-step
 * sequence. Update chases the target while it is within a set range. At close range it faces the
 * target and turns on the attack flag. Damage follows a fixed order: damagehurt first, which sets
 * hit, then damagehurt1, which clears it. The health bar is rescaled after each hit, and Shoot is
 * set once health runs out. The animator receives the flags each frame.
 */
using UnityEngine;

public class bull : MonoBehaviour
{
    public Rigidbody2D myRigidbody;
    public float moveSpeed;
    public Transform target;
    bool Attack;
    public bool Shoot;
    Animator myAnim;
    public AudioSource die;


    public float types;

    public GameObject HealthBar;
    public float maxhealth = 100f;
    public float healthCount = 100f;
    /// <summary>
    /// Remaining health as a fraction of maxhealth, used directly as the health bar's x scale:
    /// 100/100 gives 1.
    /// </summary>
    public float healthCount2;


    public bool damagehurt;
    public int damagePoint;

    public bool damagehurt1;
    public int damagePoint2;
    public bool sword;
    public bool hit;

    // Start is called before the first frame update
    void Start()
    {

        // Sizes the bar before the first hit, so a healthCount below maxhealth starts it
        // shortened.
        healthCount2 = healthCount / maxhealth;
        HealthBar.transform.localScale = new Vector3(healthCount2, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
        myRigidbody = GetComponent<Rigidbody2D>();
        myAnim = GetComponent<Animator>();
        Attack = false;
        Shoot = false;
    }

    // Update is called once per frame
    void Update()
    {
        //  kalo ada di depan
        if (Shoot)
        {

        }
        // Walks left when 2.5 < dx < 8 and right when -6 < dx < -2.5, where dx is enemy x minus
        // target x. Walking stops while hit is true.
        if (this.transform.position.x < target.position.x + 8)
        {
            if (this.transform.position.x > target.position.x + 2.5 && !hit)
            {
                transform.localScale = new Vector3(1f, 1f, 1f);
                myRigidbody.velocity = new Vector3(-moveSpeed, myRigidbody.velocity.y, 0);
                Attack = false;
            }

        }

        //  kalo ada di belakang
        if (this.transform.position.x > target.position.x - 6)
        {
            if (this.transform.position.x < target.position.x - 2.5 && !hit)
            {
                transform.localScale = new Vector3(-1f, 1f, 1f);
                myRigidbody.velocity = new Vector3(+moveSpeed, myRigidbody.velocity.y, 0);
                Attack = false;
            }
        }
        //  attack
        if (this.transform.position.x < target.position.x + 2.5)
        {
            // Unlike the Croco enemy, nothing here zeroes velocity. The left-side check below also
            // ignores Shoot.
            if (this.transform.position.x > target.position.x && !Shoot)
            {
                transform.localScale = new Vector3(1f, 1f, 1f);
                Attack = true;
            }
        }
        if (this.transform.position.x > target.position.x - 2.5)
        {
            if (this.transform.position.x < target.position.x)
            {
                transform.localScale = new Vector3(-1f, 1f, 1f);
                Attack = true;
            }
        }

        // Step one of the damage sequence: it applies only while hit is false. With healthCount
        // 100, damagePoint 10 and maxhealth 100, health drops to 90 and the bar to 0.9.
        if (damagehurt && healthCount >= 1 && !hit)
        {
            Debug.Log("attack");
            healthCount = healthCount - damagePoint;
            healthCount2 = healthCount / maxhealth;
            HealthBar.transform.localScale = new Vector3(healthCount2, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
            hit = true;
            damagehurt = false;
        }
        // Step two: it applies only after step one has set hit. With damagePoint2 20 the health
        // goes from 90 to 70 and the bar to 0.7. Clearing hit re-arms step one and restarts
        // walking.
        if (damagehurt1 && healthCount >= 1 && hit)
        {
            damagehurt1 = false;
            hit = false;
            Debug.Log("attack2");
            healthCount = healthCount - damagePoint2;
            healthCount2 = healthCount / maxhealth;
            HealthBar.transform.localScale = new Vector3(healthCount2, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
            sword = true;

        }

        // Both damage steps require healthCount >= 1, so once this triggers no further damage is
        // applied.
        if (healthCount <= 0)
        {
            Shoot = true;
        }

        myAnim.SetFloat("Speed", Mathf.Abs(myRigidbody.velocity.x));
        myAnim.SetBool("AttackZone", Attack);
        myAnim.SetBool("Shoot", Shoot);
        myAnim.SetBool("hit", hit);
        myAnim.SetBool("sword", sword);

    }
    public void kill()
    {
        Destroy(gameObject);
    }
    void fall()
    {

        // Plays the death sound and clears sword, so the animator's sword flag only stays on until
        // this runs.
        die.Play();
        sword = false;

    }
}
