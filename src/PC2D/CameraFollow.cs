using PC2D;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace PC2D
{
	public class CameraFollow : UnityEngine.MonoBehaviour
	{
		public UnityEngine.Transform target;

		public CameraFollow()
		{
		}

		private void Update()
		{
			// Copies only x and y, so the camera keeps its own z depth. target must be assigned.
			UnityEngine.Vector3 position = this.transform.position;
			position.x = this.target.position.x;
			position.y = this.target.position.y;
			this.transform.position = position;
		}
	}
}
