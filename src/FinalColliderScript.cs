/*
 * Runs a timed unload zone for logs. While the Player is inside, Timer counts up, the bar fills as
 * Timer / 5 and the secondary camera shows. At 5 seconds the zone's mesh, collider and bar are
 * hidden and the unloaded logs replace the loaded ones. After 2 more seconds General._GameComplete
 * is set. Leaving the zone restores the main camera and drains Timer, clamped at 0.
 */
using UnityEngine;

public class FinalColliderScript : MonoBehaviour
{
	public GameObject LogsUnLoaded;

	public GameObject LogsLoaded;

	public GameObject MainCamera;

	public GameObject SecondryCamera;

	public GameObject PlayerVehicle;

	public bool _isLoad;

	public float Timer;

	public UISprite ProgressBar;

	public float Timer2 = 2f;

	private void Awake()
	{
		// Overwrites any Inspector value with the first object tagged Player.
		PlayerVehicle = GameObject.FindGameObjectWithTag("Player");
	}

	private void Start()
	{
		LogsUnLoaded.SetActive(false);
		LogsLoaded.SetActive(true);
		_isLoad = false;
		MainCamera.SetActive(true);
		SecondryCamera.SetActive(false);
	}

	private void Update()
	{
		if (_isLoad)
		{
			Timer += Time.deltaTime;
			ProgressBar.fillAmount = Timer / 5f;
			MainCamera.SetActive(false);
			SecondryCamera.SetActive(true);
			if (Timer >= 5f)
			{
				GetComponent<MeshRenderer>().enabled = false;
				// The box collider is also switched off here, so the finished zone is hidden along
				// with its trigger.
				GetComponent<BoxCollider>().enabled = false;
				ProgressBar.enabled = false;
				LogsUnLoaded.SetActive(true);
				LogsLoaded.SetActive(false);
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
		// Example: after 3 seconds inside and 1 second outside, Timer is 2 and the fill is 0.4.
		Timer -= Time.deltaTime;
		ProgressBar.fillAmount = Timer / 5f;
		if (Timer <= 0f)
		{
			Timer = 0f;
		}
	}

	private void OnTriggerStay(Collider Tractor)
	{
		if (Tractor.gameObject.tag == "Player")
		{
			_isLoad = true;
		}
	}

	private void OnTriggerExit(Collider Tractor)
	{
		if (Tractor.gameObject.tag == "Player")
		{
			_isLoad = false;
			MainCamera.SetActive(true);
			SecondryCamera.SetActive(false);
		}
	}
}
