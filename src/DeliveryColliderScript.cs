/*
 * Runs a timed unload at a delivery trigger. The Player starts it by staying inside at speed 3 or
 * less, which makes Timer count up, fills the progress bar as Timer / 5 and switches to the
 * secondary camera. At 5 seconds the loaded props swap for the unloaded ones, and a further 2
 * second countdown sets General._GameComplete.
 */
using UnityEngine;

public class DeliveryColliderScript : MonoBehaviour
{
	public GameObject ThingsUnloaded;

	public GameObject ThingsLoaded;

	public GameObject MainCamera;

	public GameObject SecondryCamera;

	public GameObject PlayerVehicle;

	public bool _isLoad;

	public float Timer;

	public UISprite ProgressBar;

	public float Timer2 = 2f;

	private void Awake()
	{
	}

	private void Start()
	{
		ProgressBar.enabled = true;
		ThingsUnloaded.SetActive(false);
		ThingsLoaded.SetActive(true);
		_isLoad = false;
		MainCamera.SetActive(true);
		SecondryCamera.SetActive(false);
	}

	private void Update()
	{
		if (_isLoad)
		{
			Timer += Time.deltaTime;
			// Example: 2.5 seconds inside gives a fill of 0.5.
			ProgressBar.fillAmount = Timer / 5f;
			GetComponent<MeshRenderer>().enabled = false;
			MainCamera.SetActive(false);
			SecondryCamera.SetActive(true);
			if (Timer >= 5f)
			{
				GetComponent<MeshRenderer>().enabled = false;
				ProgressBar.enabled = false;
				ThingsUnloaded.SetActive(true);
				ThingsLoaded.SetActive(false);
				if (Timer2 > 0f)
				{
					Timer2 -= Time.deltaTime;
				}
				if (Timer2 <= 0f)
				{
					General._GameComplete = true;
				}
			}
		}
		if (_isLoad)
		{
			return;
		}
		// Outside the zone, Timer drains at the loading rate and is clamped at 0, so a quick
		// return keeps part of the progress; the mesh and main camera are restored every frame.
		Timer -= Time.deltaTime;
		GetComponent<MeshRenderer>().enabled = true;
		MainCamera.SetActive(true);
		SecondryCamera.SetActive(false);
		ProgressBar.fillAmount = Timer / 5f;
		if (Timer <= 0f)
		{
			Timer = 0f;
		}
	}

	private void OnTriggerStay(Collider Tractor)
	{
		// Only the start is speed-gated: once _isLoad is true it stays true until the Player
		// exits, whatever the speed.
		if (Tractor.gameObject.tag == "Player" && !(PlayerVehicle.GetComponent<RCC_CarControllerV3>().speed > 3f))
		{
			_isLoad = true;
		}
	}

	private void OnTriggerExit(Collider Tractor)
	{
		if (Tractor.gameObject.tag == "Player")
		{
			_isLoad = false;
		}
	}
}
