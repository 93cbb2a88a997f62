/*
 * Each frame, snaps this object's x and y to the target's, keeping its own z.
 */
using UnityEngine;

namespace PC2D
{
	public class CameraFollow : MonoBehaviour
	{
		public Transform target;

		private void Update()
		{
			Vector3 position = this.transform.position;
			position.x = this.target.position.x;
			position.y = this.target.position.y;
			this.transform.position = position;
		}
	}
}
