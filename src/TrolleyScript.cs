/*
 * A trigger zone for hitching the trolley. While the Player-tagged collider stays inside, Timer
 * fills ProgressBar over five seconds and the secondary camera is shown. Leaving drains the timer
 * and restores the main camera. At five seconds the zone hides itself and swaps TrolleyToAttach
 * for TrolleyAttached. General._GameComplete is then set after Timer2 counts down.
 */
using UnityEngine;

public class TrolleyScript : MonoBehaviour {
	
	public GameObject TrolleyToAttach;
	public GameObject TrolleyAttached;
	public GameObject MainCamera;
	public GameObject SecondryCamera;
	public GameObject PlayerVehicle;
	public bool _isAttach;
	public float Timer;
	public UISprite ProgressBar;
	public float Timer2 = 2f;

	void Awake ()
	{
		PlayerVehicle = GameObject.FindGameObjectWithTag ("Player");
	}
	void OnEnabled() {
	}

	void Start () {
		TrolleyAttached.SetActive (false);
		TrolleyToAttach.SetActive (true);
		_isAttach = false;
		MainCamera.SetActive (true);
		SecondryCamera.SetActive (false);
	}

	void Update () {

		if (_isAttach) {
			Timer += Time.deltaTime;
			ProgressBar.fillAmount = Timer/5f;
			MainCamera.SetActive(false);
			SecondryCamera.SetActive (true);
			if (Timer >= 5f) {
				gameObject.GetComponent<MeshRenderer>().enabled = false;
				gameObject.GetComponent<BoxCollider>().enabled = false;
				ProgressBar.enabled = false;
				TrolleyAttached.SetActive(true);
				TrolleyToAttach.SetActive(false);
				// During the Timer2 countdown, each frame first switches to the secondary camera
				// and then back to the main one here. The main camera therefore stays active while
				// the attached trolley is shown.
				if (Timer2 > 0f) {
					Timer2-=Time.deltaTime;
					MainCamera.SetActive(true);
					SecondryCamera.SetActive (false);
				}
				if (Timer2 <= 0f) {
					General._GameComplete = true;
				}
			}
		} if (!_isAttach) {
			// Timer never drops below zero, so the next attempt always takes at most five seconds.
			Timer -= Time.deltaTime;
			ProgressBar.fillAmount = Timer/5f;
				if (Timer <= 0f) {
					Timer = 0f;
				}
		}
	}
	
	void OnTriggerStay (Collider Tractor)
	{
		if (Tractor.gameObject.tag == "Player") {
			_isAttach = true;
		}
	}
	
	void OnTriggerExit (Collider Tractor)
	{
		if (Tractor.gameObject.tag == "Player") {
			_isAttach = false;
			MainCamera.SetActive(true);
			SecondryCamera.SetActive (false);
		}
	}



	
}
