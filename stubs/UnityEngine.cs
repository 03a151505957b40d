// Stand-in for the Unity engine: only what src/ and Example.cs call. Game time is simulated, and each
// change a player would see or hear is printed as a line that starts with that time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class PlayerLoop {
    public static double time;
    public static List<GameObject> objects = new();
    public static List<(double due, Action run)> timers = new();

    public static void Log(string line) => Console.WriteLine($"{time:0.00} {line}");

    public static void At(double due, Action run) => timers.Add((due, run));

    public static void Call(MonoBehaviour component, string method) {
        var found = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (found?.Invoke(component, null) is IEnumerator routine) component.StartCoroutine(routine);
    }

    public static void Frame() {
        // Each frame adds a fixed step of 1/targetFrameRate seconds, or 1/60 while the rate is -1
        // or 0, unlike Unity, where frame time follows the real clock.
        time += 1.0 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
        foreach (var timer in timers.ToArray())
            if (timer.due <= time + 1e-4 && timers.Remove(timer)) timer.run();
        foreach (var gameObject in objects.ToArray())
            if (gameObject.activeSelf) gameObject.components.ForEach(c => Call(c, "Update"));
    }

    public static void Run(float seconds) {
        double end = time + seconds;
        while (time < end - 1e-4) Frame();
    }
}

public class GameObject {
    public string name;
    public bool activeSelf = true;
    public List<MonoBehaviour> components = new();

    public GameObject(string name) { this.name = name; PlayerLoop.objects.Add(this); }

    public static GameObject Find(string name) => PlayerLoop.objects.Find(o => o.activeSelf && o.name == name);

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : MonoBehaviour, new() {
        var component = new T { gameObject = this };
        components.Add(component);
        PlayerLoop.Call(component, "Awake");
        return component;
    }

    public void SetActive(bool value) {
        activeSelf = value;
        PlayerLoop.Log(name + (value ? " activated" : " deactivated"));
    }
}

public class MonoBehaviour {
    public GameObject gameObject;
    bool shown = true;
    public bool enabled { get => shown; set { shown = value; PlayerLoop.Log(gameObject.name + (value ? " shown" : " hidden")); } }

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public void InvokeRepeating(string methodName, float time, float repeatRate) =>
        PlayerLoop.At(PlayerLoop.time + time, () => { PlayerLoop.Call(this, methodName); InvokeRepeating(methodName, repeatRate, repeatRate); });

    int stops;
    /// <summary>
    /// Pending steps are not removed here; each one checks whether this count still matches its
    /// value when its coroutine started, so a stopped coroutine never resumes, with the same effect
    /// as Unity's StopAllCoroutines.
    /// </summary>
    public void StopAllCoroutines() => stops++;

    /// <summary>
    /// Returns nothing, unlike Unity, whose StartCoroutine returns a Coroutine.
    /// </summary>
    public void StartCoroutine(IEnumerator routine) {
        int run = stops;
        if (routine.MoveNext())
            PlayerLoop.At(PlayerLoop.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), () => { if (run == stops) StartCoroutine(routine); });
    }
}

public class AudioClip { public string name; }

public class AudioSource : MonoBehaviour {
    public AudioClip clip;
    public void Play() => PlayerLoop.Log(gameObject.name + " plays " + clip.name);
}

public class WaitForSeconds {
    public float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

// Each key is kept in a plain file of its name, such as highscore.txt, so that it survives to the next run.
public static class PlayerPrefs {
    public static int GetInt(string key) => File.Exists(key + ".txt") ? int.Parse(File.ReadAllText(key + ".txt")) : 0;
    public static void SetInt(string key, int value) => File.WriteAllText(key + ".txt", value.ToString());
}

public static class QualitySettings { public static int vSyncCount = 1; }

public static class Application { public static int targetFrameRate = -1; }

public static class Mathf { public static int FloorToInt(float f) => (int)Math.Floor(f); }
