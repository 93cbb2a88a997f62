/*
 * Drives a walking enemy that tracks the target's horizontal position each frame. Update picks a
 * speed from the numeric state. Depending on distance it then walks toward the target, turns to
 * face it or flags the attack zone. It turns the Hit and Hit2 flags into Shoot, Shoot2, Stun and
 * health loss, then copies every flag into the Animator. While Shoot, Shoot2, Stun or Hit2 is
 * true, the walking branches are skipped.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{

    /// <summary>
    /// States 0 and 1 walk at speed 2 and state 2 at 3.5. State 3 only turns and flags attacks,
    /// with a wider range. A state-1 hit sets 55, which matches no branch, so movement and facing
    /// stop updating.
    /// </summary>
    public float state;
    public float health = 2;
    public Transform target;
    private Rigidbody2D myRigidbody;
    private LevelManager theLevelManager;
    private float moveSpeed;
    public Transform explode;
    private bool Attack;
    private bool Shoot;
    private bool Shoot2;
    private bool Stun;
    private float choose;
    private Animator myAnim;
    public GameObject DeathExplosion;
    public GameObject HurtExplosion;
    public GameObject scoreHud;
    public int scoreValue;
    /// <summary>
    /// Records the last walking direction; Hit2 pushes the enemy the opposite way.
    /// </summary>
    private bool facingright;
    public AudioSource die;
    public AudioSource AttackSound;
    public bool Hit;
    public bool Hit2;

    // Use this for initialization
    void Start()
    {
        myRigidbody = GetComponent<Rigidbody2D>();
        myAnim = GetComponent<Animator>();
        Attack = false;
        Shoot = false;
        theLevelManager = FindObjectOfType<LevelManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (state == 0 || state == 1)
        {
            moveSpeed = 2;
        }

        if (state == 2)
        {
            moveSpeed = 3.5f;
        }

        if (state == 0 || state == 2 || state == 1)
        {

            // Target 2.5 to 10 units to the left: walk left, keeping vertical velocity. With the
            // target at x 0, an enemy at 6 walks at -moveSpeed; at 12 nothing here runs and
            // velocity keeps its last value.
            if (transform.position.x < target.position.x + 10f && transform.position.x > target.position.x + 2.5 && Shoot != true && Shoot2 != true && Stun != true && Hit2 != true)
            {
                transform.localScale = new Vector3(2.3f, 2.3f, 1);
                myRigidbody.velocity = new Vector3(-moveSpeed, myRigidbody.velocity.y, 0f);
                facingright = false;
                Attack = false;
            }

            if (transform.position.x > target.position.x - 10f && transform.position.x < target.position.x - 2.5 && Shoot != true && Shoot2 != true && Stun != true && Hit2 != true)
            {
                transform.localScale = new Vector3(-2.3f, 2.3f, 1);
                myRigidbody.velocity = new Vector3(moveSpeed, myRigidbody.velocity.y, 0f);
                Attack = false;
                facingright = true;
            }

            // Within 2.5 units the attack zone is flagged without touching velocity; unlike
            // walking, this ignores Stun and Shoot2 but stops once the player's die flag is set.
            if (transform.position.x < target.position.x + 2.5 && transform.position.x > target.position.x && Shoot != true && theLevelManager.thePlayer.die != true)
            {
                transform.localScale = new Vector3(2.3f, 2.3f, 1);
                Attack = true;
            }

            if (transform.position.x > target.position.x - 2.5 && transform.position.x < target.position.x && Shoot != true && theLevelManager.thePlayer.die != true)
            {
                transform.localScale = new Vector3(-2.3f, 2.3f, 1);
                Attack = true;
            }
        }
        if (state == 3)
        {

            // State 3 uses a 4.5-unit attack range and never sets velocity, so it only turns to
            // face the target.
            if (transform.position.x < target.position.x + 10f && transform.position.x > target.position.x + 4.5 && Shoot != true && Shoot2 != true && Stun != true && Hit2 != true)
            {
                transform.localScale = new Vector3(2.3f, 2.3f, 1);
                facingright = false;
                Attack = false;
            }

            if (transform.position.x > target.position.x - 10f && transform.position.x < target.position.x - 4.5 && Shoot != true && Shoot2 != true && Stun != true && Hit2 != true)
            {
                transform.localScale = new Vector3(-2.3f, 2.3f, 1);
                Attack = false;
                facingright = true;
            }

            if (transform.position.x < target.position.x + 4.5 && transform.position.x > target.position.x && Shoot != true && theLevelManager.thePlayer.die != true)
            {
                transform.localScale = new Vector3(2.3f, 2.3f, 1);
                Attack = true;
            }

            if (transform.position.x > target.position.x - 4.5 && transform.position.x < target.position.x && Shoot != true && theLevelManager.thePlayer.die != true)
            {
                transform.localScale = new Vector3(-2.3f, 2.3f, 1);
                Attack = true;
            }
        }

        // Moving to 55 makes this run once. The stored check counter goes up by one, for example 2
        // to 3, and starts from 0 when the key is missing.
        if (Hit == true && state == 1)
        {
            state = 55;
            Shoot = true;
            PlayerPrefs.SetFloat("check", 1 + PlayerPrefs.GetFloat("check"));
        }

        if (Hit == true && state == 3)
        {
            Shoot = true;
        }

        if (Hit == true && state == 0)
        {
            // choose is uniform in 0 to 3, so each shot kind has an even chance. It is redrawn
            // every frame Hit stays true, and nothing here clears Shoot or Shoot2, so both can end
            // up set.
            choose = Random.Range(0f, 3f);

            if (choose > 1.5f)
            {
                Shoot2 = true;
            }

            else
            {
                Shoot = true;
            }
        }

        // Hit2 is consumed in one frame: a 2-unit-per-second push away from the facing side with
        // vertical velocity zeroed, one health lost, and Stun held until HurtDone. With the
        // default health of 2, two hits reach 0.
        if (Hit2 == true && health > 0)
        {
            if (facingright == false)
            {
                myRigidbody.velocity = new Vector3(2, 0f, 0f);
            }

            if (facingright == true)
            {
                myRigidbody.velocity = new Vector3(-2, 0f, 0f);
            }

            health -= 1;
            Hit2 = false;
            Stun = true;
        }
        if (health <= 0)
        {
            Shoot2 = true;
        }


        // A state-1 death gets the same one-time counter increase as a state-1 Hit.
        if (health <= 0 && state == 1)
        {
            state = 55;
            Shoot = true;
            PlayerPrefs.SetFloat("check", 1 + PlayerPrefs.GetFloat("check"));
        }


        // Uses absolute speed, so walking left and right drive the same parameter.
        myAnim.SetFloat("Speed", Mathf.Abs(myRigidbody.velocity.x));
        myAnim.SetBool("AttackZone", Attack);
        myAnim.SetBool("Shoot", Shoot);
        myAnim.SetBool("Stun", Stun);
        myAnim.SetBool("Shoot2", Shoot2);
    }

    public void kill()
    {
        // Unity defers Destroy to the end of the frame, so the score line below still runs.
        Destroy(gameObject);
        theLevelManager.AddScore(scoreValue);
    }

    public void HurtDone()
    {
        Stun = false;
    }

    private void fall()
    {
        // Sounds only play when the stored music setting is 0, which is also what an unset key
        // reads as.
        if (PlayerPrefs.GetInt("music") == 0)
        {
            die.Play();
        }
    }

    private void Attacking()
    {
        if (PlayerPrefs.GetInt("music") == 0)
        {
            AttackSound.Play();

        }
    }

    private void fallStart()
    {
        if (PlayerPrefs.GetInt("music") == 0)
        {
            die.Play();
        }
        Instantiate(DeathExplosion, explode.position, explode.rotation);
        Instantiate(scoreHud, explode.position, explode.rotation);
    }

    private void HurtStart()
    {
        Instantiate(HurtExplosion, explode.position, explode.rotation);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Touching a death trigger removes the enemy with no score added.
        if (other.tag == "death")
        {
            Destroy(gameObject);
        }
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        // Every collision resets the tilt: 18 degrees either way on the two slope tags, upright
        // otherwise.
        if (other.gameObject.tag == "slope")
        {
            transform.rotation = Quaternion.Euler(0, 0, 18);
        }

        else if (other.gameObject.tag == "slope2")
        {
            transform.rotation = Quaternion.Euler(0, 0, -18);
        }

        else
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }
    }

}
