/*
 * Moves a flying enemy toward a target along the x axis and fires projectiles at it. Each Update
 * checks whether the enemy sits in one of two narrow x bands beside the target; if so, it flies
 * toward the target, flips to face it and turns on the animator's attack flag. shoot() only counts
 * shots while the enemy faces the target. Update fires a projectile once two shots have been
 * counted. canMove gates all movement and is set by the enable and visibility callbacks.
 */
using UnityEngine;

public class Bats : MonoBehaviour
{
    public Rigidbody2D myRigidbody;
    public float moveSpeed;
    bool canMove;

    public bool attack;
    public Transform target;
    Animator myAnim;

    public float chaseRange;
    public AudioSource AttackSound;

    public GameObject shootball;
    public GameObject explosion;



    public Transform shootposition;

    public bool facingright;
    /// <summary>
    /// Counts calls to shoot() that happened while facing the target. Update compares it with
    /// exactly 2 and then resets it to 0.
    /// </summary>
    float shootcount;

    // Start is called before the first frame update
    void Start()
    {
        myRigidbody = GetComponent<Rigidbody2D>();
        myAnim = GetComponent<Animator>();
        canMove = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Two counted shoot() calls give one projectile and one sound, spawned at shootposition
        // with its rotation.
        if (shootcount == 2)
        {
            shootcount = 0;
            Instantiate(shootball, shootposition.transform.position, shootposition.transform.rotation);
            AttackSound.Play();
        }
        //  kalo ada di depan
        if (this.transform.position.x < target.position.x + 10)
        {
            // Right-hand band: with the target at x = 0 this needs 9 < x < 10. Velocity is then
            // -moveSpeed and the x scale is -2, so the sprite faces left.
            if (this.transform.position.x > target.position.x + 9)
            {
                if (canMove == true)
                {
                    myRigidbody.velocity = new Vector3(-moveSpeed, 0, 0);
                    this.transform.localScale = new Vector3(-2f, 2f, 1f);
                    attack = true;
                    facingright = false;
                }
            }
        }

        // Left-hand band: with the target at x = 0 and chaseRange = 5 this needs -14 < x < -9.
        // Velocity is then +moveSpeed with a positive scale.
        if (this.transform.position.x > target.position.x - chaseRange - 9)
        {
            if (this.transform.position.x < target.position.x - 9)
            {
                if (canMove == true)
                {
                    myRigidbody.velocity = new Vector3(+moveSpeed, 0, 0);
                    this.transform.localScale = new Vector3(2f, 2f, 1f);
                    attack = true;
                    facingright = true;
                }
            }
        }

        myAnim.SetBool("AttackZone", attack);
    }
    void OnBecameVisible()
    {
        canMove = true;
    }
    void OnBecameInvisible()
    {
        // This only zeroes velocity and leaves canMove true. The next Update that finds the enemy
        // inside a band sets the velocity again.
        myRigidbody.velocity = new Vector3(0f, 0f, 0f);
    }
    void OnEnable()
    {
        // Unity calls OnEnable before Start, so on first spawn Start sets canMove back to true. On
        // a later re-enable movement stays off until the renderer becomes visible again.
        canMove = false;
    }
    public void shoot()
    {
        // Each branch counts only when the facing agrees with the side: right of the target it
        // must face left, left of the target it must face right. At exactly equal x nothing is
        // counted.
        if (this.transform.position.x > target.position.x)
        {
            if (!facingright)
            {
                shootcount = 1 + shootcount;
            }
        }
        if (this.transform.position.x < target.position.x)
        {
            if (facingright)
            {
                shootcount = 1 + shootcount;
            }
        }

    }
    public void deader()
    {
        Instantiate(explosion, shootposition.transform.position, shootposition.transform.rotation);

    }
}
