using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The game keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh run: an empty world, time at 0, no saved preferences, and the game's
/// statics at their first values, as after an app restart.
/// </summary>
public abstract class GameTest {
    // The game's statics as they are at the first start, lists and arrays copied.
    static readonly List<(FieldInfo field, object value)> firstStatics = typeof(GameScr).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, Copy(f.GetValue(null)))).ToList();

    static object Copy(object value) {
        return value is Array a ? a.Clone() : value is IList list ? Activator.CreateInstance(value.GetType(), list) : value;
    }

    protected GameTest() {
        Host.Reset();
        Restart();
        Scenes.AddAll();
    }

    // An app restart: statics back to their first values; saved preferences stay.
    protected static void Restart() {
        foreach ((FieldInfo field, object value) in firstStatics) {
            field.SetValue(null, Copy(value));
        }
    }

    // Scene 0, which hands over to the menu at the end of its first frame.
    protected static void Boot() {
        Host.Start(0);
        Host.Frame();
    }

    protected static void RunUntil(Func<bool> done, float seconds) {
        for (int i = 0; i < seconds * 60 && !done(); i++) {
            Host.Frame();
        }
        Assert.True(done(), "did not happen in " + seconds + " s");
    }

    // Level 1 with a change made while it is built, as another scene would hold it.
    protected static void Level1With(Action change) {
        Host.AddScene(2, () => {
            Scenes.Level1();
            change();
        });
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
        Host.Run(0.05f);
    }

    // Holds an on-screen control for the time, as a finger does.
    protected static void Hold(string control, float seconds) {
        Assert.True(Host.Pointer(control, EventTriggerType.PointerDown), "could not press " + control);
        Host.Run(seconds);
        Host.Pointer(control, EventTriggerType.PointerUp);
        Host.Run(0.05f);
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

    // A cannon at (x, y) turned to the angle, with a bullet prefab that kills, its first shot after
    // the delay.
    protected static CannonScr Cannon(float x, float y, float angle, float delay) {
        GameObject bullet = Scenes.Make("bullet", null, 0, 0, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(BulletScr), typeof(KillScr));
        bullet.GetComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
        bullet.tag = "Ground";
        CannonScr cannon = Scenes.Make("cannon", null, x, y, typeof(BoxCollider2D), typeof(AudioSource), typeof(CannonScr)).GetComponent<CannonScr>();
        Scenes.Make("barrel", cannon.transform, 0, 0, typeof(SpriteRenderer));
        cannon.transform.eulerAngles = new Vector3(0, 0, angle);
        cannon.bullet = Host.Asset(bullet);
        cannon.timeDelay = delay;
        return cannon;
    }

    protected static T Get<T>(string name) where T : class {
        return Host.Find(name).GetComponent<T>();
    }
}
