/*
 * A projectile that aims at the player once in Start, then flies straight along its local up axis.
 * On reaching the player it destroys itself and spawns an explosion.
 */
using UnityEngine;

public class teer : MonoBehaviour
{
    public PlayerControls thePlayer;

    public GameObject explosion;
    public GameObject explosionposition;

    public float Speed = 5f;


    // Start is called before the first frame update
    void Start()
    {
        thePlayer = FindObjectOfType<PlayerControls>();
        Vector3 vectorToTarget = thePlayer.transform.position - transform.position;
        // The -90 is needed because motion is along local up, not right. A player directly to the
        // right gives atan2 of 0, so the angle is -90, which turns up to face +x.
        float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg - 90;
        Quaternion rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        // A 180-degree step covers any rotation, so the target rotation is reached at once.
        transform.rotation = Quaternion.RotateTowards(transform.rotation, rotation, 180);
    }

    // Update is called once per frame
    void Update()
    {
        // Speed is in units per second along the rotated up axis.
        transform.Translate(Vector3.up * Time.deltaTime * Speed);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
           
            Destroy(gameObject);
            // Destroy is deferred, so this spawn still runs.
            Instantiate(explosion, explosionposition.transform.position, explosionposition.transform.rotation);
        }
    }
}
