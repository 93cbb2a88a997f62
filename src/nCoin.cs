using UnityEngine;
using UnityEngine.SceneManagement;

public class nCoin : MonoBehaviour
{
    private LevelManager2 theLevelManager;
    public int coinValue=1;
    // Start is called before the first frame update
    void Start()
    {
        coinValue = 1;
        theLevelManager = FindObjectOfType<LevelManager2>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
           
        }
    }
}
