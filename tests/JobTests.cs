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
    private static readonly string[] LevelButtons = "One Two Three Four Five Six Seven Eight Nine Ten".Split(' ');
    private static readonly string[] ControlPanels = { "ButtonControl", "GyroControl", "SteeringControl" };
    private readonly StringWriter screen = new StringWriter();

    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        Application.quitRequested = false;
        Console.SetOut(screen);
    }

    private static void Play(int scene, params string[] commands)
    {
        Program.Start(scene);
        Run(commands);
    }

    private static void Run(params string[] commands)
    {
        foreach (var command in commands)
            Program.Do(command);
    }

    private static GameObject O(string name) => Engine.Find(name);
    private static T C<T>(string name) => O(name).GetComponent<T>();
    private static bool In(string panel) => C<UITweener>(panel).forward;
    private static string Timer => C<UILabel>("GamePlayTimerLabel").text;
    private static float Fill => C<UISprite>("ProgressBar").fillAmount;
    private int Count(string line) => screen.ToString().Split('\n').Count(l => l.TrimEnd() == line);

    // Menu

    [Fact]
    public void MenuOpensWithOnlyTheMainPanelStartedAdsAndTheSavedVolume()
    {
        Play(0, "wait 0.02");
        Assert.True(In("MainPanel"));
        Assert.All(LevelButtons.Concat(new[] { "SettingsPanel", "LevelsPanelOneToTen", "LockWidgetTwoToTen", "QuitPanel" }), p => Assert.False(In(p)));
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.All(new[] { "admob init", "unity init", "heyzap start", "startapp init", "applovin init", "vungle init", "admob banner defaultBanner 320x100 at TOP_CENTER" },
            line => Assert.Equal(1, Count("ad " + line)));
        Assert.Equal(0.75f, C<UISlider>("SoundSlider").value);

        PlayerPrefs.SetFloat("VOLUME", 0.3f);
        Play(0, "wait 0.02");
        Assert.Equal(0.3f, C<UISlider>("SoundSlider").value);
    }

    // Level

    [Fact]
    public void SwitchControlCyclesThePanelsAndTheVehicleSteersByThePanelShown()
    {
        Play(1, "wait 0.02", "click SwitchControl");
        Assert.False(PlayerPrefs.HasKey("Control"));

        PlayerPrefs.SetInt("Control", 2);
        Play(1, "wait 0.02");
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
    public void LevelSixZoneCompletesOnlyAfterTheLogsAreLoaded()
    {
        Play(6, "wait 0.02", "enter Zone", "wait 4");
        Assert.False(General._GameComplete);
        Assert.False(O("LogsLoaded").activeSelf);
        Run("wait 4");
        Assert.True(General._GameComplete);
        Assert.Equal((true, false), (O("LogsLoaded").activeSelf, O("LogsToLoad").activeSelf));
    }

    [Fact]
    public void RouteShowsEachNextPointTheArrowFacesItAndTheLastPointEndsTheRoute()
    {
        Play(1, "wait 0.02");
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
        Assert.DoesNotContain("threw", screen.ToString());
        Assert.Null(PointCollection.ArrowRotationGameObject);
        Assert.False(O("Point3").activeSelf);
    }

}
