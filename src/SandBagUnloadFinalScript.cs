/*
 * A trigger zone that unloads sandbags, driven only by the Player-tagged collider. While the
 * player stays inside, Timer fills ProgressBar over five seconds and the secondary camera is
 * shown. Leaving drains the timer and restores the main camera. At five seconds the zone hides
 * itself, swaps BagsToUnLoad for BagsUnLoaded, and sets General._GameComplete once Timer2 runs
 * out.
 */
using UnityEngine;

public class SandBagUnloadFinalScript : MonoBehaviour {

	public GameObject BagsToUnLoad;
	public GameObject BagsUnLoaded;
	public GameObject MainCamera;
	public GameObject SecondryCamera;
	public GameObject PlayerVehicle;
	public bool _isLoad;
	public float Timer;
	public UISprite ProgressBar;
	public float Timer2 = 2f;

	void Awake ()
	{
		PlayerVehicle = GameObject.FindGameObjectWithTag ("Player");
	}

	// Use this for initialization
	void Start () {
		BagsUnLoaded.SetActive (false);
		BagsToUnLoad.SetActive (true);
		_isLoad = false;
		MainCamera.SetActive(true);
		SecondryCamera.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {

		if (_isLoad) {
			Timer += Time.deltaTime;
			// At Timer 4, fillAmount is 0.8, and it reaches full at five.
			ProgressBar.fillAmount = Timer/5f;
			MainCamera.SetActive(false);
			SecondryCamera.SetActive (true);
			if (Timer >= 5f) {
				gameObject.GetComponent<MeshRenderer>().enabled = false;
				gameObject.GetComponent<BoxCollider>().enabled = false;
				ProgressBar.enabled = false;
				BagsUnLoaded.SetActive(true);
				BagsToUnLoad.SetActive(false);
				if (Timer2 > 0f) {
					Timer2-=Time.deltaTime;
				}
				if (Timer2 <= 0f) {
					General._GameComplete = true;
				}
			}
		} if (!_isLoad) {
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
			_isLoad = true;
		}
	}

	/// <summary>
	/// This resets to the main camera immediately, while the bar keeps draining over the following
	/// frames.
	/// </summary>
	void OnTriggerExit (Collider Tractor)
	{
		if (Tractor.gameObject.tag == "Player") {
			_isLoad = false;
			MainCamera.SetActive(true);
			SecondryCamera.SetActive (false);
		}
	}

}
