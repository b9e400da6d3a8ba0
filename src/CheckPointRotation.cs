/*
 * Spins this object 5 degrees about Y each frame, so the spin speed depends on frame rate.
 */
using UnityEngine;

public class CheckPointRotation : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		transform.Rotate(0f, 5f, 0f);
	}
}
