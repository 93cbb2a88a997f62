/*
 * A component that holds only the public flag EdgeActive.
 */
using UnityEngine;

public class edge : MonoBehaviour {

	public bool EdgeActive;
}
