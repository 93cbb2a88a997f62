/*
 * Drives a 2D platformer hero from virtual-joystick input and physics contacts. Each frame Update
 * samples the ground probe, turns horizontal, jump, attack and shield input into Rigidbody2D
 * velocity and flags, runs the knockback and invincibility timers, then copies every flag into the
 * Animator. The public no-argument methods are called from outside Update; several of them clear
 * the flags Update sets, so an action stays active until its matching method runs. Trigger and
 * collision callbacks handle respawn, checkpoints, ledge and platform hanging, and slope tilt, by
 * parenting the hero or changing gravityScale. Per-attack cooldown state lives on the shared
 * ButtonControl, and invincibility is mirrored onto LevelManager.
 */
using UnityEngine;

public class PlayerControls : MonoBehaviour
{

    public Rigidbody2D myRigidbody;
    public float moveSpeed;
    /// <summary>
    /// Recomputed each frame while input is accepted: moveSpeed times onPlatformSpeedModifier while
    /// onPLatform is set, otherwise moveSpeed itself, e.g. 5 × 0.5 gives 2.5 on a platform.
    /// </summary>
    private float activeMoveSpeed;
    public float jumpSpeed;
    /// <summary>
    /// Vertical velocity given by the mid-air second jump, in place of jumpSpeed.
    /// </summary>
    public float doubleSpeed;

    public bool wallSliding;
    public Transform wallCheckPoint;
    
    public Transform groundCheck;
    public float groundCheckRadius;
    public LayerMask wallLayerMask;
    public LayerMask WhatIsGround;

    private Animator myAnim;

    public Vector3 respawnPosition;
    public LevelManager theLeveManager;
    public ButtonControl theButton;

    public edge theEdge;

    public LayerMask hitWhat;
    public float KnockbackForce;
    public float KnockbackForce2;
    public float KnocbackLength;
    public float KnocbackLength2;
    /// <summary>
    /// Counts down by Time.deltaTime; while above zero the whole input block in Update is skipped
    /// and the knockback velocity is applied instead.
    /// </summary>
    private float KnockbackCounter;
    private float KnockbackCounter2;
    public float invincibilityLength;
    /// <summary>
    /// While this is above zero LevelManager.invincible stays true; once it reaches zero Update
    /// clears that flag and kick2.
    /// </summary>
    private float invincibilityCounter;

    /// <summary>
    /// Only the value 5 matters here: it enables turning toward a mouse click.
    /// </summary>
    public float state;
    public float weapon;

    public float onPlatformSpeedModifier;

    public bool wallCheck;
    public bool canMove;
    private bool slopeRight;
    public bool IsGrounded;
    public bool onAttack;
    public bool upAttack;
    public bool moving;
    private bool onPLatform;
    public bool onJump;

    public bool doubleJump;

    public bool hang;
    public bool pray;
    public bool shield;
    public bool teer1;
    public bool kick;
    public bool kick2;

    /// <summary>
    /// Set when attached to a "hang" object, which also parents the hero to it; distinct from the
    /// lowercase hang, which marks a ledge grab from a "hang1" trigger.
    /// </summary>
    public bool Hang;
    public bool unHang;
    /// <summary>
    /// Set by a grounded jump and consumed by the first of double jump, air attack, jump shot or
    /// jump splash, so only one of these fires per jump.
    /// </summary>
    public bool air;
    public bool die;

    public bool jump3;
    private bool jumpshoot;
    private bool jumpsplash;


    //just to determine whether hero is facing right or left
    public bool facingRight;


    [Header("Gameobject")]
    public GameObject target;
    public GameObject PlayerHurt;
    public GameObject teer;
    public GameObject Bhalaimpact;
    public GameObject sword;
    public GameObject trishul;
    public Transform teerposition;
    public Transform pos;
    public Transform hangposition;


    [Header("AudioSource")]
    public AudioSource BowSound;
    public AudioSource hurtSound;
    public AudioSource Sword;
    public AudioSource jump;
    public AudioSource Shoot;

    public Vector3 climbPos;
    private Animator myAnimR;
    private Touch touch;
    // Start is called before the first frame update
    void Start()
    {
        //set rigidbody variable to our object's rigidbody component
        myRigidbody = GetComponent<Rigidbody2D>();
        myAnim = GetComponent<Animator>();

        //startin x position
        respawnPosition = transform.position;

        // Both are looked up once here and dereferenced every frame in Update, so a scene without
        // them stops Update at those lines.
        theLeveManager = FindObjectOfType<LevelManager>();
        theButton = FindObjectOfType<ButtonControl>();

        //set activemovespeed to our move speed to start
        activeMoveSpeed = moveSpeed;

        canMove = true;
        onJump = false;

        facingRight = true;
    }

    // Update is called once per frame
    void Update()
    {
        //set isGrounded to true when the overlap circle is touching the ground layer
        IsGrounded = Physics2D.OverlapCircle(groundCheck.position, groundCheckRadius, WhatIsGround);

        //check to see if our horizontal axis is greater than 0 to move right
        
        
        if (KnockbackCounter <= 0 && canMove == true)
        {
            if (onPLatform)
            {
                activeMoveSpeed = moveSpeed * onPlatformSpeedModifier;
            }
            else
            {
                activeMoveSpeed = moveSpeed;
            }

            if (canMove == false)
            {
                myRigidbody.velocity = new Vector3(0f, myRigidbody.velocity.y, 0f);
            }

            if (die == false)
            {
                myRigidbody.velocity = new Vector3(0f, myRigidbody.velocity.y, 0f);
            }
            // Moving needs no attack in progress, no hang of either kind and no wall contact; the
            // ±0.9 scale mirrors the sprite and facingRight drives wall-jump and hang-jump
            // direction.
            if (CnControls.CnInputManager.GetAxisRaw("Horizontal") > 0 && onAttack == false && hang == false && wallCheck == false && Hang == false && canMove == true)
            {

                myRigidbody.velocity = new Vector3(activeMoveSpeed, myRigidbody.velocity.y, 0f);
                transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                shield = false;
                facingRight = true;

            }

            //otherwise check to see if it's less than 0 to move left
            else if (CnControls.CnInputManager.GetAxisRaw("Horizontal") < 0 && onAttack == false && hang == false && wallCheck == false && Hang == false && canMove == true)
            {
                myRigidbody.velocity = new Vector3(-activeMoveSpeed, myRigidbody.velocity.y, 0f);
                transform.localScale = new Vector3(-0.9f, 0.9f, 0.9f);
                shield = false;
                facingRight = false;
            }
            else
            {
                myRigidbody.velocity = new Vector3(0f, myRigidbody.velocity.y, 0f);
            }

            // While hanging from a "hang" object the stick only turns the hero and never sets
            // velocity.
            if (CnControls.CnInputManager.GetAxisRaw("Horizontal") > 0 && Hang == true)
            {
                transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                facingRight = true;
            }
            if (CnControls.CnInputManager.GetAxisRaw("Horizontal") < 0 && Hang == true)
            {
                transform.localScale = new Vector3(-0.9f, 0.9f, 0.9f);
                facingRight = false;
            }

            // A grounded jump is refused during an attack; it arms air so one air action can
            // follow.
            if (CnControls.CnInputManager.GetButtonDown("Jump") && IsGrounded == true && onAttack == false)
            {
                onJump = true;
                myRigidbody.velocity = new Vector3(myRigidbody.velocity.x, jumpSpeed, 0f);
                air = true;

                if (PlayerPrefs.GetInt("music", 0) == 0)
                {
                    jump.Play();
                }

                shield = false;
            }

            // This cannot fire in the same frame as the ground jump, since IsGrounded is still
            // true that frame; it needs a later press while airborne with air still set.
            if (CnControls.CnInputManager.GetButtonDown("Jump") && IsGrounded == false && air == true)
            {
                onJump = false;
                myRigidbody.velocity = new Vector3(myRigidbody.velocity.x, doubleSpeed, 0f);
                air = false;
                doubleJump = true;
            }

            // The air hit spends air, so a double jump is no longer possible in this jump.
            if (air == true && CnControls.CnInputManager.GetButtonDown("hit") && IsGrounded == false)
            {
                onJump = false;
                air = false;
                jump3 = true;

            }
            // ButtonControl.state acts as a ready flag: only 0 allows the shot, and it is set to 1
            // here, so the shot stays blocked until state returns to 0.
            if (air == true && CnControls.CnInputManager.GetButtonDown("hit2") && IsGrounded == false && theButton.state == 0)
            {
                onJump = false;
                air = false;
                jumpshoot = true;

                theButton.state = 1f;
            }
            // Same gating through state2; also starts the second knockback as recoil and plays the
            // bow sound when music is on.
            if (air == true && CnControls.CnInputManager.GetButtonDown("hit3") && IsGrounded == false && theButton.state2 == 0)
            {
                onJump = false;
                air = false;
                jumpsplash = true;
                Knockback2();
                if (PlayerPrefs.GetInt("music", 0) == 0)
                {
                    BowSound.Play();
                }
                theButton.state2 = 1f;
            }

            // Ground attacks set onAttack, which blocks walking and ground jumps until attacking()
            // clears it.
            if (CnControls.CnInputManager.GetButtonDown("hit") && IsGrounded == true)
            {
                myAnim.SetTrigger("Attack");
                onAttack = true;
                shield = false;
            }
            // Shares the state cooldown with the jump shot, so either one blocks the other.
            if (CnControls.CnInputManager.GetButtonDown("hit2") && IsGrounded == true && theButton.state == 0)
            {
                myAnim.SetTrigger("Attack2");
                onAttack = true;
                shield = false;
                theButton.state = 1f;
            }
            if (CnControls.CnInputManager.GetButtonDown("hit3") && IsGrounded == true && theButton.state2 == 0)
            {
                myAnim.SetTrigger("Attack3");
                onAttack = true;
                shield = false;
                Knockback2();
                theButton.state2 = 1f;
                if (PlayerPrefs.GetInt("music", 0) == 0)
                {
                    BowSound.Play();
                }
            }

            // An air hit also sets upAttack, in the same frame as the jump3 branch above when air
            // is still set; uperAttack() clears it.
            if (CnControls.CnInputManager.GetButtonDown("hit") && IsGrounded == false)
            {
                myAnim.SetTrigger("unAttack");
                upAttack = true;
            }

            if (CnControls.CnInputManager.GetButtonDown("shield") && IsGrounded == true)
            {
                shield = true;
            }
        }

        // Knockback replaces the whole velocity, zeroing vertical speed; the horizontal direction
        // comes only from the sign of KnockbackForce, which BhalaShoot sets.
        if (KnockbackCounter > 0)
        {
            KnockbackCounter -= Time.deltaTime;
            if (transform.localScale.x > 0)
            {
                myRigidbody.velocity = new Vector3(KnockbackForce, 0f, 0f);
            }
            else
            {
                myRigidbody.velocity = new Vector3(KnockbackForce, 0f, 0f);
            }

        }
        // The second knockback pushes along the facing: scale.x above zero gives +KnockbackForce2,
        // otherwise the negated value.
        if (KnockbackCounter2 > 0)
        {
            KnockbackCounter2 -= Time.deltaTime;
            if (transform.localScale.x > 0)
            {
                myRigidbody.velocity = new Vector3(KnockbackForce2, 0f, 0f);
            }
            else
            {
                myRigidbody.velocity = new Vector3(-KnockbackForce2, 0f, 0f);
            }
        }

        if (invincibilityCounter > 0)
        {
            invincibilityCounter -= Time.deltaTime;
        }
        if (invincibilityCounter <= 0)
        {
            theLeveManager.invincible = false;
            kick2 = false;
        }
        // While kick is set the hero is pushed left at 4 units per second every frame until
        // knockdown() clears it.
        if (kick == true)
        {
            myRigidbody.velocity = new Vector3(-4, myRigidbody.velocity.y, 0);
        }
        //facing the right oriention 
        if (state == 5f && Input.GetMouseButtonDown(0) == true && (CnControls.CnInputManager.GetAxisRaw("Horizontal") > 0) == false && (CnControls.CnInputManager.GetAxisRaw("Horizontal") < 0) == false)
        {
            float x = Input.mousePosition.x;
            float y = Input.mousePosition.y;
            // pos gets raw screen pixel coordinates, not world coordinates.
            pos.transform.position = new Vector3(x, y, 0);

            // The facing test uses the world-space point; a click exactly at the hero's x leaves
            // the scale unchanged.
            Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (worldPoint.x < transform.position.x)
            {
                transform.localScale = new Vector3(-0.9f, 0.9f, 0.9f);
                Debug.Log("Left");
            }
            if (worldPoint.x > transform.position.x)
            {
                transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                Debug.Log("Right");
            }
        }
        if (!IsGrounded)
        {
            // The wall probe runs only while airborne, with a fixed 0.1 radius.
            wallCheck = Physics2D.OverlapCircle(wallCheckPoint.position, 0.1f, wallLayerMask);
            // A slide starts only while pushing the stick past 0.1 toward the side being faced.
            if ((facingRight == true && CnControls.CnInputManager.GetAxis("Horizontal") > 0.1f)
                || (facingRight == false && CnControls.CnInputManager.GetAxis("Horizontal") < -0.1f))
            {
                if (wallCheck == true)
                {
                    HandlewallSliding();

                    onJump = false;
                    doubleJump = false;

                }
            }
            // The slide flag drops as soon as the wall probe misses.
            if ((wallCheck == false) || (IsGrounded == true))
            {
                wallSliding = false;
            }
        }
        // Landing clears every air-only animation flag and the hang state.
        if (IsGrounded)
        {
            doubleJump = false;
            Hang = false;
            wallCheck = false;

            jump3 = false;
            jumpshoot = false;
            jumpsplash = false;
        }
        if (CnControls.CnInputManager.GetButtonDown("Jump") && Hang == true)
        {
            Hang = false;
            onJump = true;
            // Gravity goes to 3 for the leap off; go() and newPosition() later set it to 1.
            myRigidbody.gravityScale = 3.0f;
            if (facingRight)
            {
                // AddForce scales the base vector by jumpSpeed, e.g. jumpSpeed 10 gives (4500,
                // 200) toward the facing side.
                myRigidbody.AddForce(new Vector3(450f, 20f, 0f) * jumpSpeed);
            }
            else
            {
                myRigidbody.AddForce(new Vector3(-450f, 20f, 0f) * jumpSpeed);
            }
            transform.rotation = (Quaternion.Euler(0f, 0f, 0f));
        }
        //update our animator
        myAnim.SetFloat("Speed", Mathf.Abs(myRigidbody.velocity.x));
        myAnim.SetBool("Grounded", IsGrounded);
        myAnim.SetBool("Attacking", onAttack);
        myAnim.SetBool("jump", onJump);
        myAnim.SetBool("jump2", doubleJump);
        myAnim.SetBool("jump3", jump3);
        myAnim.SetBool("jumpshoot", jumpshoot);
        myAnim.SetBool("jumpsplash", jumpsplash);
        myAnim.SetBool("unAttack", upAttack);
        myAnim.SetBool("pay", pray);
        myAnim.SetBool("shoot1", teer1);
        myAnim.SetBool("knock", kick);
        myAnim.SetBool("knock2", kick2);
        myAnim.SetBool("Shield", shield);
        myAnim.SetBool("wallSliding", wallSliding);
        myAnim.SetFloat("Weapon", weapon);
        myAnim.SetBool("Hang", Hang);
        myAnim.SetBool("die", die);
    }
    /// <summary>
    /// Holds the fall at -0.7 while sliding; a jump press this frame adds a force away from the
    /// wall, e.g. facing right gives (-150, 75) × jumpSpeed.
    /// </summary>
    private void HandlewallSliding()
    {
        myRigidbody.velocity = new Vector2(myRigidbody.velocity.x, -0.7f);
        wallSliding = true;
        if (CnControls.CnInputManager.GetButtonDown("Jump"))
        {
            if (facingRight)
            {
                myRigidbody.AddForce(new Vector3(-150f, 75f, 0f) * jumpSpeed);
                Debug.Log("fore");
            }
            else
            {
                myRigidbody.AddForce(new Vector3(150f, 75f, 0f) * jumpSpeed);
                Debug.Log("fore2");
            }
        }

    }
    /// <summary>
    /// Ends the jump pose and levels any slope tilt.
    /// </summary>
    public void jumped()
    {
        onJump = false;
        transform.rotation = (Quaternion.Euler(0f, 0f, 0f));
    }
    public void Hamg()
    {
    }
    /// <summary>
    /// attack() and unattack() switch the PlayerHurt object on and off, bracketing the damaging
    /// part of a swing.
    /// </summary>
    public void attack()
    {

        PlayerHurt.SetActive(true);
    }
    public void attacking()
    {
        onAttack = false;
    }
    public void uperAttack()
    {
        upAttack = false;
    }
    public void unattack()
    {
        PlayerHurt.SetActive(false);
    }
    /// <summary>
    /// A "music" pref of 0, which is also the default, means sounds play.
    /// </summary>
    public void SwordSound()
    {
        if (PlayerPrefs.GetInt("music", 0) == 0)
        {
            Sword.Play();
        }
    }
    public void bowShoot()
    {
        if (PlayerPrefs.GetInt("music", 0) == 0)
        {
            BowSound.Play();
        }
    }
    /// <summary>
    /// Spawns the projectile and its impact at teerposition, then recoils opposite to the facing;
    /// Knockback only starts the timer, and Update reads KnockbackForce on a later frame, so the
    /// value set after the call still applies.
    /// </summary>
    public void BhalaShoot()
    {
        if (PlayerPrefs.GetInt("music", 0) == 0)
        {
            Shoot.Play();
        }
        Instantiate(teer, teerposition.position, teerposition.rotation);
        Instantiate(Bhalaimpact, teerposition.position, teerposition.rotation);
        teer1 = false;

        if (facingRight)
        {
            
            Knockback();
            KnockbackForce = -3f;
        }
        else
        {
            
            Knockback();
            KnockbackForce =3f;
        }
    }

    /// <summary>
    /// Starts the first knockback and an invincibility window of the same configured length on
    /// LevelManager.
    /// </summary>
    public void Knockback()
    {
        KnockbackCounter = KnocbackLength;
        invincibilityCounter = invincibilityLength;
        theLeveManager.invincible = true;
    }
    /// <summary>
    /// kick2 stays set until the invincibility window runs out.
    /// </summary>
    public void Knockback2()
    {
        kick2 = true;
        KnockbackCounter2 = KnocbackLength2;
        invincibilityCounter = invincibilityLength;
        theLeveManager.invincible = true;
    }
    /// <summary>
    /// Starts the leftward kick push and invincibility without touching the knockback timers.
    /// </summary>
    public void bossKick()
    {
        kick = true;

        invincibilityCounter = invincibilityLength;
        theLeveManager.invincible = true;
    }

    /// <summary>
    /// Restores control and normal gravity after a hang jump.
    /// </summary>
    public void go()
    {
        canMove = true;
        myRigidbody.gravityScale = 1.0f;
    }
    public void knockdown()
    {
        kick = false;
    }
    /// <summary>
    /// Cuts an active first knockback short and stops horizontal motion.
    /// </summary>
    public void end()
    {
        KnockbackForce = 0f;
        KnockbackCounter = 0f;
        myRigidbody.velocity = new Vector3(0f, myRigidbody.velocity.y, 0f);
    }
    public void rope()
    {
    }
    //for climbing

    public void newPosition()
    {
        climbPos = GetComponent<Transform>().position;

        theEdge.EdgeActive = false;
        myRigidbody.gravityScale = 1.0f;
        myAnim.Play("idle2");
        canMove = true;
        hang = false;
        //For Side
        if (transform.localScale == new Vector3(0.9f, 0.9f, 0.9f))
        {
            GetComponent<Transform>().position = new Vector3(climbPos.x + 1, climbPos.y + 1, 0);
        }
        if (transform.localScale == new Vector3(-0.9f, 0.9f, 0.9f))
        {
            GetComponent<Transform>().position = new Vector3(climbPos.x - 1, climbPos.y + 1, 0);
        }

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Falling into a KillPlane hands off to LevelManager.Respawn.
        if (other.tag == "KillPlane")
        {
            theLeveManager.Respawn();
        }
        // A ledge grab faces right, freezes the body with zero gravity and records climbPos;
        // lowercase hang blocks walking until newPosition() clears it.
        if (other.tag == "hang1" && hang == false)
        {
            hang = true;
            transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            myRigidbody.velocity = new Vector3(0f, 0f, 0f);
            myRigidbody.gravityScale = 0.0f;
            myAnim.Play("side_hang2");
            climbPos = GetComponent<Transform>().position;
        }

        if (other.tag == "checkpoint")
        {
            respawnPosition = other.transform.position;
        }
        if (other.tag == "checkpoint2")
        {
            // This checkpoint kind respawns 3 units above its marker.
            respawnPosition = new Vector3(other.transform.position.x, other.transform.position.y + 3, 0);
        }
        // Attaches only when the object's hang component has hit false: the hero snaps to the
        // object's position, becomes its child and floats with zero gravity.
        if (other.tag == "hang" && Hang == false && other.GetComponent<hang>().hit == false)
        {
            onPLatform = true;
            Hang = true;
            myRigidbody.velocity = new Vector3(0f, 0f, 0f);
            myRigidbody.gravityScale = 0.0f;
            onJump = false;
            transform.parent = other.transform;
            transform.position = other.transform.position;
        }
    }

    /// <summary>
    /// Leaving a "hang" trigger detaches the hero; gravityScale stays as it was.
    /// </summary>
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "hang")
        {
            transform.parent = null;
            onPLatform = false;
            Hang = false;
        }
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        // Parenting to a moving platform carries the hero with it and switches on the platform
        // speed modifier.
        if (other.gameObject.tag == "MovingPlatform")
        {

            transform.parent = other.transform;
            onPLatform = true;
        }
        if (other.gameObject.tag == "hang" && Hang == false)
        {
            onPLatform = true;
            Hang = true;
            myRigidbody.velocity = new Vector3(0f, 0f, 0f);
            myRigidbody.gravityScale = 0.0f;
            onJump = false;
            transform.parent = other.transform;
            transform.position = other.transform.position;
        }

        // Each collision resets the tilt: "slope" gives 15°, "slope2" -15°, and any other tag sets
        // it back to level.
        if (other.gameObject.tag == "slope")
        {
            transform.rotation = (Quaternion.Euler(0f, 0f, 15f));

        }
        else if (other.gameObject.tag == "slope2")
        {
            transform.rotation = (Quaternion.Euler(0f, 0f, -15f));

        }
        else {
            transform.rotation = (Quaternion.Euler(0f, 0f, 0f));
        }

        
    }

    /// <summary>
    /// Mirrors the enter handler by unparenting and clearing the platform and hang flags.
    /// </summary>
    private void OnCollisionExit2D(Collision2D other)
    {
        if (other.gameObject.tag == "MovingPlatform")
        {
            transform.parent = null;
            onPLatform = false;
        }
        if (other.gameObject.tag == "hang")
        {
            transform.parent = null;
            onPLatform = false;
            Hang = false;
        }
    }

    
}
