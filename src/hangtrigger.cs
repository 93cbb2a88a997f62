/*
 * Trigger component that tests entering colliders for the MovingPlatform tag.
 */
using UnityEngine;

public class hangtrigger : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "MovingPlatform")
		{
		}
	}
}
