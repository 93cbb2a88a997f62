/*
 * Keeps a boss turned toward its target at double size. It takes damage through the public
 * damagehurt flag and destroys itself when health reaches 0. shoot spawns a projectile at
 * shootposition.
 */
using UnityEngine;

public class dragon : MonoBehaviour
{
    public GameObject shootball;
    public GameObject explosion;
    public Transform shootposition;
    private Animator myAnim;
    public float state;

    //health
    public float maxhealth = 100f, healthCount = 100f;
    public GameObject HealthBar;
    public float healthCount2;
    public bool damagehurt;
    public int damagePoint;
    public Transform target;

    void Start()
    {
        myAnim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // The sign of the x scale turns the sprite toward the target; at equal x the last facing
        // stays.
        if (transform.position.x > target.position.x) transform.localScale = new Vector3(2f, 2f, 2f);
        if (transform.position.x < target.position.x) transform.localScale = new Vector3(-2f, 2f, 2f);
        // //////////////////////////////////healthbar
        if (damagehurt == true && healthCount >= 1)
        {
            Debug.Log("attack");
            healthCount -= damagePoint;
            healthCount2 = healthCount / maxhealth;
            HealthBar.transform.localScale = new Vector3(healthCount2, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
            damagehurt = false;
        }
        if (healthCount <= 0)
        {
            Destroy(gameObject);
        }

        myAnim.SetFloat("state", state);
    }

    public void shoot()
    {
        Instantiate(shootball, shootposition.transform.position, shootposition.transform.rotation);
    }
}
