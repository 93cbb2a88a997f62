/*
 * Moves a flying enemy horizontally toward the target and stops within 4 units to flag the attack
 * zone, then copies its flags to the Animator. The other methods play sounds, spawn the death
 * effect and destroy the object.
 */
using UnityEngine;

public class FlyDragon : MonoBehaviour
{
    public Rigidbody2D myRigidbody;
    public float moveSpeed;
    public Transform target;
    public Transform explode;
    private bool Attack;
    public bool Shoot;
    public bool Shoot2;
    public bool Hit;
    private Animator myAnim;
    public AudioSource die;
    public AudioSource AttackSound;
    public GameObject DeathSplosion;
    public float state;
    // Use this for initialization
    void Start()
    {
        myRigidbody = GetComponent<Rigidbody2D>();
        myAnim = GetComponent<Animator>();
        Attack = false;
        Shoot = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (state == 0)
        {
            moveSpeed = 3;
        }

        if (state == 2)
        {
            moveSpeed = 3.5f;
        }

        if (state == 0 || state == 2)
        {

            // Approaches from 4 to 10 units on the right unless Shoot is set; on the left the band
            // is only 4 to 6 units and Shoot is not checked.
            if (transform.position.x < target.position.x + 10f && transform.position.x > target.position.x + 4f && Shoot != true)
            {
                // The x scale sign here is the reverse of the one Enemy uses for the same walking
                // direction.
                transform.localScale = new Vector3(-2, 2, 1);
                myRigidbody.velocity = new Vector3(-moveSpeed, myRigidbody.velocity.y, 0f);
                Attack = false;
            }


            if (transform.position.x > target.position.x - 6f && transform.position.x < target.position.x - 4f)
            {
                transform.localScale = new Vector3(2, 2, 1);
                myRigidbody.velocity = new Vector3(moveSpeed, myRigidbody.velocity.y, 0f);
                Attack = false;

            }
        }


        // Within 4 units horizontal velocity is zeroed while vertical motion continues; this runs
        // in every state.
        if (transform.position.x < target.position.x + 4f && transform.position.x > target.position.x && Shoot != true)
        {
            transform.localScale = new Vector3(-2, 2, 1);
            Attack = true;
            myRigidbody.velocity = new Vector3(0f, myRigidbody.velocity.y, 0f);
        }


        if (transform.position.x > target.position.x - 4f && transform.position.x < target.position.x)
        {
            transform.localScale = new Vector3(2, 2, 1);
            Attack = true;
            myRigidbody.velocity = new Vector3(0f, myRigidbody.velocity.y, 0f);

        }

        // Hit only matters in state 0; Shoot then blocks the right-side checks but not the
        // left-side ones.
        if (Hit == true && state == 0)
        {
            Shoot = true;
        }

        myAnim.SetFloat("Speed", Mathf.Abs(myRigidbody.velocity.x));
        myAnim.SetBool("AttackZone", Attack);
        myAnim.SetBool("Shoot", Shoot);
        myAnim.SetBool("Shoot2", Shoot2);
    }


    public void kill()
    {
        Destroy(gameObject);
    }

    private void fall()
    {
        die.Play();
    }
    private void Attacking()
    {
        AttackSound.Play();
    }
    private void AttackEnd()
    {
        // Attack is set again next frame if the target is still within 4 units.
        Attack = false;
    }

    private void fallStart()
    {
        Instantiate(DeathSplosion, explode.position, explode.rotation);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "death")
        {
            Destroy(gameObject);
        }
    }

}
