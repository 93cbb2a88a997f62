/*
 * Moves a projectile along the x axis at speed units per second, with its direction taken once in
 * Start from the PlayerControlsRun facing. Leftward shots get a negative x scale to mirror the
 * sprite.
 */
using UnityEngine;

public class MoveBullet2 : MonoBehaviour
{
        private Vector3 mousePosition;
    private Vector3 direction;
    private Vector3 touchPosition;
    public PlayerControlsRun thePlayer;
        public bool right;
    public int speed = 10;
    // Start is called before the first frame update
    void Start()
    {
        thePlayer = FindObjectOfType<PlayerControlsRun>();

        // facingRight is sampled only at spawn, and a PlayerControlsRun must exist in the scene by
        // then.
        if(thePlayer.facingRight)
        {
            right = true;
        }
         if(!thePlayer.facingRight)
        {
            right = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
 

        if(right)
        {
                 transform.Translate(Vector3.right * Time.deltaTime * speed);
        }
        else
        {
                 // The same scale is written every frame. The step is speed times deltaTime, for
                 // example 10 × 0.02 = 0.2 units.
                 transform.Translate(-Vector3.right * Time.deltaTime * speed);
                 transform.localScale = new Vector3(-1.5f,1.5f,1f);

        }

    }
}
