using UnityEngine;

public class TireRotation : MonoBehaviour {

	public GameObject Reference;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Copies Reference's world rotation every frame, replacing any rotation of its own.
		transform.rotation = Reference.transform.rotation;
	}
}
