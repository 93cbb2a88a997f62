using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds only a public hit flag. Start and Update do nothing.
/// </summary>
public class hang : UnityEngine.MonoBehaviour
{
	public bool hit;

	public hang()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
