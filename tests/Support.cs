using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh run: an empty world, time at 0, no saved preferences, and the game's
/// statics at their first values, as after an app restart.
/// </summary>
public abstract class GameTest {
    protected GameTest() {
        Host.Reset();
        Restart();
        Scenes.AddAll();
    }

    // An app restart: statics back to their first values; saved preferences stay.
    protected static void Restart() {
        foreach (System.Type t in typeof(GameScr).Assembly.GetTypes().Where(t => t.TypeInitializer != null)) {
            t.TypeInitializer.Invoke(null, null);
        }
    }

    // Scene 0, which hands over to the menu at the end of its first frame.
    protected static void Boot() {
        Host.Start(0);
        Host.Frame();
    }

    protected static void Tap(string name) {
        Assert.True(Host.Click(name), "could not tap " + name);
        Host.Frame();
    }

    // Level 1 as a player opens it: boot, Levels, then its button.
    protected static void OpenLevel1() {
        Boot();
        Tap("Levels");
        Tap("1");
        Assert.Equal(2, Host.ActiveScene);
    }

    protected static void Press(KeyCode key, float seconds) {
        Host.KeyDown(key);
        Host.Run(seconds);
        Host.KeyUp(key);
        Host.Frame();
    }

    // The screen pixel over a world point, through Camera.main.
    protected static Vector2 ScreenAt(Vector3 world) {
        Camera cam = Camera.main;
        float unit = 2f * cam.orthographicSize / Screen.height;
        return new Vector2(Screen.width / 2f + (world.x - cam.transform.position.x) / unit, Screen.height / 2f + (world.y - cam.transform.position.y) / unit);
    }

    protected static void TouchAt(Vector3 world) {
        Vector2 p = ScreenAt(world);
        Host.MouseDown(p.x, p.y);
        Host.Frame();
        Host.MouseUp();
        Host.Frame();
    }

    protected static T Get<T>(string name) where T : class {
        return Host.Find(name).GetComponent<T>();
    }
}
