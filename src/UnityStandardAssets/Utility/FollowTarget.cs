/*
 * Keeps this object at a fixed offset from the target, 7.5 units above by default, after each
 * frame's movement.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class FollowTarget : MonoBehaviour
	{
		public Transform target;

		public Vector3 offset = new Vector3(0f, 7.5f, 0f);

		private void LateUpdate()
		{
			transform.position = target.position + offset;
		}
	}
}
