// Stand-in for the Unity engine's UI and scene loading: only what src/ and Example.cs call.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {
    public class Text : MonoBehaviour {
        string shownText;
        public string text {
            get => shownText;
            set { if (value != shownText) PlayerLoop.Log(gameObject.name + ": " + value); shownText = value; }
        }
    }

    public class CanvasRenderer {
        public float alpha;
        public void SetAlpha(float alpha) => this.alpha = alpha;
    }

    public class Image : MonoBehaviour {
        public CanvasRenderer canvasRenderer = new();

        // The alpha reaches its target once the duration is up.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) =>
            PlayerLoop.At(PlayerLoop.time + duration, () => { canvasRenderer.SetAlpha(alpha); PlayerLoop.Log(gameObject.name + " alpha " + alpha); });
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        // How each scene is built: Example.cs fills it.
        public static Dictionary<string, Action> scenes = new();

        public static void LoadScene(string sceneName) {
            PlayerLoop.objects.Clear();
            PlayerLoop.timers.Clear();
            PlayerLoop.Log(sceneName + " loaded");
            scenes[sceneName]();
            foreach (var gameObject in PlayerLoop.objects.ToArray()) gameObject.components.ForEach(c => PlayerLoop.Call(c, "Start"));
        }
    }
}
