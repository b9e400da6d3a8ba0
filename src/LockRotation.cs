/*
 * Spins this object 1 degree about Z each frame.
 */
using UnityEngine;

public class LockRotation : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		transform.Rotate(0f, 0f, 1f);
	}
}
