using UnityEngine;

public class PigScript : MonoBehaviour
{
	public GameObject Player;
	//Reference to the player
	
	// Awakes before start is called
	void Awake ()
	{
		// Assumes one object tagged "Player" exists when Awake runs; otherwise Player stays null.
		Player = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Called when first script enacted 
	void Start()
	{	
		GetComponent<Animation>().Play ("idle1");
	}
	
	// Called Every Frame
	void Update()
	{
		
	}
	
	//	Called when object is collided with
	void OnCollisionEnter(Collision col)
	{
		//	If object that collider was Player
		if(col.gameObject.tag == "Player")
		{	
			// Animation.Play returns false when the clip cannot be played; the branch then calls
			// Play a second time with the same clip name.
			if(!GetComponent<Animation>().Play("death"))
			{	//	Play Death Animation
				GetComponent<Animation>().Play ("death");
			}	
			//	Disable Collider
			GetComponent<CapsuleCollider>().enabled = false;
			//	General, Game has Ended
			General._GameOver = true;
		}
	}

}
