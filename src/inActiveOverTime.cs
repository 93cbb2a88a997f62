using UnityEngine;

public class inActiveOverTime : MonoBehaviour
{
    public float lifeTime;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        lifeTime -= Time.deltaTime;
        if (lifeTime<=0)
        {
            gameObject.SetActive(false);
            lifeTime = 2;
            
        }
    }
}
