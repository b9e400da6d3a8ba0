/*
 * Counts Player-tagged colliders entering this trigger in a static counter that General reads to
 * advance checkpoints.
 */
using UnityEngine;

public class CheckPointsScript : MonoBehaviour
{
	public static int Counter = 0;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider Col)
	{
		if (Col.tag == "Player")
		{
			Debug.Log("ABC");
			Counter++;
		}
	}
}
