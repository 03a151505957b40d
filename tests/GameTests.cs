/*
 * Drives the whole program through Example.Start and checks both the objects it builds and the
 * lines it prints. Each test begins with Start, which stores a record, resets the static clock and
 * frame settings, swaps the console for a fresh StringWriter and runs the splash until the
 * Controller exists. It then keeps the Controller's ControlScript and DriverSwitch so tests can
 * call them directly. Time moves only through PlayerLoop.Run, and the Game scene always loads at
 * 5.00, so every expected log time follows from that.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, so that no two tests share the engine's static state at once.
public class GameTests {
    StringWriter log;
    ControlScript control;
    DriverSwitch drivers;

    // Starts as a new run of the program does, with the given record stored.
    void Start(int record) {
        // Stored through the stub as highscore.txt in the working directory, so it is there before
        // the Game scene reads it.
        PlayerPrefs.SetInt("highscore", record);
        (PlayerLoop.time, Application.targetFrameRate, QualitySettings.vSyncCount) = (0, -1, 1);
        // The stub prints every visible change with Console.WriteLine, so this writer holds the
        // log of this start only.
        Console.SetOut(log = new StringWriter());
        Example.Start();
        control = GameObject.Find("Controller").GetComponent<ControlScript>();
        drivers = GameObject.Find("Controller").GetComponent<DriverSwitch>();
    }

    static Text Label(string name) => GameObject.Find(name).GetComponent<Text>();

    void AssertOllie(bool ollie) {
        foreach (var o in new[] { drivers.ollie, drivers.ollie2, drivers.ollie3 }) Assert.Equal(ollie, o.activeSelf);
        foreach (var c in new[] { drivers.carter, drivers.carter2, drivers.carter3 }) Assert.Equal(!ollie, c.activeSelf);
    }

    [Fact]
    public void SplashFadesInSquawksFadesOutAndLoadsGame() {
        Start(0);
        Assert.Contains("1.50 Splash alpha 1\n2.50 Splash plays birdsquawk\n5.00 Splash alpha 0\n5.00 Game loaded\n", log.ToString());
    }

    [Fact]
    public void RoundStartsWithRecordRestartHiddenAndOllie() {
        Start(7);
        Assert.Equal("7", Label("SnowRecord").text);
        Assert.False(control.restart.activeSelf);
        // The game itself must set 30 frames per second and no vsync; Start reset them to -1 and
        // 1.
        Assert.Equal((30, 0), (Application.targetFrameRate, QualitySettings.vSyncCount));
        AssertOllie(true);
    }

    [Fact]
    public void ClockCountsDown() {
        Start(0);
        PlayerLoop.Run(75);
        // With 75 seconds gone, 2:05 leaves 125 seconds, which matches the 200 seconds that the
        // game-over test needs to reach 0.
        Assert.Equal("2:05", Label("Timer").text);
    }

    [Fact]
    public void SnowmanCountsAndShowsItsMessageForThreeSeconds() {
        Start(0);
        control.addpoints();
        control.addpoints();
        Assert.Equal(("2", "Snowman Collected"), (Label("SnowmanCount").text, Label("Messenger").text));
        PlayerLoop.Run(2.9f);
        Assert.True(Label("Messenger").enabled);
        PlayerLoop.Run(0.1f);
        Assert.False(Label("Messenger").enabled);
        // Picked up 2 seconds later, the second pickup must restart the three-second message,
        // since 4 seconds after this one it is still shown.
        control.addpoints();
        PlayerLoop.Run(2);
        control.addpoints();
        PlayerLoop.Run(2);
        Assert.True(Label("Messenger").enabled);
        control.bonussound();
        Assert.EndsWith("Controller plays snowman\n", log.ToString());
    }

    [Fact]
    public void GameOverKeepsOnlyAScoreAboveTheRecord() {
        Start(1);
        control.addpoints();
        control.addpoints();
        // Game loaded at 5.00, so 200 seconds end at 205.00, the time the record lines must carry.
        PlayerLoop.Run(200);
        Assert.Equal("0", Label("Timer").text);
        Assert.True(control.restart.activeSelf);
        Assert.Equal((2, "2"), (PlayerPrefs.GetInt("highscore"), Label("SnowRecord").text));
        Assert.EndsWith("plays newrecordsound\n205.00 Messenger: NEW WORLD RECORD!\n205.00 Messenger shown\n", log.ToString());

        // A new Start also replaces the log, so the check below sees only this run, where a score
        // equal to the record of 2 must not count as a record.
        Start(2);
        control.addpoints();
        control.addpoints();
        PlayerLoop.Run(200);
        Assert.DoesNotContain("RECORD", log.ToString());
    }

    [Fact]
    public void DriverSwitchSwapsAllThreePairsBothWays() {
        Start(0);
        drivers.driversCartAct();
        AssertOllie(false);
        Assert.EndsWith("Messenger: Carter Mode Activated\n5.00 Messenger shown\n5.00 Controller plays driverswitch\n", log.ToString());
        drivers.driversOllieAct();
        AssertOllie(true);
        Assert.Equal("Ollie Mode Activated", Label("Messenger").text);
    }
}
