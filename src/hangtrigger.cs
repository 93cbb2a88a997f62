using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class hangtrigger : UnityEngine.MonoBehaviour
{
	public hangtrigger()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Reacts only to colliders tagged exactly MovingPlatform, and the tag match is case-sensitive.
	/// </summary>
	private void OnTriggerEnter2D(UnityEngine.Collider2D other)
	{
		if (other.tag == "MovingPlatform")
		{
		}
	}
}
