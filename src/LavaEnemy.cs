using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Has no fields and empty callbacks, so attaching it changes nothing.
/// </summary>
public class LavaEnemy : UnityEngine.MonoBehaviour
{
	public LavaEnemy()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
