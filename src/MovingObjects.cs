/*
 * Shuttles objectToMove between startPoint and endPoint while state is 0, switching target at each
 * end. A Player entering this trigger resets state to 0, so a nonzero state set in the Inspector
 * holds the object still until then.
 */
using UnityEngine;

public class MovingObjects : MonoBehaviour
{
    public GameObject objectToMove;
    public Transform startPoint;
    public Transform endPoint;
    public float moveSpeed;
    private Vector3 currentTarget;
    public float state;
    // Start is called before the first frame update
    void Start()
    {
       currentTarget = endPoint.position;
    }

    // Update is called once per frame
    void Update()
    {
        if(state==0)
        {
        objectToMove.transform.position = Vector3.MoveTowards(objectToMove.transform.position, currentTarget, moveSpeed*Time.deltaTime);

        // MoveTowards never overshoots, so the endpoint is reached exactly. For example, moveSpeed
        // 2 at deltaTime 0.02 advances 0.04 units a frame.
        if (objectToMove.transform.position == endPoint.position)
        {
            currentTarget = startPoint.position;
        }

        if (objectToMove.transform.position == startPoint.position)
        {
            currentTarget = endPoint.position;
        }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag=="Player")
        {
            state=0;
        }
    }
}
