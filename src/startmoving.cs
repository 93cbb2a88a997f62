using UnityEngine;

/// <summary>
/// Holds only references. This class moves nothing.
/// </summary>
public class startmoving : MonoBehaviour {
    public GameObject objectToMove;
    public Transform startPoint;
    public Transform endPoint;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
