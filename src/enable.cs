/*
 * Activates this1 while this object's renderer is seen by any camera, and deactivates it
 * otherwise.
 */
using UnityEngine;

public class enable : MonoBehaviour
{
    public GameObject this1;

    void Start()
    {
    }
    void Update()
    {

    }
    void OnBecameVisible()
    {
        this1.SetActive(true);
    }
    void OnBecameInvisible()
    {
        this1.SetActive(false);
    }
}
