using UnityEngine;



public class boxExplode : MonoBehaviour
{

    public GameObject DeathSplosion;
    public bool Hit;
    private Animator myAnim;
    public Transform transform;
    // Use this for initialization
    void Start()
    {
        myAnim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Copies Hit into the animator every frame, so setting the field is enough to drive the
        // hit animation.
        myAnim.SetBool("Hit", Hit);
    }


    public void explode()
    {
        Destroy(gameObject);
    }
}
