/*
 * A trigger zone for loading sandbags onto the tractor or its trailer. OnTriggerStay and
 * OnTriggerExit set _isLoad, and Update reads it each frame. While it is true, Timer climbs toward
 * five seconds, fills ProgressBar and shows the secondary camera. At five seconds the zone hides
 * its own mesh and collider and swaps BagsToLoad for BagsLoaded. Timer2 then counts down before
 * General._GameComplete is set.
 */
using UnityEngine;

public class SandBagFinalCollider : MonoBehaviour {

	public GameObject BagsToLoad;
	public GameObject BagsLoaded;
	public GameObject MainCamera;
	public GameObject SecondryCamera;
	public GameObject PlayerVehicle;
	public bool _isLoad;
	public float Timer;
	public UISprite ProgressBar;
	public float Timer2 = 2f;

	void Awake()
	{
		PlayerVehicle = GameObject.FindGameObjectWithTag ("Player");
	}

	// Use this for initialization
	void Start () {
		BagsLoaded.SetActive (false);
		BagsToLoad.SetActive (true);
		_isLoad = false;
		MainCamera.SetActive(true);
		SecondryCamera.SetActive (false);
	}

	// Update is called once per frame
	void Update () {

		// The bar fill is Timer divided by five, so Timer 2.5 gives a half-full bar.
		if (_isLoad) {
			Timer += Time.deltaTime;
			ProgressBar.fillAmount = Timer/5f;
			MainCamera.SetActive(false);
			SecondryCamera.SetActive (true);
			if (Timer >= 5f) {
				gameObject.GetComponent<MeshRenderer>().enabled = false;
				gameObject.GetComponent<BoxCollider>().enabled = false;
				ProgressBar.enabled = false;
				BagsLoaded.SetActive(true);
				BagsToLoad.SetActive(false);
				// Timer2 only starts counting once Timer has reached five, so completion comes
				// Timer2 seconds after the bags appear loaded.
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

	/// <summary>
	/// OnTriggerStay runs every physics step while either a Trailer-tagged or a Player-tagged
	/// collider overlaps. Colliders with other tags never change _isLoad.
	/// </summary>
	void OnTriggerStay (Collider Tractor)
	{
		if (Tractor.gameObject.tag == "Trailer") {
			_isLoad = true;
		}
		if (Tractor.gameObject.tag == "Player") {
			_isLoad = true;
		}
	}

	/// <summary>
	/// When one tagged collider leaves, loading stops even if the other is still inside, until its
	/// next OnTriggerStay sets _isLoad again.
	/// </summary>
	void OnTriggerExit (Collider Tractor)
	{
		if (Tractor.gameObject.tag == "Trailer") {
			_isLoad = false;
			MainCamera.SetActive(true);
			SecondryCamera.SetActive (false);
		}
		if (Tractor.gameObject.tag == "Player") {
			_isLoad = false;
			MainCamera.SetActive(true);
			SecondryCamera.SetActive (false);
		}
	}

}
