using UnityEngine;

public class trigger : MonoBehaviour
{
    public GameObject Object;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            // Runs on every player entry; nothing here deactivates the object again.
            Object.SetActive (true);
        }
    }
}
