/*
 * Applies a hit to whatever 2D trigger this object enters, dispatching on the other object's tag.
 * A branch may set the target's hit or damage flag, spawn an explosion and shake the shared
 * camera. Each tag has its own independent if, and no tag repeats, so a collider runs at most one
 * branch and unlisted tags are ignored. The CameraController is looked up once in Start and reused
 * by every branch that shakes.
 */
using UnityEngine;

public class PlayerHurtSplash : MonoBehaviour
{
    /// <summary>
    /// Prefab spawned for tags whose targets supply no explosion of their own.
    /// </summary>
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

    void OnTriggerEnter2D(Collider2D other)
    {
        // Each branch assumes the tagged object carries the matching component. Here the target's
        // own DeathSplosion prefab is spawned at its position.
        if(other.tag == "Box")
        {
            other.GetComponent<boxExplode>().Hit = true;
            Instantiate(other.GetComponent<boxExplode>().DeathSplosion, other.transform.position, other.transform.rotation);
            
        }
        if (other.tag == "Enemy")
        {
            other.GetComponent<Enemy>().Hit = true;
            Instantiate(other.GetComponent<Enemy>().DeathExplosion, other.transform.position, other.transform.rotation);
            thecamera.ShakeCamera(0.03f, 1f);

        }
        if (other.tag == "Lizard")
        {
            other.GetComponent<Lizard>().Hit = true;
            Instantiate(other.GetComponent<Lizard>().DeathExplosion, other.transform.position, other.transform.rotation);
            thecamera.ShakeCamera(0.03f, 1f);
        }
        if (other.tag == "Croco")
        {
            // For this tag the flag set is Shoot rather than Hit.
            other.GetComponent<Croco>().Shoot = true;
            Instantiate(other.GetComponent<Croco>().DeathExplosion, other.transform.position, other.transform.rotation);
            thecamera.ShakeCamera(0.03f, 1f);
        }
        if (other.tag == "Lava")
        {
            other.GetComponent<Lava>().Hit = true;
            thecamera.ShakeCamera(0.03f, 1f);
        }
        if (other.tag == "Lava2")
        {
            other.GetComponent<Lava2>().Hit = true;
            thecamera.ShakeCamera(0.03f, 1f);
        }
        if (other.tag == "Oger")
        {
            other.GetComponent<Oger>().Hit = true;
            thecamera.ShakeCamera(0.03f, 1f);
        }
        if (other.tag == "FlyDragon")
        {
            // deader is called on the target before it is removed.
            other.GetComponent<Bats>().deader();
            Destroy(other.gameObject);
            thecamera.ShakeCamera(0.03f, 1f);
        }
        if (other.tag == "Rhino")
        {
            other.GetComponent<Rhino>().defend = true;
            thecamera.ShakeCamera(0.03f, 1f);
        }
        // These tags change no target state and shake nothing; only this object's own explosion
        // appears at this object's position.
        if (other.tag == "teer")
        {
            Instantiate(DeathSplosion, transform.position, transform.rotation);
        }
        if (other.tag == "MiniEnemy")
        {
            Instantiate(DeathSplosion, transform.position, transform.rotation);
        }
        if (other.tag == "dead")
        {
            Instantiate(DeathSplosion, transform.position, transform.rotation);
        }
        if (other.tag == "RockBoss")
        {
            Instantiate(DeathSplosion, transform.position, transform.rotation);
            other.GetComponent<Rock>().damagehurt = true;
            thecamera.ShakeCamera(0.03f, 1f);
        }
        // Unlike the neighbouring branches, the explosion is placed at the target's position.
        if (other.tag == "boss1")
        {
            Instantiate(DeathSplosion, other.transform.position, other.transform.rotation);

        }
        if (other.tag == "war1")
        {
            Instantiate(DeathSplosion, transform.position, transform.rotation);

        }
        if (other.tag == "warWhite")
        {
            Instantiate(DeathSplosion, transform.position, transform.rotation);
        }
        if (other.tag == "whiteSword")
        {
            Instantiate(DeathSplosion, transform.position, transform.rotation);
        }
        if (other.tag == "RavanFinal")
        {
            Instantiate(DeathSplosion, transform.position, transform.rotation);
            other.GetComponent<RavanFinal>().damagehurt = true;
            thecamera.ShakeCamera(0.03f, 1f);
        }
        if (other.tag == "bull1")
        {
            Instantiate(DeathSplosion, transform.position, transform.rotation);
            other.GetComponent<bull>().damagehurt1 = true;
            thecamera.ShakeCamera(0.03f, 1f);
        }
        if (other.tag == "fire")
        {
            Instantiate(DeathSplosion, transform.position, transform.rotation);
            other.GetComponent<FireMonster>().damagehurt = true;
            thecamera.ShakeCamera(0.03f, 1f);
            // Destroy takes effect at the end of the frame, so the remaining tag checks in this
            // call still run.
            Destroy(gameObject);
        }
        if (other.tag == "RedRavan")
        {
            Instantiate(DeathSplosion, transform.position, transform.rotation);
            thecamera.ShakeCamera(0.03f, 1f);
            // The search goes upward from the collider, so the component can sit on a parent of
            // the tagged collider.
            other.GetComponentInParent<RedRavan>().damagehurt = true;
        }
        if (other.tag == "Dragon")
        {
            Instantiate(DeathSplosion, transform.position, transform.rotation);
            thecamera.ShakeCamera(0.03f, 1f);
            Destroy(other.gameObject) ;
        }
        if (other.tag == "wood")
        {
            // Destroy is deferred, so the target's transform is still readable for the explosion
            // spawned next.
            Destroy(other.gameObject);
            Instantiate(DeathSplosion, other.transform.position, other.transform.rotation);
        }
    }
}
