/*
 * Runs a timed pickup zone for logs. While the Player is in the trigger, Timer counts up, the
 * progress bar fills as Timer / 5 and the secondary camera is shown. At 5 seconds the zone's mesh,
 * collider and bar are hidden, and the loaded logs replace the ones waiting to be loaded. Two
 * seconds later General._GameComplete is set. Leaving early restores the main camera and drains
 * Timer at the same rate, clamped at 0, so part of the progress remains on return.
 */
using UnityEngine;

public class LevelSixCollider : MonoBehaviour
{
    public GameObject LogsToLoad;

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
        PlayerVehicle = GameObject.FindGameObjectWithTag("Player");
    }

    private void Start()
    {
        LogsLoaded.SetActive(false);
        LogsToLoad.SetActive(true);
        _isLoad = false;
        MainCamera.SetActive(true);
        SecondryCamera.SetActive(false);
    }

    private void Update()
    {
        if (_isLoad)
        {
            Timer += Time.deltaTime;
            // Example: 3 seconds inside gives a fill of 0.6, and 1 second outside then drops it to
            // 0.4.
            ProgressBar.fillAmount = Timer / 5;
            MainCamera.SetActive(false);
            SecondryCamera.SetActive(true);
            // The 2 second completion countdown runs only once the 5 second load is done.
            if (Timer >= 5)
            {
                GetComponent<MeshRenderer>().enabled = false;
                GetComponent<BoxCollider>().enabled = false;
                ProgressBar.enabled = false;
                LogsLoaded.SetActive(true);
                LogsToLoad.SetActive(false);
                if (Timer2 > 0)
                {
                    Timer2 -= Time.deltaTime;
                }
                if (Timer2 <= 0)
                {
                    General._GameComplete = true;

                }
            }
        }
        // Nothing changes _isLoad during Update, so this branch runs exactly when the loading
        // branch above did not.
        if (!_isLoad)
        {
            Timer -= Time.deltaTime;
            ProgressBar.fillAmount = Timer / 5;
            if (Timer <= 0)
            {
                Timer = 0;
            }
        }
    }

    /// <summary>
    /// OnTriggerStay fires on every physics step the Player is inside, so loading resumes without
    /// needing a fresh entry.
    /// </summary>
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
