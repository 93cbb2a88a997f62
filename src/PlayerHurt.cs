/*
 * Applies the player's attack to whatever enters this trigger, choosing the reaction by the other
 * collider's tag. Most enemy types get a hit or damage flag set on their own script, bats and wood
 * are destroyed outright, and many branches spawn DeathSplosion and shake the camera. Each tag has
 * its own if, but a collider has one tag, so at most one branch runs per contact. The enemy
 * scripts act on the flags themselves. A CameraController must exist in the scene by Start.
 */
using UnityEngine;

public class PlayerHurt : MonoBehaviour
{
    public GameObject DeathSplosion;
    public CameraController thecamera;
    public float bounceForce;
    public bool hit;
    // Start is called before the first frame update
    void Start()
    {
        thecamera = FindObjectOfType<CameraController>();

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Each GetComponent lookup assumes the tagged object carries the matching script; if it does
    /// not, the call returns null and setting the flag throws a NullReferenceException.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Enemy")
        {
           other.GetComponent<Enemy>().Hit2 = true;
           thecamera.ShakeCamera(.03f, 1);
        }
         if(other.tag == "Lizard")
        {
           thecamera.ShakeCamera(.03f, 1);

           other.GetComponent<Lizard>().Hit2 = true;
        }
        if(other.tag == "Croco")
        {
           other.GetComponent<Croco>().Hit2 = true;
            thecamera.ShakeCamera(.03f, 1);
        }
         if(other.tag == "Lava")
        {
           other.GetComponent<Lava>().Hit2 = true;
           thecamera.ShakeCamera(.03f, 1);
        }
         if(other.tag == "Oger")
        {
           other.GetComponent<Oger>().Hit2 = true;
          thecamera.ShakeCamera(.03f, 1);
        }
          if(other.tag == "FlyDragon")
        {
           // deader is called first, because Destroy only takes effect at the end of the frame and
           // the Bats script is still live here.
           other.GetComponent<Bats>().deader();
           Destroy(other.gameObject);
           thecamera.ShakeCamera(.03f, 1);
        }
         if(other.tag == "Rhino")
        {
           other.GetComponent<Rhino>().Hit2 = true;
           thecamera.ShakeCamera(.03f, 1);
        }
        if(other.tag == "teer")
        {
          
        }
         if(other.tag == "MiniEnemy")
        {
            
            Instantiate(DeathSplosion, transform.position, transform.rotation);
        }
         if(other.tag == "dead")
        {
            
            Instantiate(DeathSplosion, transform.position, transform.rotation);
        }
         if(other.tag == "RockBoss")
        {
           
            Instantiate(DeathSplosion, transform.position, transform.rotation);
            other.GetComponent<Rock>().damagehurt=true;
            thecamera.ShakeCamera(.03f, 1);
        }
        if(other.tag == "boss1")
        {
            // Unlike most branches, this effect appears at the boss's position rather than at this
            // object.
            Instantiate(DeathSplosion, other.transform.position, other.transform.rotation);
        }
         if(other.tag == "war1")
        {
            Instantiate(DeathSplosion, transform.position, transform.rotation);
        }
         if(other.tag == "warWhite")
        {
            Instantiate(DeathSplosion, transform.position, transform.rotation);
        }
         if(other.tag == "whiteSword")
        {
            Instantiate(DeathSplosion, transform.position, transform.rotation);
        }
         if(other.tag == "RavanFinal")
        {
           
            Instantiate(DeathSplosion, transform.position, transform.rotation);
            other.GetComponent<RavanFinal>().damagehurt=true;
             thecamera.ShakeCamera(.03f, 1);
        }
        if(other.tag == "bull1")
        {
           
            Instantiate(DeathSplosion, transform.position, transform.rotation);
            other.GetComponent<bull>().damagehurt1=true;
        }
         if(other.tag == "fire")
        {
           Instantiate(DeathSplosion, transform.position, transform.rotation);
            other.GetComponent<FireMonster>().damagehurt=true;
            thecamera.ShakeCamera(.03f, 1);
        }
          if(other.tag == "cavemonster")
        {
           Instantiate(DeathSplosion, transform.position, transform.rotation);
            other.GetComponent<cavemonster>().damagehurt=true;
            thecamera.ShakeCamera(.03f, 1);
        }
        if(other.tag == "RedRavan")
        {
           
            Instantiate(DeathSplosion, transform.position, transform.rotation);
            // This searches upward through the parents, so the RedRavan-tagged collider may sit on
            // a child of the object that holds the RedRavan script.
            other.GetComponentInParent<RedRavan>().damagehurt=true;
             thecamera.ShakeCamera(.03f, 1);
        }
         if(other.tag == "Dragon")
        {
           
            Instantiate(DeathSplosion, transform.position, transform.rotation);
            other.GetComponent<dragon>().damagehurt=true;
            thecamera.ShakeCamera(.03f, 1);
        }
         if(other.tag == "Box")
        {
              other.GetComponent<boxExplode>().Hit = true;
              // The box supplies its own explosion prefab, spawned at the box; this class's
              // DeathSplosion is not used for boxes.
              Instantiate(other.GetComponent<boxExplode>().DeathSplosion, other.transform.position, other.transform.rotation);

        }
          if(other.tag == "wood")
        {
             
            // Destroy is deferred to the end of the frame, so other.transform is still readable on
            // the next line to place the effect.
            Destroy(other.gameObject);
            
            Instantiate(DeathSplosion, other.transform.position, other.transform.rotation);
        }
        
        
    }
} 
