/*
 * Component holding a public hit flag; Start and Update do nothing.
 */
using UnityEngine;

public class hang : MonoBehaviour
{
	public bool hit;

	private void Start()
	{
	}

	private void Update()
	{
	}
}
