// Plays the Unity engine's part: builds the scenes that src/ looks up by name, runs the frames,
// and reads standard input in place of buttons and pickups.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example {
    static GameObject Label(string name) {
        var label = new GameObject(name);
        label.AddComponent<Text>();
        return label;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    // Loads "Splash" and lets it run until it has loaded "Game".
    public static void Start() {
        // The fade's image sits on the Splash object itself, so the fade's alpha lines and the
        // squawk from its AudioSource are printed under the name Splash.
        SceneManager.scenes["Splash"] = () => {
            var splash = new GameObject("Splash");
            splash.AddComponent<AudioSource>();
            var fade = splash.AddComponent<SplashFade>();
            (fade.splashscreen, fade.birdsquawk, fade.scene) = (splash.AddComponent<Image>(), Clip("birdsquawk"), "Game");
        };
        // Every object in the scene is built before any of their Start methods run, because
        // LoadScene calls Start only after this action returns.
        SceneManager.scenes["Game"] = () => {
            Label("SnowRecord");
            Label("SnowmanCount");
            Label("Messenger");
            var controller = new GameObject("Controller");
            controller.AddComponent<AudioSource>();
            var control = controller.AddComponent<ControlScript>();
            (control.timer, control.restart) = (Label("Timer"), new GameObject("Restart"));
            (control.driverswitch, control.snowman, control.newrecordsound) = (Clip("driverswitch"), Clip("snowman"), Clip("newrecordsound"));
            var drivers = controller.AddComponent<DriverSwitch>();
            // Each public field of DriverSwitch gets its own new GameObject named after the field,
            // so the tests can reach them as drivers.ollie, drivers.carter and so on.
            foreach (var field in typeof(DriverSwitch).GetFields()) field.SetValue(drivers, new GameObject(field.Name));
        };
        // The loop after the load runs frames until the Game scene's Controller exists, which
        // happens once the splash has loaded Game, or until no timers remain, so it cannot spin
        // when nothing is scheduled.
        SceneManager.LoadScene("Splash");
        while (GameObject.Find("Controller") == null && PlayerLoop.timers.Count > 0) PlayerLoop.Frame();
    }

    static void Main() {
        Start();
        for (string line; (line = Console.ReadLine()) != null;) {
            // A number advances the simulated clock by that many seconds; any other line is taken
            // as a method name and called with no arguments on each component of the Controller,
            // and components with no public method of that name are skipped because GetMethod
            // returns null.
            if (float.TryParse(line, out var seconds)) PlayerLoop.Run(seconds);
            else foreach (var script in GameObject.Find("Controller").components) script.GetType().GetMethod(line.Trim())?.Invoke(script, null);
        }
    }
}
