using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class hide : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject object1;

	public UnityEngine.GameObject object2;

	public UnityEngine.GameObject object3;

	public float state;

	public hide()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnTriggerEnter2D(UnityEngine.Collider2D orther)
	{
		// Only a Player-tagged collider hides the scenery, and only while state is exactly 0.
		// Repeated entries set the same objects inactive again.
		if (orther.tag == "Player" && this.state == 0f)
		{
			this.object1.SetActive(false);
			this.object2.SetActive(false);
		}
	}
}
