/*
 * Runs one level's flow. Start sets up the cameras, the UI tweens and the saved steering scheme.
 * Update then counts the level clock down and reacts to the static _GameComplete and _GameOver
 * flags, which trigger scripts and the clock set. Each flag starts a 1 second delay; after it, the
 * gameplay panel tweens out, the result panels tween in and one interstitial is tried from a fixed
 * fallback chain. Completion also writes the next level's unlock key to PlayerPrefs. The public
 * methods are UI button handlers for pause, quit, restart, navigation, camera and control
 * switching.
 */
using admob;
using UnityEngine;
using UnityEngine.Advertisements;

public class General : MonoBehaviour
{
    /// <summary>
    /// Set by every ad branch in the result blocks, which Update re-enters every frame, so at most
    /// one result-screen ad is tried per scene load; only Start clears it.
    /// </summary>
    private bool AdBool;

    public GameObject MainCamera;
    public GameObject SecondryCamera;
    public GameObject PlayerVehicle;
    /// <summary>
    /// Stepped by CheckPointsScript.Counter: entry Counter-1 is hidden and entry Counter is shown.
    /// </summary>
    public GameObject[] CheckPoint;
    public GameObject ButtonControl;
    public GameObject GyroControl;
    public GameObject SteeringControl;

    /// <summary>
    /// Static so trigger scripts can set them; Start clears both because static values carry over
    /// between scene loads.
    /// </summary>
    public static bool _GameComplete;
    public static bool _GameOver;

    public Canvas RccCanvas;
    public UILabel GamePlayTimerLabel;
    /// <summary>
    /// Remaining level time in seconds, taken from the Inspector; it counts down only while
    /// _GameComplete is false.
    /// </summary>
    public float GamePlayTimer;
    [HideInInspector]
    public float Minutes;
    [HideInInspector]
    public float Seconds;
    public TweenScale ObjectivePanel;
    public UILabel ObjectiveText;
    public TweenAlpha MainGamePlayPanel;

    public TweenAlpha PausePanel;
    public TweenPosition PausePanelTopContainer;
    public TweenPosition PausePanelRightContainer;

    public TweenAlpha GameCompletePanel;
    public TweenPosition GameCompleteTopPanel;
    public TweenPosition GameCompleteRightPanel;
    public TweenPosition GameCompleteLeftPanel;
    public TweenPosition GameCompleteBottomPanel;
    [HideInInspector]
    public float GameCompleteTimer;

    public TweenAlpha GameOverPanel;
    public TweenPosition GameOverTopPanel;
    public TweenPosition GameOverBottomPanel1;
    public TweenPosition GameOverBottomPanel2;
    [HideInInspector]
    public float GameOverTimer;

    public TweenPosition QuitPanel;

    private bool Once;

    private void Awake()
    {
        PlayerVehicle = GameObject.FindGameObjectWithTag("Player");
    }

    private void Start()
    {
        // Clears any banner left over from an earlier scene; a top banner returns when the
        // objective panel is closed.
        Admob.Instance().removeBanner("defaultBanner");

        this.MainCamera.SetActive(true);
        this.SecondryCamera.SetActive(false);
        this.AdBool = false;
        // Restores timeScale, which the pause and quit paths set to 0 and which persists across
        // scene loads.
        Time.timeScale = 1f;
        this.GameCompleteTimer = 1f;
        this.GameOverTimer = 1f;
        QualitySettings.SetQualityLevel(1);
        _GameComplete = false;
        _GameOver = false;
        this.Once = false;
        // Only the objective panel plays forward; every other panel is reversed to hidden, and the
        // RCC canvas stays off until CloseObjectiveButton.
        this.ObjectivePanel.PlayForward();
        this.MainGamePlayPanel.PlayReverse();
        this.PausePanel.PlayReverse();
        this.PausePanelTopContainer.PlayReverse();
        this.PausePanelRightContainer.PlayReverse();
        this.GameCompletePanel.PlayReverse();
        this.GameCompleteTopPanel.PlayReverse();
        this.GameCompleteRightPanel.PlayReverse();
        this.GameCompleteLeftPanel.PlayReverse();
        this.GameCompleteBottomPanel.PlayReverse();
        this.GameOverPanel.PlayReverse();
        this.GameOverTopPanel.PlayReverse();
        this.GameOverBottomPanel1.PlayReverse();
        this.GameOverBottomPanel2.PlayReverse();
        this.QuitPanel.PlayReverse();
        RccCanvas.enabled = false;
        // Resets the static checkpoint count so each level starts with the first checkpoint.
        CheckPointsScript.Counter = 0;

        // Objective text is picked by scene name "1" to "10"; any other name leaves the label as
        // it is in the scene.
        if (Application.loadedLevelName == "1")
            ObjectiveText.text = "Take Your Tractor to attach The Trolley, Follow the Path with the help of these CheckPoints.";
        if (Application.loadedLevelName == "2")
            ObjectiveText.text = "Now take the Logs to Carpenter so He Can Cut the Logs Into Small Pieces";
        if (Application.loadedLevelName == "3")
            ObjectiveText.text = "wheat is Needed, Load the sacks of wheat and take them to Harvester";
        if (Application.loadedLevelName == "4")
            ObjectiveText.text = "Take the wheat to the Harvester and Unload.";
        if (Application.loadedLevelName == "5")
            ObjectiveText.text = "Reach to Destination to Drop Gas Drums In Time.";
        if (Application.loadedLevelName == "6")
            ObjectiveText.text = "Go to Carpenter and Pick Wood which he Cut into Little Pieces.";
        if (Application.loadedLevelName == "7")
            ObjectiveText.text = "Take these Woods to Farm.";
        if (Application.loadedLevelName == "8")
            ObjectiveText.text = "Take more Wood to The Carpenter";
        if (Application.loadedLevelName == "9")
            ObjectiveText.text = "Drop Machinery To The Saw Machine Point";
        if (Application.loadedLevelName == "10")
            ObjectiveText.text = "Load Tractor and Take This to Drop Point.";
        // Saved scheme 1 shows the wheel, 2 the buttons and 3 the gyro; an unset key reads 0 and
        // leaves all three as set in the scene.
        if (PlayerPrefs.GetInt("Control") == 1)
        {
            ButtonControl.SetActive(false);
            GyroControl.SetActive(false);
            SteeringControl.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Control") == 2)
        {
            ButtonControl.SetActive(true);
            GyroControl.SetActive(false);
            SteeringControl.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Control") == 3)
        {
            ButtonControl.SetActive(false);
            GyroControl.SetActive(true);
            SteeringControl.SetActive(false);

        }
    }

    private void Update()
    {
        // Applied every frame, so a scheme chosen through SwitchControl takes effect on the next
        // frame. Value 2 (buttons) turns off both the accelerometer and the wheel.
        switch (PlayerPrefs.GetInt("Control"))
        {
            case 3:
                RCC_Settings.Instance.useAccelerometerForSteering = true;
                RCC_Settings.Instance.useSteeringWheelForSteering = false;
                break;
            case 1:
                RCC_Settings.Instance.useAccelerometerForSteering = false;
                RCC_Settings.Instance.useSteeringWheelForSteering = true;
                break;
            case 2:
                RCC_Settings.Instance.useAccelerometerForSteering = false;
                RCC_Settings.Instance.useSteeringWheelForSteering = false;
                break;
        }
        // Example: Counter 2 with three checkpoints hides index 1 and shows index 2. This runs
        // every frame, so repeating it changes nothing.
        if (CheckPointsScript.Counter > 0)
        {
            this.CheckPoint[CheckPointsScript.Counter - 1].SetActive(false);
            if (CheckPointsScript.Counter <= (this.CheckPoint.Length - 1))
            {
                this.CheckPoint[CheckPointsScript.Counter].SetActive(true);
            }
        }
        // Escape freezes time and opens the quit prompt; NoButton reverses this.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Time.timeScale = 0f;
            this.MainGamePlayPanel.PlayReverse();
            this.QuitPanel.PlayForward();
            RccCanvas.enabled = false;
        }
        if (!_GameComplete)
        {
            // deltaTime is scaled, so the clock stops while timeScale is 0.
            GamePlayTimer -= Time.deltaTime;
            // Example: 125.4 seconds gives Minutes 2 and Seconds 5.4, shown as "Timer 2 : 05".
            Minutes = Mathf.Floor(GamePlayTimer / 60);
            Seconds = (GamePlayTimer % 60);
            // Caps values such as 59.7, which the 00 format would round to 60.
            if (Seconds > 59)
                Seconds = 59;
            // When time runs out the display holds at 0 : 00, but GamePlayTimer keeps falling
            // because only _GameComplete stops it.
            if (GamePlayTimer <= 0)
            {
                _GameOver = true;
                Minutes = 0;
                Seconds = 0;
            }
            GamePlayTimerLabel.text = string.Format("Timer {0:0} : {1:00}", Minutes, Seconds);
        }
        if (_GameComplete)
        {
            // During the 1 second delay the RCC canvas is kept off so the vehicle controls
            // disappear at once.
            if (GameCompleteTimer > 0)
            {

                GameCompleteTimer -= Time.deltaTime;
                RccCanvas.enabled = false;
            }
            // This block runs on every later frame: the tweens are replayed and the unlock key is
            // rewritten each time, while AdBool limits the ad to one.
            if (GameCompleteTimer <= 0)
            {
                this.MainGamePlayPanel.PlayReverse();

                this.GameCompletePanel.PlayForward();
                this.GameCompleteTopPanel.PlayForward();
                this.GameCompleteRightPanel.PlayForward();
                this.GameCompleteLeftPanel.PlayForward();
                this.GameCompleteBottomPanel.PlayForward();

                if (!AdBool)
                {
                    Admob.Instance().removeBanner("defaultBanner");
                    Admob.Instance().showBannerRelative(new AdSize(320, 100), AdPosition.MIDDLE_LEFT, 0, "defaultBanner");

                    // The first ready network in this order is shown; the last fallback is called
                    // without a readiness check.
                    if(Vungle.isAdvertAvailable("YOUR_VUNGLE_PLACEMENT_ID"))
                    {
                        Vungle.playAd("YOUR_VUNGLE_PLACEMENT_ID");
                        Vungle.loadAd("YOUR_VUNGLE_PLACEMENT_ID");
                        AdBool = true;
                    }
                    else if (Admob.Instance().isInterstitialReady())
                    {
                        Admob.Instance().showInterstitial();
                        Admob.Instance().loadInterstitial();
                        AdBool = true;
                    }

                    else if (Advertisement.IsReady())
                    {
                        Advertisement.Show();
                        AdBool = true;
                    }
                    else if (Heyzap.HZInterstitialAd.IsAvailable())
                    {
                        Heyzap.HZInterstitialAd.Show();
                        Heyzap.HZInterstitialAd.Fetch();
                        AdBool = true;
                    }
                    else
                    {
                        AppLovin.ShowInterstitial();
                        AppLovin.PreloadInterstitial();
                        AdBool = true;
                    }
                }
                // Completing scene "n" sets key Level0(n+1), for example scene 3 sets Level04;
                // scene "10" writes no key.
                if (Application.loadedLevelName == "1")
                    PlayerPrefs.SetInt("Level02", 1);
                if (Application.loadedLevelName == "2")
                    PlayerPrefs.SetInt("Level03", 1);
                if (Application.loadedLevelName == "3")
                    PlayerPrefs.SetInt("Level04", 1);
                if (Application.loadedLevelName == "4")
                    PlayerPrefs.SetInt("Level05", 1);
                if (Application.loadedLevelName == "5")
                    PlayerPrefs.SetInt("Level06", 1);
                if (Application.loadedLevelName == "6")
                    PlayerPrefs.SetInt("Level07", 1);
                if (Application.loadedLevelName == "7")
                    PlayerPrefs.SetInt("Level08", 1);
                if (Application.loadedLevelName == "8")
                    PlayerPrefs.SetInt("Level09", 1);
                if (Application.loadedLevelName == "9")
                    PlayerPrefs.SetInt("Level10", 1);
            }
        }
        // Game over uses the same 1 second delay and AdBool guard, with a different ad order and
        // no unlock.
        if (_GameOver)
        {
            if (GameOverTimer > 0)
            {

                GameOverTimer -= Time.deltaTime;
                RccCanvas.enabled = false;
            }
            if (GameOverTimer <= 0)
            {
                this.MainGamePlayPanel.PlayReverse();

                this.GameOverPanel.PlayForward();
                this.GameOverTopPanel.PlayForward();
                this.GameOverBottomPanel1.PlayForward();
                this.GameOverBottomPanel2.PlayForward();
                if (!AdBool)
                {
                    Admob.Instance().removeBanner("defaultBanner");
                    Admob.Instance().showBannerRelative(new AdSize(320, 100), AdPosition.MIDDLE_LEFT, 0, "defaultBanner");

                    // The fallback order here differs from the completion chain, and StartApp is
                    // the unchecked last resort.
                    if (Heyzap.HZInterstitialAd.IsAvailable())
                    {
                        Heyzap.HZInterstitialAd.Show();
                        Heyzap.HZInterstitialAd.Fetch();
                        AdBool = true;
                    }

                    else if (Admob.Instance().isInterstitialReady())
                    {
                        Admob.Instance().showInterstitial();
                        Admob.Instance().loadInterstitial();
                        AdBool = true;
                    }

                    else if (Vungle.isAdvertAvailable("YOUR_VUNGLE_PLACEMENT_ID"))
                    {
                        Vungle.playAd("YOUR_VUNGLE_PLACEMENT_ID");
                        Vungle.loadAd("YOUR_VUNGLE_PLACEMENT_ID");
                        AdBool = true;
                    }
                    else
                    {
                        StartApp.StartAppWrapper.showAd();
                        StartApp.StartAppWrapper.loadAd();
                        AdBool = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Toggles between the two cameras, using whether the main camera is active in the hierarchy.
    /// </summary>
    public void SwitchCamera()
    {
        if (this.MainCamera.activeInHierarchy)
        {
            this.MainCamera.SetActive(false);
            this.SecondryCamera.SetActive(true);
        }
        else
        {
            this.MainCamera.SetActive(true);
            this.SecondryCamera.SetActive(false);
        }
    }

    /// <summary>
    /// Cycles buttons to gyro to wheel and back to buttons, and saves the new scheme for Update to
    /// apply to the RCC steering flags; if no control set is active, nothing changes.
    /// </summary>
    public void SwitchControl()
    {
        if (this.ButtonControl.activeInHierarchy)
        {
            PlayerPrefs.SetInt("Control", 3);
            SteeringControl.SetActive(false);
            ButtonControl.SetActive(false);
            GyroControl.SetActive(true);
        }
        else if (this.SteeringControl.activeInHierarchy)
        {
            PlayerPrefs.SetInt("Control", 2);
            ButtonControl.SetActive(true);
            GyroControl.SetActive(false);
            SteeringControl.SetActive(false);
        }
        else if (this.GyroControl.activeInHierarchy)
        {
            PlayerPrefs.SetInt("Control", 1);
            GyroControl.SetActive(false);
            ButtonControl.SetActive(false);
            SteeringControl.SetActive(true);
        }
    }

    /// <summary>
    /// Each press freezes time and tries an ad; pause ads have no AdBool guard, unlike the result
    /// screens.
    /// </summary>
    public void PauseButton()
    {
        Admob.Instance().removeBanner("defaultBanner");

        Time.timeScale = 0f;
        Admob.Instance().showBannerRelative(new AdSize(320, 100), AdPosition.MIDDLE_LEFT, 0, "defaultBanner");
        if (Vungle.isAdvertAvailable("YOUR_VUNGLE_PLACEMENT_ID"))
        {
            Vungle.playAd("YOUR_VUNGLE_PLACEMENT_ID");
            Vungle.loadAd("YOUR_VUNGLE_PLACEMENT_ID");
        }
        else if (Heyzap.HZInterstitialAd.IsAvailable())
        {
            Heyzap.HZInterstitialAd.Show();
            Heyzap.HZInterstitialAd.Fetch();
        }
        else if (Admob.Instance().isInterstitialReady())
        {
            Admob.Instance().showInterstitial();
            Admob.Instance().loadInterstitial();
        }

        else if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            StartApp.StartAppWrapper.showAd();
            StartApp.StartAppWrapper.loadAd();
        }

        this.MainGamePlayPanel.PlayReverse();
        this.PausePanel.PlayForward();
        this.PausePanelTopContainer.PlayForward();
        this.PausePanelRightContainer.PlayForward();
        RccCanvas.enabled = false;
    }

    /// <summary>
    /// Undoes PauseButton's time freeze and panels, and moves the banner back to the top.
    /// </summary>
    public void ContinueButton()
    {

        Admob.Instance().removeBanner("defaultBanner");
        Time.timeScale = 1f;
        this.MainGamePlayPanel.PlayForward();
        this.PausePanel.PlayReverse();
        this.PausePanelTopContainer.PlayReverse();
        this.PausePanelRightContainer.PlayReverse();
        RccCanvas.enabled = true;
        Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_CENTER, 0, "defaultBanner");

    }

    /// <summary>
    /// Reloads the current build index; Start then resets the static flags and the counter.
    /// </summary>
    public void RestartButton()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Relies on levels being at consecutive build indexes.
    /// </summary>
    public void NextLevelButton()
    {
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    public void HomeButton()
    {

        Admob.Instance().removeBanner("defaultBanner");
        // LevelToLoad 0 is the scene that the Loading script opens next; build index 11 is then
        // loaded.
        MainMenuScript.LevelToLoad = 0;
        Application.LoadLevel(11);

    }

    public void YesButton()
    {
        // Confirms the quit prompt opened by Escape.
        Application.Quit();
    }

    public void NoButton()
    {
        // Cancels the quit prompt and resumes play.
        Time.timeScale = 1f;
        this.MainGamePlayPanel.PlayForward();
        this.QuitPanel.PlayReverse();
        RccCanvas.enabled = true;
    }

    /// <summary>
    /// Dismisses the objective shown at Start and hands control to the player by enabling the RCC
    /// canvas.
    /// </summary>
    public void CloseObjectiveButton()
    {
        this.ObjectivePanel.PlayReverse();
        this.MainGamePlayPanel.PlayForward();
        RccCanvas.enabled = true;
        Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_CENTER, 0, "defaultBanner");
    }
}
