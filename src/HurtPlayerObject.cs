/*
 * Damages the player on contact. When a Player-tagged collider enters this trigger while
 * LevelManager is not in its hurt state, it spawns the hurthud prefab, pushes the player away from
 * this object and calls HurtPlayer with damageToGive.
 */
using UnityEngine;

public class HurtPlayerObject : MonoBehaviour
{
    private LevelManager theLevelManager;
    public int damageToGive;
    public bool hurt;
    public GameObject hurthud;
    // Start is called before the first frame update
    void Start()
    {
        theLevelManager = FindObjectOfType<LevelManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player" && !theLevelManager.hurt)
        {
           Instantiate(hurthud, transform.position, transform.rotation);
    
            // Knockback points away from this object. For example, a player at x=1 and this object
            // at x=4 gives -3. Equal x sets neither value, so KnockbackForce keeps its previous
            // value.
            if (other.transform.position.x<transform.position.x)
            {
                other.GetComponent<PlayerControls>().KnockbackForce = -3f;
            }
             if (other.transform.position.x > transform.position.x)
            {
                other.GetComponent<PlayerControls>().KnockbackForce = 3f;
            }
            theLevelManager.HurtPlayer(damageToGive);
        }
    }
}
