using UnityEngine;

public class inventory : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void shoot()
	{
		// GetInt returns 0 for a missing key, so currentload is set only once Level1 equals 1.
		if (PlayerPrefs.GetInt("Level1") == 1)
		{
			PlayerPrefs.SetInt("currentload", 2);
		}
	}

	public void explode()
	{
		// The twin of shoot: the explode meter's speed, currentload2, starts at 2 once Level1 is done.
		if (PlayerPrefs.GetInt("Level1") == 1)
		{
			PlayerPrefs.SetInt("currentload2", 2);
		}
	}
}
