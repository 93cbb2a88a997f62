/*
 * Resolves this object's 2D trigger hits by tag through independent if checks. A branch may set
 * the target's hit or damage flag, spawn explosions and shake the camera. It also drives the
 * scene's PlatformGenerator: Torch hits and the second Lava2 block call its explode method. The
 * camera and the generator are both found once in Start and shared by the branches.
 */
using UnityEngine;

public class PlayerHurtSplash2 : MonoBehaviour
{
    public GameObject DeathSplosion;
    public CameraController thecamera;
    public float bounceForce;
    public bool hit;
    /// <summary>
    /// Found in Start; only the Torch branch and the second Lava2 branch call into it.
    /// </summary>
    public PlatformGenerator thegenerator;

    // Start is called before the first frame update
    void Start()
    {
        thecamera = FindObjectOfType<CameraController>();
        thegenerator = FindObjectOfType<PlatformGenerator>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // The checks are separate ifs, not else-ifs, so one hit runs every block whose tag
        // matches, including a tag listed twice.
        if (other.tag == "Box")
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
                // Croco targets get Shoot set instead of Hit.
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
        if (other.tag == "teer")
        {
            // No target state changes for these tags; only this object's own explosion prefab
            // appears at this object's position.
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
        if (other.tag == "boss1")
        {
            // Here the explosion spawns at the target's position, not this object's.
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
            // Destroy is deferred to the end of the frame, so the Torch and Lava2 checks below
            // still run in this call.
            Destroy(gameObject);
        }
        if (other.tag == "RedRavan")
        {
            Instantiate(DeathSplosion, transform.position, transform.rotation);
            thecamera.ShakeCamera(0.03f, 1f);
            // The search goes upward, so the component may live on a parent of the tagged
            // collider.
            other.GetComponentInParent<RedRavan>().damagehurt = true;
        }
        if (other.tag == "Dragon")
        {
            Instantiate(DeathSplosion, transform.position, transform.rotation);
            thecamera.ShakeCamera(0.03f, 1f);
            Destroy(other.gameObject);
        }
        if (other.tag == "wood")
        {
            // Destroy is deferred, so the target's transform can still be read for the explosion.
            Destroy(other.gameObject);
            Instantiate(DeathSplosion, other.transform.position, other.transform.rotation);
        }
        if (other.tag == "Torch")
        {
            thegenerator.explode();
            // The torch is deactivated rather than destroyed, so it stays in the scene hierarchy.
            other.gameObject.SetActive(false);
        }

        // A Lava2 hit has already passed the earlier Lava2 block. On such a hit, Hit is set in
        // both blocks, the camera shakes twice and explode runs once.
        if (other.tag == "Lava2")
        {
            thegenerator.explode();
            other.GetComponent<Lava2>().Hit = true;
            thecamera.ShakeCamera(0.03f, 1f);
        }
    }
}
