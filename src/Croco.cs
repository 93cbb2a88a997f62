/*
 * Runs a ground enemy that walks toward a target, stops and attacks at close range, reacts to hits
 * and dies. Update turns the distance from the target into velocity and facing, and state sets the
 * walking speed and whether the enemy walks at all. Update then passes the resulting flags to the
 * animator. Hit2 drives damage and stun, and health reaching zero or Hit sets Shoot, which blocks
 * the walking and attack branches. The sound, effect, score and removal methods are not called
 * from inside this class.
 */
using UnityEngine;


public class Croco : MonoBehaviour
{
    public Rigidbody2D myRigidbody;
    public float moveSpeed;
    public Transform target;
    public Transform explode;
    bool Attack;
    public bool Shoot;
    public bool Shoot2;
    public bool Hit;
    public bool Hit2;

    Animator myAnim;
    public AudioSource die;
    public AudioSource AttackSound;

    public GameObject DeathSplosion;

    LevelManager theLevelManager;

    public float health = 2;
    bool Stun;

    public GameObject DeathExplosion;
    public GameObject HurtExplosion;
    public GameObject scoreHud;
    /// <summary>
    /// Only 0, 2 and 3 are tested. 0 and 2 walk at fixed speeds, 3 never walks, and any other value
    /// only uses the attack checks below.
    /// </summary>
    public float state;
    public int scoreValue;
    bool facingright;
    void Start()
    {
        myRigidbody = GetComponent<Rigidbody2D>();
        myAnim = GetComponent<Animator>();
        Attack = false;
        Shoot = false;

        theLevelManager = FindObjectOfType<LevelManager>();

    }
    void OnBecameInvisible()
    {
        Attack = false;
    }
    // Update is called once per frame
    void Update()
    {
        // Overrides the inspector value every frame, so moveSpeed only matters for states other
        // than 0 and 2.
        if (state == 0)
        {
            moveSpeed = 4;
        }
        if (state == 2)
        {
            moveSpeed = 3.5f;
        }

        //  kalo ada di depan
        if (Shoot)
        {

        }
        // Walks only while 3 < dx < 10 (enemy right of target) or -6 < dx < -3, where dx is enemy
        // x minus target x. The vertical velocity is kept so gravity still applies. A positive x
        // scale here means facing left.
        if (state == 0 || state == 2)
        {
            if (this.transform.position.x < target.position.x + 10)
            {

                if (this.transform.position.x > target.position.x + 3 && !Shoot && !Shoot2 && !Stun && !Hit2)
                {
                    transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
                    myRigidbody.velocity = new Vector3(-moveSpeed, myRigidbody.velocity.y, 0);
                    facingright = false;
                    Attack = false;
                }
            }

            //  kalo ada di belakang
            if (this.transform.position.x > target.position.x - 6)
            {
                if (this.transform.position.x < target.position.x - 3 && !Shoot && !Shoot2 && !Stun && !Hit2)
                {
                    transform.localScale = new Vector3(-1.6f, 1.6f, 1.6f);
                    myRigidbody.velocity = new Vector3(+moveSpeed, myRigidbody.velocity.y, 0);
                    facingright = true;
                    Attack = false;
                }
            }
        }

        //attack
        if (this.transform.position.x < target.position.x + 3)
        {
            // For 0 < dx < 3, or -3 < dx < 0 below, horizontal velocity stops and Attack turns on
            // in every state. Both are skipped once Shoot is set or the player is dead.
            if (this.transform.position.x > target.position.x && !Shoot && !theLevelManager.thePlayer.die)
            {
                transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
                myRigidbody.velocity = new Vector3(0, myRigidbody.velocity.y, 0);
                facingright = false;
                Attack = true;
            }

        }

        //  attack
        if (this.transform.position.x > target.position.x - 3)
        {
            if (this.transform.position.x < target.position.x && !Shoot && !theLevelManager.thePlayer.die)
            {
                transform.localScale = new Vector3(-1.6f, 1.6f, 1.6f);
                myRigidbody.velocity = new Vector3(0, myRigidbody.velocity.y, 0);
                facingright = true;
                Attack = true;
            }
        }
        // In state 3 the enemy stays in place. Attack is only switched off when the target moves
        // out of melee reach but is still within the same ranges that make the other states walk.
        if (state == 3)
        {
            if (this.transform.position.x < target.position.x + 10)
            {

                if (this.transform.position.x > target.position.x + 3 && !Shoot && !Shoot2 && !Stun && !Hit2)
                {
                    Attack = false;
                }
            }

            //  kalo ada di belakang
            if (this.transform.position.x > target.position.x - 6)
            {
                if (this.transform.position.x < target.position.x - 3 && !Shoot && !Shoot2 && !Stun && !Hit2)
                {
                    Attack = false;
                }
            }
        }


        // Hit leads to Shoot only in states 0 and 3. In state 2 Hit has no effect here.
        if (Hit && state == 0)
        {
            Shoot = true;
        }
        if (Hit && state == 3)
        {
            Shoot = true;
        }

        // Pushes the enemy 2 units/s away from its facing direction and zeroes vertical velocity.
        // Each Hit2 costs exactly one health point because the flag is cleared at once. Stun stays
        // set until HurtDone runs.
        if (Hit2 && health > 0)

        {
            if (facingright == false)
            {
                myRigidbody.velocity = new Vector3(2, 0, 0);
            }
            else
            {
                myRigidbody.velocity = new Vector3(-2, 0, 0);
            }
            health--;
            Hit2 = false;
            Stun = true;


        }

        // Placed after the damage step, so with health 2, two Hit2 frames give 1 and then 0, and
        // Shoot turns on in that second frame.
        if (health <= 0)
        {
            Shoot = true;
        }

        myAnim.SetFloat("Speed", Mathf.Abs(myRigidbody.velocity.x));
        myAnim.SetBool("AttackZone", Attack);
        myAnim.SetBool("Shoot", Shoot);
        myAnim.SetBool("Shoot2", Shoot2);
        myAnim.SetBool("Stun", Stun);

    }
    public void kill()
    {
        // Unity defers the destruction until the end of the frame, so AddScore on the next line
        // still runs.
        Destroy(gameObject);
        theLevelManager.AddScore(scoreValue);
    }
    public void HurtDone()
    {
        Stun = false;
    }
    void fall()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so sound plays unless "music" has been
        // set to a nonzero value.
        if (PlayerPrefs.GetInt("music") == 0)
        {
            die.Play();
        }
    }
    void Attacking()
    {
        if (PlayerPrefs.GetInt("music") == 0)
        {
            AttackSound.Play();
        }
    }
    void fallStart()
    {
        if (PlayerPrefs.GetInt("music") == 0)
        {
            die.Play();
        }
        // Spawns both the death effect and the score popup at the explode point using its
        // rotation.
        Instantiate(DeathExplosion, explode.position, explode.rotation);
        Instantiate(scoreHud, explode.position, explode.rotation);
    }
    void HurtStart()
    {
        Instantiate(HurtExplosion, explode.position, explode.rotation);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Removes the enemy without adding score, unlike kill.
        if (other.tag == "death")
        {
            Destroy(gameObject);
        }
    }
    void OnCollisionEnter2D(Collision2D other)
    {
        // Any collision resets the tilt. Only the two slope tags set ±18 degrees, so touching
        // something else while on a slope levels the sprite.
        if (other.gameObject.tag == "slope")
        {
            transform.rotation = Quaternion.Euler(0f, 0f, 18f);
        }
        else if (other.gameObject.tag == "slope2")
        {
            transform.rotation = Quaternion.Euler(0f, 0f, -18f);
        }

        else
        {
            transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        }

    }
}
