using UnityEngine;

public class CameraController : MonoBehaviour {

	public GameObject target;

	public bool followTarget = true;

	// 0 follows the target; 2, set while the player respawns, holds the camera where it is.
	public int State;

	private float shakeAmount;
	private float shakeTime;

	// LateUpdate, so the camera sees where the target moved this frame.
	void LateUpdate () {

		if (followTarget && State == 0)
		{
			transform.position = new Vector3 (target.transform.position.x, target.transform.position.y, transform.position.z);
		}

		if (shakeTime > 0)
		{
			transform.position += new Vector3 (Random.Range (-shakeAmount, shakeAmount), Random.Range (-shakeAmount, shakeAmount), 0f);
			shakeTime -= Time.deltaTime;
		}
	}

	public void ShakeCamera (float amount, float length)
	{
		shakeAmount = amount;
		shakeTime = length;
	}
}
