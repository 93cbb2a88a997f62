/*
 * Unity component whose Start and Update methods do nothing.
 */
using UnityEngine;

public class LavaEnemy : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
