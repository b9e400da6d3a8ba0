/*
 * Plays the game's jobs end to end, one xUnit test per behaviour. Each test starts a scene by
 * number through Program.Start, feeds text commands such as click, wait, enter, leave, speed and
 * drive to Program.Do in order, and then checks objects looked up by name through Engine.Find.
 * Panels are read from their tween direction flag, the timer and progress bar from label and
 * sprite components, and ad activity from lines printed to the console. The constructor resets
 * saved preferences and the quit flag and captures console output for each test; tests run one at
 * a time because they share this static state.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of the game, each played through the start program as its commands do.
/// </summary>
public class JobTests
{
    /// <summary>
    /// The ten level button names; the menu tests expect every one of them to tween in when the
    /// level panel opens.
    /// </summary>
    private static readonly string[] LevelButtons = "One Two Three Four Five Six Seven Eight Nine Ten".Split(' ');
    /// <summary>
    /// The three steering control panels; the level tests assert that exactly one of them is active
    /// at a time.
    /// </summary>
    private static readonly string[] ControlPanels = { "ButtonControl", "GyroControl", "SteeringControl" };
    /// <summary>
    /// Collects everything the game prints during one test, so Count and LastBanner can search it.
    /// </summary>
    private readonly StringWriter screen = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test and no saved
    /// value, quit request or printed line carries over.
    /// </summary>
    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        Application.quitRequested = false;
        // Console lines from the game go into screen from here on, which is what makes the ad-line
        // counts per test.
        Console.SetOut(screen);
    }

    /// <summary>
    /// Starting a scene again inside a test replaces the previous one, which lets a test compare
    /// two starts, for example with and without a saved value.
    /// </summary>
    private static void Play(int scene, params string[] commands)
    {
        Program.Start(scene);
        // Commands run in the given order, and waits advance game time, so later commands see the
        // effects of earlier ones.
        Run(commands);
    }

    private static void Run(params string[] commands)
    {
        foreach (var command in commands)
            Program.Do(command);
    }

    /// <summary>
    /// Every helper below looks objects up by name; a missing name fails inside Engine.Find or
    /// GetComponent, not in the assertion.
    /// </summary>
    private static GameObject O(string name) => Engine.Find(name);
    private static T C<T>(string name) => O(name).GetComponent<T>();
    /// <summary>
    /// True only after the panel's last tween played forward; a panel never tweened reads false, as
    /// does one played in reverse.
    /// </summary>
    private static bool In(string panel) => C<UITweener>(panel).forward;
    private static string Timer => C<UILabel>("GamePlayTimerLabel").text;
    private static float Fill => C<UISprite>("ProgressBar").fillAmount;
    /// <summary>
    /// TrimEnd strips a trailing carriage return, so a line like "ad startapp show" counts only
    /// when it matches whole, not as a prefix of a longer line.
    /// </summary>
    private int Count(string line) => screen.ToString().Split('\n').Count(l => l.TrimEnd() == line);
    /// <summary>
    /// Last throws if no banner line was printed, so a test using this also fails when no banner
    /// was requested.
    /// </summary>
    private string LastBanner => screen.ToString().Split('\n').Last(l => l.Contains("banner defaultBanner")).TrimEnd();

    // Menu

    [Fact]
    public void MenuOpensWithOnlyTheMainPanelStartedAdsAndTheSavedVolume()
    {
        // With preferences cleared, the slider starts at 0.75, quality at level 0, and each ad
        // network line is printed exactly once.
        Play(0);
        Assert.True(In("MainPanel"));
        Assert.All(LevelButtons.Concat(new[] { "SettingsPanel", "LevelsPanelOneToTen", "LockWidgetTwoToTen", "QuitPanel" }), p => Assert.False(In(p)));
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.All(new[] { "admob init", "unity init", "heyzap start", "startapp init", "applovin init", "vungle init", "admob banner defaultBanner 320x100 at TOP_CENTER" },
            line => Assert.Equal(1, Count("ad " + line)));
        Assert.Equal(0.75f, C<UISlider>("SoundSlider").value);

        // A saved VOLUME of 0.3 is picked up on the next start instead of the 0.75 default.
        PlayerPrefs.SetFloat("VOLUME", 0.3f);
        Play(0);
        Assert.Equal(0.3f, C<UISlider>("SoundSlider").value);
    }

    [Fact]
    public void SoundSliderSetsAndSavesTheVolume()
    {
        // The short wait lets the slider value reach both the listener volume and the saved VOLUME
        // key.
        Play(0, "slide 0.4", "wait 0.02");
        Assert.Equal(0.4f, AudioListener.volume);
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("VOLUME"));
    }

    [Fact]
    public void SettingsButtonsSetTheQualityAndClose()
    {
        Play(0);
        // Button names are used as they stand. Each button sets its quality index (1, 3 or 5) and
        // closes the panel, so SettingsButton is clicked again on every pass.
        foreach (var (button, level) in new[] { ("LowQualityButon", 1), ("MediumQualityButon", 3), ("HighQualityButon", 5) })
        {
            Run("click SettingsButton");
            Assert.True(In("SettingsPanel"));
            Run("click " + button);
            Assert.Equal(level, QualitySettings.GetQualityLevel());
            Assert.False(In("SettingsPanel"));
        }
        Run("click SettingsButton", "click CloseSettingsButton");
        Assert.False(In("SettingsPanel"));
    }

    [Fact]
    public void PlayOpensTheLevelPanelAndEndsTheForcedGyroControlAndBackReturns()
    {
        Play(0);
        // Starting the menu stores Control 3. The test then writes 1 and waits to check that the
        // value is not forced back after Play is clicked.
        Assert.Equal(3, PlayerPrefs.GetInt("Control"));
        Run("click PlayButton");
        Assert.All(LevelButtons.Append("LevelsPanelOneToTen"), p => Assert.True(In(p)));
        Assert.False(In("MainPanel"));
        PlayerPrefs.SetInt("Control", 1);
        Run("wait 0.02");
        Assert.Equal(1, PlayerPrefs.GetInt("Control"));

        Run("click BackFromLevelsPanelOneToTenToMain");
        Assert.True(In("MainPanel"));
        Assert.False(In("LevelsPanelOneToTen"));
    }

    [Fact]
    public void LevelButtonsOpenTheLoadingSceneForUnlockedLevelsOnly()
    {
        // Only Level02 is marked unlocked. Level03 keeps its lock and a click leaves scene 0
        // loaded, while level 1 opens with no saved key at all.
        PlayerPrefs.SetInt("Level02", 1);
        Play(0);
        Assert.False(C<UISprite>("LevelLock02").enabled);
        Assert.True(C<UISprite>("LevelLock03").enabled);
        Run("click Level03", "wait 0.02");
        Assert.Equal(0, Application.loadedLevel);
        Run("click Level02", "wait 0.02");
        // A playable level goes through scene 11 first, with the chosen number kept in
        // LevelToLoad.
        Assert.Equal((11, 2), (Application.loadedLevel, MainMenuScript.LevelToLoad));

        Play(0, "click Level01", "wait 0.02");
        Assert.Equal((11, 1), (Application.loadedLevel, MainMenuScript.LevelToLoad));
    }

    [Fact]
    public void ExitDialogClosesOrQuits()
    {
        Play(0, "click ExitButton");
        Assert.True(In("QuitPanel"));
        Run("click NoButton");
        Assert.False(In("QuitPanel"));
        Assert.False(Application.quitRequested);
        Run("click YesButton");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void LinkButtonsOpenTheirAddresses()
    {
        Play(0);
        // Select is lazy, so ToList runs the three clicks once, in order, before the two
        // assertions enumerate the list.
        var urls = new[] { "MoreButton", "RateUs", "PrivacyPolicyButton" }.Select(button =>
        {
            Run("click " + button);
            return Application.openedURL;
        }).ToList();
        Assert.All(urls, url => Assert.StartsWith("https://", url));
        Assert.Equal(3, urls.Distinct().Count());
    }

    // Loading

    [Fact]
    public void LoadingTriesAnAdAfterOneSecondAndOpensTheChosenLevel()
    {
        // At 0.9 seconds scene 11 is still loaded. By 1.1 seconds the chosen scene 1 is open and
        // one startapp ad has been shown.
        Play(0, "click Level01", "wait 0.9");
        Assert.Equal(11, Application.loadedLevel);
        Run("wait 0.2");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, Count("ad startapp show"));
    }

    // Level

    [Fact]
    public void LevelStartsWithItsObjectiveTheSavedControlPanelAndCloseObjectiveStartsPlay()
    {
        // Control 1 maps to SteeringControl, 2 to ButtonControl and 3 to GyroControl. The
        // objective checks that follow apply to the last pass, scene 3.
        foreach (var (control, panel) in new[] { (1, "SteeringControl"), (2, "ButtonControl"), (3, "GyroControl") })
        {
            PlayerPrefs.SetInt("Control", control);
            Play(3);
            Assert.Single(ControlPanels, p => O(p).activeSelf);
            Assert.True(O(panel).activeSelf);
        }
        Assert.StartsWith("wheat is Needed", C<UILabel>("ObjectiveText").text);
        Assert.True(In("ObjectivePanel"));
        // Every tween other than the objective panel must still be out when the level opens.
        Assert.All(Engine.Objects.SelectMany(o => o.GetComponents<UITweener>()).Where(t => t.gameObject.name != "ObjectivePanel"), t => Assert.False(t.forward));
        Assert.False(C<Canvas>("RccCanvas").enabled);

        // Closing the objective is what brings in the gameplay panel and enables the vehicle
        // canvas.
        Run("click CloseObjectiveButton");
        Assert.False(In("ObjectivePanel"));
        Assert.True(In("MainGamePlayPanel"));
        Assert.True(C<Canvas>("RccCanvas").enabled);
    }

    [Fact]
    public void CountdownShowsTheTimeLeftAndRunningOutLosesWithOneAd()
    {
        // The countdown starts from two minutes: one second in, it reads 1 : 59, and after 120.1
        // seconds it reads 0 : 00 with _GameOver set. The lose panel and a single ad follow about
        // a second later.
        Play(1, "wait 1");
        Assert.Equal("Timer 1 : 59", Timer);
        Run("wait 119.1");
        Assert.Equal("Timer 0 : 00", Timer);
        Assert.True(General._GameOver);
        Run("wait 1.1");
        Assert.True(In("GameOverPanel"));
        Assert.Equal(1, Count("ad startapp show"));
    }

    [Fact]
    public void EnteringTheActiveCheckpointShowsTheNextAndHiddenOnesAreNotReached()
    {
        // A checkpoint that is not yet shown ignores entry, so CheckPoint1 stays the active one
        // until it is entered.
        Play(1, "enter CheckPoint2", "wait 0.02");
        Assert.True(O("CheckPoint1").activeSelf);
        Assert.False(O("CheckPoint2").activeSelf);
        Run("enter CheckPoint1", "wait 0.02");
        Assert.False(O("CheckPoint1").activeSelf);
        Assert.True(O("CheckPoint2").activeSelf);
    }

    [Fact]
    public void CompletingStopsTheCountdownShowsTheWinPanelWithOneAdAndUnlocksTheNextLevel()
    {
        // The zone job completes within 7.2 seconds. The timer text then stays frozen, and the win
        // panel arrives between 0.5 and 1.5 seconds later.
        Play(1, "click CloseObjectiveButton", "enter Zone", "wait 7.2");
        Assert.True(General._GameComplete);
        var timer = Timer;
        Run("wait 0.5");
        Assert.Equal(timer, Timer);
        Assert.False(In("GameCompletePanel"));
        Run("wait 1");
        Assert.True(In("GameCompletePanel"));
        Assert.False(In("MainGamePlayPanel"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level02"));
        Assert.Equal(1, Count("ad applovin show interstitial"));
        Assert.EndsWith("at MIDDLE_LEFT", LastBanner);

        // Level 9's job unlocks Level10, and needs up to 8.5 seconds.
        Play(9, "enter Zone", "wait 8.5");
        Assert.Equal(1, PlayerPrefs.GetInt("Level10"));
    }

    [Fact]
    public void HittingThePigKillsItAndLosesWithOneAd()
    {
        // The hit plays the death clip and turns the pig's collider off at once, and the lose
        // panel appears between 0.9 and 1.9 seconds after.
        Play(1, "hit Pig");
        Assert.Equal("death", C<Animation>("Pig").clip);
        Assert.False(C<CapsuleCollider>("Pig").enabled);
        Run("wait 0.9");
        Assert.False(In("GameOverPanel"));
        Run("wait 1");
        Assert.True(In("GameOverPanel"));
        Assert.Equal(1, Count("ad startapp show"));
        Assert.EndsWith("at MIDDLE_LEFT", LastBanner);
    }

    [Fact]
    public void PauseFreezesTimeUntilContinue()
    {
        // With timeScale at 0, the two-second wait does not move the timer past 1 : 59.
        Play(1, "click CloseObjectiveButton", "click PauseButton", "wait 2");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Timer 1 : 59", Timer);
        Assert.True(In("PausePanel"));
        Assert.False(In("MainGamePlayPanel"));
        Run("click ContinueButton");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(In("PausePanel"));
        Assert.True(In("MainGamePlayPanel"));
    }

    [Fact]
    public void BackKeyFreezesTimeAndOpensTheQuitPanel()
    {
        // Escape also pauses time, and answering No sets the time scale back to 1.
        Play(1, "key Escape");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(In("QuitPanel"));
        Run("click NoButton");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(In("QuitPanel"));
        Run("click YesButton");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void RestartReloadsNextOpensTheNextSceneAndHomeGoesToTheMenu()
    {
        // Reloading scene 2 brings back CheckPoint1, which entering it had hidden. Home goes
        // through scene 11 before the menu, scene 0.
        Play(2, "enter CheckPoint1", "wait 0.02", "click RestartButton", "wait 0.02");
        Assert.Equal(2, Application.loadedLevel);
        Assert.True(O("CheckPoint1").activeSelf);
        Run("click NextLevelButton", "wait 0.02");
        Assert.Equal(3, Application.loadedLevel);
        Run("click HomeButton", "wait 0.02");
        Assert.Equal(11, Application.loadedLevel);
        Run("wait 1.1");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void SwitchCameraSwapsTheCameras()
    {
        Play(1, "click SwitchCamera");
        Assert.Equal((false, true), (O("MainCamera").activeSelf, O("SecondryCamera").activeSelf));
        Run("click SwitchCamera");
        Assert.Equal((true, false), (O("MainCamera").activeSelf, O("SecondryCamera").activeSelf));
    }

    [Fact]
    public void SwitchControlCyclesThePanelsAndTheVehicleSteersByThePanelShown()
    {
        // Switching with no saved Control leaves the key unset. From Control 2, the cycle runs 2
        // to 3 to 1 to 2, setting the two steering flags to match each panel.
        Play(1, "click SwitchControl");
        Assert.False(PlayerPrefs.HasKey("Control"));

        PlayerPrefs.SetInt("Control", 2);
        Play(1);
        foreach (var (panel, control, accelerometer, wheel) in new[] { ("GyroControl", 3, true, false), ("SteeringControl", 1, false, true), ("ButtonControl", 2, false, false) })
        {
            Run("click SwitchControl", "wait 0.02");
            Assert.Single(ControlPanels, p => O(p).activeSelf);
            Assert.True(O(panel).activeSelf);
            Assert.Equal(control, PlayerPrefs.GetInt("Control"));
            Assert.Equal((accelerometer, wheel), (RCC_Settings.Instance.useAccelerometerForSteering, RCC_Settings.Instance.useSteeringWheelForSteering));
        }
    }

    // Zones

    [Fact]
    public void TrolleyZoneAttachesTheTrolleyWithTheMainCameraBackDuringTheWait()
    {
        // The bar fills at about 0.2 per second, so it reads 0.2 after one second and finishes
        // near 5 seconds. The camera swap lasts only while loading, and completion comes about 2
        // seconds after that.
        Play(1, "enter Zone", "wait 1");
        Assert.Equal((false, true), (O("MainCamera").activeSelf, O("SecondryCamera").activeSelf));
        Assert.Equal(0.2f, Fill, 2);
        Run("wait 4.1");
        Assert.Equal((true, false), (O("TrolleyAttached").activeSelf, O("TrolleyToAttach").activeSelf));
        Assert.Equal((true, false), (O("MainCamera").activeSelf, O("SecondryCamera").activeSelf));
        Assert.False(General._GameComplete);
        Run("wait 2");
        Assert.True(General._GameComplete);
    }

    [Fact]
    public void FinalZoneUnloadsTheLogsAndCompletesWithItsColliderOff()
    {
        // Here unloading finishes within 5.1 seconds and the zone's collider is turned off. The
        // game then completes about 2 seconds later, even after leaving.
        Play(2, "enter Zone", "wait 5.1");
        Assert.Equal((true, false), (O("LogsUnLoaded").activeSelf, O("LogsLoaded").activeSelf));
        Assert.False(C<BoxCollider>("Zone").enabled);
        Run("leave Zone", "wait 2");
        Assert.True(General._GameComplete);

        // Leaving before the load is done brings the main camera back, in this zone and the others.
        foreach (var level in new[] { 1, 2, 3, 4, 6 })
        {
            // In each of these scenes, leaving at one second, before loading is done, must restore
            // the main camera.
            Play(level, "enter Zone", "wait 1", "leave Zone");
            Assert.Equal((true, false), (O("MainCamera").activeSelf, O("SecondryCamera").activeSelf));
        }
    }

    [Fact]
    public void LevelSixZoneCompletesOnlyAfterTheLogsAreLoaded()
    {
        // This zone takes longer than the others: at 4 seconds nothing is loaded, and by 8 seconds
        // the logs are loaded and the game is complete.
        Play(6, "enter Zone", "wait 4");
        Assert.False(General._GameComplete);
        Assert.False(O("LogsLoaded").activeSelf);
        Run("wait 4");
        Assert.True(General._GameComplete);
        Assert.Equal((true, false), (O("LogsLoaded").activeSelf, O("LogsToLoad").activeSelf));
    }

    [Fact]
    public void SandBagZoneLoadsTheBagsForTheTractorOrTheTrolley()
    {
        // The empty body and " Trailer" enter the zone as the tractor and as the trailer body;
        // both are expected to load the bags.
        foreach (var body in new[] { "", " Trailer" })
        {
            Play(3, "enter Zone" + body, "wait 7.2");
            Assert.Equal((true, false), (O("BagsLoaded").activeSelf, O("BagsToLoad").activeSelf));
            Assert.True(General._GameComplete);
        }
    }

    [Fact]
    public void SandBagUnloadZoneCountsOnlyTheTractor()
    {
        // Entering as the trailer leaves the bar empty; only the tractor's entry counts.
        Play(4, "enter Zone Trailer", "wait 1");
        Assert.Equal(0f, Fill, 2);
        Run("leave Zone Trailer", "enter Zone", "wait 7.2");
        Assert.Equal((true, false), (O("BagsUnLoaded").activeSelf, O("BagsToUnLoad").activeSelf));
        Assert.True(General._GameComplete);
    }

    [Fact]
    public void DeliveryZoneLoadsOnlyAtLowSpeedAndLeavingDrainsTheBar()
    {
        // At speed 10 the bar does not fill. Two seconds stopped bring it to 0.4, and one second
        // after leaving drains it back to 0.2.
        Play(5, "speed 10", "enter Zone", "wait 1");
        Assert.Equal(0f, Fill, 2);
        Run("speed 0", "wait 2");
        Assert.Equal(0.4f, Fill, 1);
        Run("speed 4", "leave Zone", "wait 1");
        Assert.Equal(0.2f, Fill, 1);
        Run("speed 0", "enter Zone", "wait 7");
        Assert.Equal((true, false), (O("ThingsUnloaded").activeSelf, O("ThingsLoaded").activeSelf));
        Assert.True(General._GameComplete);
    }

    [Fact]
    public void HintShowsForTwoSecondsThenTurnsItsTriggerOff()
    {
        // The hint panel shows its text for about two seconds. Turning off the trigger collider
        // then stops a second showing.
        Play(1, "enter Hint", "wait 1");
        Assert.True(In("InstructionPanel"));
        Assert.Equal("Attach Your Tractor With Point In Reverse", C<UILabel>("InstructionText").text);
        Run("wait 1.1");
        Assert.False(In("InstructionPanel"));
        Assert.False(C<BoxCollider>("Hint").enabled);
    }

    [Fact]
    public void RouteShowsEachNextPointTheArrowFacesItAndTheLastPointEndsTheRoute()
    {
        // Point1 starts as the arrow target. Entering each point shows the next one, and the
        // arrow's yaw is checked to one decimal place (26.57 after Point1, 0 after Point2).
        Play(1);
        Assert.Equal((true, false), (O("Point1").activeSelf, O("Point2").activeSelf));
        Assert.Same(O("Point1"), PointCollection.ArrowRotationGameObject);
        foreach (var (point, next, yaw) in new[] { ("Point1", "Point2", 26.57f), ("Point2", "Point3", 0f) })
        {
            Run("enter " + point, "wait 0.02");
            Assert.Equal((false, true), (O(point).activeSelf, O(next).activeSelf));
            Assert.Same(O(next), PointCollection.ArrowRotationGameObject);
            Assert.Equal(yaw, O("Arrow").transform.eulerAngles.y, 1);
        }
        Run("enter Point3", "wait 0.02");
        // Finishing the route must print no "threw" line and must leave the arrow target null.
        Assert.DoesNotContain("threw", screen.ToString());
        Assert.Null(PointCollection.ArrowRotationGameObject);
        Assert.False(O("Point3").activeSelf);
    }

    // Cameras and small scripts

    [Fact]
    public void MainCameraFollowsBehindTheTractorAndPinchZoomsWithinItsLimits()
    {
        // With the tractor at the origin facing yaw 90, the camera settles 10 units behind on x
        // and 5 up. Each pinch of -300 narrows the field of view by about 10 degrees, and the
        // second one stops at exactly 20.
        Play(1, "drive 0 0 0 90", "wait 5");
        var position = O("MainCamera").transform.position;
        Assert.Equal((-10f, 5f, 0f), ((float)Math.Round(position.x, 1), (float)Math.Round(position.y, 1), (float)Math.Round(position.z, 1)));
        Run("pinch -300");
        Assert.Equal(30f, C<Camera>("MainCamera").fieldOfView, 1);
        Run("pinch -300");
        Assert.Equal(20f, C<Camera>("MainCamera").fieldOfView);
    }

    [Fact]
    public void SmallScriptsOrbitFollowCopyAndSpin()
    {
        // After one second the orbit camera sits at height 3, about 8 units from the origin in the
        // x-z plane (√(2.07² + 7.73²) ≈ 8).
        Play(1, "click SwitchCamera", "wait 1");
        var orbit = O("SecondryCamera").transform.position;
        Assert.Equal((-2.07f, 3f, -7.73f), ((float)Math.Round(orbit.x, 2), (float)Math.Round(orbit.y, 2), (float)Math.Round(orbit.z, 2)));
        var spin = O("CheckPoint1").transform.eulerAngles.y;
        // The arrow copies the tractor's position raised by 7.5, the tyre copies its yaw, and the
        // checkpoint turns 5 degrees over the 0.02 wait, taken modulo 360.
        Run("drive 10 0 20 90", "wait 0.02");
        Assert.Equal("(10, 7.5, 20)", O("Arrow").transform.position.ToString());
        Assert.Equal(90f, O("Tyre").transform.eulerAngles.y, 1);
        Assert.Equal((spin + 5) % 360, O("CheckPoint1").transform.eulerAngles.y, 1);

        Play(0, "wait 0.02");
        Assert.Equal(2f, O("LockWidgetTwoToTen").transform.eulerAngles.z, 1);
    }

    // Saved flags

    [Fact]
    public void SavedRestartOpensTheLevelPanel()
    {
        // A saved Restart flag makes the menu open straight onto the level panel.
        Play(0);
        Assert.False(O("LevelsPanelOneToTen").activeSelf);
        PlayerPrefs.SetInt("Restart", 1);
        Play(0);
        Assert.True(O("LevelsPanelOneToTen").activeSelf);
    }

    [Fact]
    public void SavedLockHidesItsOverlay()
    {
        // Each LockN key hides only its own overlay: Lock3 is hidden while Lock2 stays.
        PlayerPrefs.SetInt("Lock3", 1);
        Play(0);
        Assert.Equal((true, false), (O("Lock2").activeSelf, O("Lock3").activeSelf));
    }

    [Fact]
    public void SavedLevelShowsThatGroupAloneAtFullVolume()
    {
        // All five groups show until a Level key is saved. After one wait, only the saved group
        // remains active and the volume is forced to 1.
        Play(1);
        Assert.All(new[] { "Lev1", "Lev2", "Lev3", "Lev4", "Lev5" }, g => Assert.True(O(g).activeSelf));
        PlayerPrefs.SetInt("Level", 4);
        AudioListener.volume = 0.5f;
        Run("wait 0.02");
        Assert.Single(new[] { "Lev1", "Lev2", "Lev3", "Lev4", "Lev5" }, g => O(g).activeSelf);
        Assert.True(O("Lev4").activeSelf);
        Assert.Equal(1f, AudioListener.volume);
    }
}
