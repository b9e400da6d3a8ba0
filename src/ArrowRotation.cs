/*
 * Each frame aims this object at PointCollection's current target point, and stops turning once
 * that target is null.
 */
using UnityEngine;

public class ArrowRotation : MonoBehaviour
{
	public GameObject[] ObjectPosition;

	private void Start()
	{
	}

	private void Update()
	{
		if (PointCollection.ArrowRotationGameObject != null)
		{
			transform.LookAt(PointCollection.ArrowRotationGameObject.transform);
		}
	}
}
