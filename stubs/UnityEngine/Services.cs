// Stand-in for the Unity engine: time, input, screen, application, saved preferences, scene
// management, and the ad service (which is not rebuilt: it always has a video ready and records
// each Show). The store (Purchasing) and social (SocialPlatforms) namespaces are imported by the
// scripts but nothing in them is used.
using System.Collections.Generic;

namespace UnityEngine {

    public static class Time {
        internal static double now, fixedNow, realNow, frameDelta;
        internal static bool inFixed;

        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;

        // Inside FixedUpdate these answer the fixed step's time, as in Unity.
        public static float time { get { return (float)(inFixed ? fixedNow : now); } }
        public static float deltaTime { get { return inFixed ? fixedDeltaTime : (float)frameDelta; } }
        internal static float realtime { get { return (float)realNow; } }
    }

    public static class Input {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static bool mouseHeld, mouseDown, mouseUp;

        public static Vector3 mousePosition { get; internal set; }
        public static Vector3 acceleration { get; internal set; }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
    }

    public static class Screen {
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public static class Application {
        public static int targetFrameRate;

        public static void Quit() {
            Host.HasQuit = true;
            Host.Write("quit");
        }

        public static void OpenURL(string url) {
            Host.OpenedURLs.Add(url);
            Host.Write("open url " + url);
        }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value) {
            values[key] = value;
        }

        public static string GetString(string key, string defaultValue = "") {
            return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value) {
            values[key] = value;
        }
    }
}

namespace UnityEngine.SceneManagement {

    public struct Scene {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager {
        // Takes effect at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) {
            Host.pendingScene = sceneBuildIndex;
        }

        public static Scene GetActiveScene() {
            return new Scene { buildIndex = Host.ActiveScene };
        }
    }
}

namespace UnityEngine.Advertisements {

    public static class Advertisement {
        public static readonly List<string> Shown = new List<string>();

        public static bool IsReady(string placementId) {
            return true;
        }

        public static void Show(string placementId) {
            Shown.Add(placementId);
            Host.Write("ad shown " + placementId);
        }
    }
}

namespace UnityEngine.Purchasing {
    // Imported by the scripts; nothing in it is used.
    internal static class Unused {
    }
}

namespace UnityEngine.SocialPlatforms {
    // Imported by the scripts; nothing in it is used.
    internal static class Unused {
    }
}
