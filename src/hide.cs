/*
 * When a Player-tagged collider enters while state is zero, deactivates object1 and object2;
 * object3 is left as it is.
 */
using UnityEngine;

public class hide : MonoBehaviour
{
	public GameObject object1;

	public GameObject object2;

	public GameObject object3;

	public float state;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnTriggerEnter2D(Collider2D orther)
	{
		if (orther.tag == "Player" && this.state == 0f)
		{
			this.object1.SetActive(false);
			this.object2.SetActive(false);
		}
	}
}
