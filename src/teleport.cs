using UnityEngine;

public class teleport : MonoBehaviour {
    public Transform newposition;

    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            // z is forced to 0 so the player stays on the 2D plane.
            other.transform.position = new Vector3(newposition.transform.position.x, newposition.transform.position.y, 0f);
        }
    }


    

}
