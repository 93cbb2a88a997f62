/*
 * Handles a projectile hitting something, reacting by the tag of the collider it enters. Usually
 * it marks the target through its script, destroys this projectile and shakes the camera. It sets
 * Hit rather than Hit2, and for Rhino it sets defend. The Box, teer, MiniEnemy, dead, RockBoss,
 * boss1, war1, warWhite, whiteSword, bull1 and RedRavan branches leave the projectile alive, so it
 * keeps moving and can trigger again.
 */
using UnityEngine;

public class PlayerHurtExplode : MonoBehaviour
{
    public CameraController thecamera;
    public GameObject DeathSplosion;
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

    void OnTriggerEnter2D(Collider2D other)
    {

        if(other.tag == "Box")
        {
              other.GetComponent<boxExplode>().Hit = true;
              // The box explodes with its own prefab, and the projectile survives.
              Instantiate(other.GetComponent<boxExplode>().DeathSplosion, other.transform.position, other.transform.rotation);

        }
         if(other.tag == "Enemy")
        {
            other.GetComponent<Enemy>().Hit = true;
            // Destroy only marks the projectile for removal at the end of the frame, so the
            // Instantiate and camera shake after it still run.
            Destroy(this.gameObject);
            // Uses the enemy's own DeathExplosion prefab at the enemy's position, not this
            // projectile's DeathSplosion.
            Instantiate(other.GetComponent<Enemy>().DeathExplosion, other.transform.position, other.transform.rotation);
             thecamera.ShakeCamera(.02f, 1);
        }
        if(other.tag == "Lizard")
        {
            other.GetComponent<Lizard>().Hit = true;
            Destroy(this.gameObject);
      Instantiate(other.GetComponent<Lizard>().DeathExplosion, other.transform.position, other.transform.rotation);
            thecamera.ShakeCamera(.03f, 1);
        }
        if(other.tag == "Croco")
        {
            other.GetComponent<Croco>().Hit = true;
            Destroy(this.gameObject);
            thecamera.ShakeCamera(.03f, 1);
        }
         if(other.tag == "Lava")
        {
            other.GetComponent<Lava>().Hit = true;
            Destroy(this.gameObject);
            thecamera.ShakeCamera(.03f, 1);
        }
         if(other.tag == "Oger")
        {
            other.GetComponent<Oger>().Hit = true;
            Destroy(this.gameObject);
            thecamera.ShakeCamera(.03f, 1);
        }
        if(other.tag == "FlyDragon")
        {
            // Bats is told through deader before both objects are removed at the end of the frame.
            other.GetComponent<Bats>().deader();
           Destroy(other.gameObject);
           Destroy(this.gameObject);
            thecamera.ShakeCamera(.03f, 1);
        }
        if(other.tag == "wood")
        {
            Destroy(other.gameObject);
            Destroy(this.gameObject);
            Instantiate(DeathSplosion, other.transform.position, other.transform.rotation);
            thecamera.ShakeCamera(.03f, 1);
        }
         if(other.tag == "Rhino")
        {
            // Rhino gets defend instead of a hit flag, while the projectile is still spent.
            other.GetComponent<Rhino>().defend = true;
            Destroy(this.gameObject);
            thecamera.ShakeCamera(.03f, 1);
        }
         if(other.tag == "teer")
        {
          
            // Effect-only branches like this keep the projectile alive, so each later contact
            // spawns another DeathSplosion.
            Instantiate(DeathSplosion, transform.position, transform.rotation);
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
            // Placed at the boss's position, unlike the other effect branches, which spawn at the
            // projectile.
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
              Destroy(this.gameObject);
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
            Destroy(this.gameObject);
        }
        if(other.tag == "RedRavan")
        {
           
            Instantiate(DeathSplosion, transform.position, transform.rotation);
            // Searches the parents, so the tagged collider can be a child of the RedRavan object.
            other.GetComponentInParent<RedRavan>().damagehurt=true;
             thecamera.ShakeCamera(.03f, 1);
        }
         if(other.tag == "Dragon")
        {
           
            Instantiate(DeathSplosion, transform.position, transform.rotation);
            // The dragon is destroyed directly here instead of through a flag on its script.
            Destroy(other.gameObject);
             thecamera.ShakeCamera(.03f, 1);
             Destroy(this.gameObject);
        }
        if(other.tag == "cavemonster")
        {
           Instantiate(DeathSplosion, transform.position, transform.rotation);
            other.GetComponent<cavemonster>().damagehurt=true;
            thecamera.ShakeCamera(.03f, 1);
            Destroy(this.gameObject);
        }
        
        
    }
} 
