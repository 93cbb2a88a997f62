/*
 * Moves a basic enemy toward target along the x-axis once a camera has rendered it, stopping to
 * attack within 2 units. OnEnable clears canMove and OnBecameVisible sets it, so nothing moves
 * until the enemy is first rendered after enabling. Update picks the speed from types, then
 * applies the walk and attack bands, then feeds the Animator.
 */
using UnityEngine;

public class Villian : MonoBehaviour {

    public Rigidbody2D myRigidbody;
    public float moveSpeed;
    bool canMove;
    bool Attack;

    Animator myAnim;
    public Transform target;
    public float types;
	// Use this for initialization
	void Start () {
        myRigidbody = GetComponent<Rigidbody2D>();
        myAnim = GetComponent<Animator>();

        Attack = false;

    }
	
	// Update is called once per frame
	void Update () {
        // A types value of 0 or 1 overrides moveSpeed every frame; other values keep the inspector
        // speed.
        if (types == 0)
        {
            moveSpeed = 1.9f;
        }
        if (types == 1)
        {
            moveSpeed = 3f;
        }
        
        // With target at x 0 the enemy walks left from 2 to 8 and right from -6 to -2. Closer than
        // 2 on either side, it stops changing velocity and sets Attack.
        if (transform.position.x < target.position.x + 8)
        {
            if (transform.position.x > target.position.x + 2 && canMove)
            {
                transform.localScale = new Vector3(1.5f, 1.5f, 1f);
                myRigidbody.velocity = new Vector3(-moveSpeed, myRigidbody.velocity.y, 0f);
                Attack = false;
            }
        }

        if (transform.position.x > target.position.x - 6)
        {
            if (transform.position.x < target.position.x - 2 && canMove)
            {
                transform.localScale = new Vector3(-1.5f, 1.5f, 1f);
                myRigidbody.velocity = new Vector3(moveSpeed, myRigidbody.velocity.y, 0f);
                Attack = false;
            }
        }

        if (transform.position.x < target.position.x + 2)
        {
            if (transform.position.x > target.position.x && canMove)
            {
                transform.localScale = new Vector3(1.5f, 1.5f, 1f);
                Attack = true;
            }
        }

        if (transform.position.x > target.position.x -2 )
        {
            if (transform.position.x < target.position.x && canMove)
            {
                transform.localScale = new Vector3(-1.5f, 1.5f, 1f);
                Attack = true;
            }
        }


        myAnim.SetFloat("Speed", Mathf.Abs(myRigidbody.velocity.x));
        myAnim.SetBool("AttackZone", Attack);
    }

    void OnBecameVisible()
    {
        canMove = true;
    }

    void OnEnable()
    {
        canMove = false;
    }
    void Chase()
    {
    }
}
