using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class inventory : UnityEngine.MonoBehaviour
{
	public inventory()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void shoot()
	{
		// GetInt returns 0 for a missing key, so currentload is set only once Level1 equals 1.
		if (UnityEngine.PlayerPrefs.GetInt("Level1") == 1)
		{
			UnityEngine.PlayerPrefs.SetInt("currentload", 2);
		}
	}

	public void explode()
	{
		// The twin of shoot: the explode meter's speed, currentload2, starts at 2 once Level1 is done.
		if (UnityEngine.PlayerPrefs.GetInt("Level1") == 1)
		{
			UnityEngine.PlayerPrefs.SetInt("currentload2", 2);
		}
	}
}
