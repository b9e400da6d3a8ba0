using UnityEngine;

public class SecondryCameraScript : MonoBehaviour {

	public Transform Target;           // target to follow
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Orbits the target around world up at 15 degrees per second.
		transform.RotateAround(Target.transform.position, Vector3.up, Time.deltaTime * 15);
	}
}
