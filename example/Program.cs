// Starts the game at scene 0 and plays a session read from standard input, one command a line,
// printing the host's log and what it is asked to show. With no input it boots to the menu.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Program {
    /// <summary>
    /// Game script types are looked up by name in this assembly, the one that holds GameScr. Get
    /// uses it for paths such as GameScr.startCopyTime.
    /// </summary>
    static readonly Assembly game = typeof(GameScr).Assembly;

    public static void Main() {
        Scenes.AddAll();
        Host.Echo = true;
        Host.Start(0);
        // One frame runs before any command is read. Even with empty input, the boot scene gets a
        // frame, and any scene load it asks for happens at the end of that frame.
        Host.Frame();
        string line;
        while (!Host.HasQuit && (line = Console.ReadLine()) != null) {
            line = line.Trim();
            // Blank lines and lines starting with # are skipped, so a session file can carry
            // notes.
            if (line.Length > 0 && !line.StartsWith("#")) {
                Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
        }
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same under any machine locale.
    /// </summary>
    static float F(string s) {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    static void Run(string[] w) {
        switch (w[0]) {
            case "wait":
                // Host.Run turns seconds into whole 1/60 s frames: "wait 1" runs 60 frames and
                // "wait 0.25" runs 15.
                Host.Run(F(w[1]));
                break;
            case "key":
                // The name must match a KeyCode member exactly, as in "key Space down". Any third
                // word other than "down" releases the key.
                KeyCode key = Enum.Parse<KeyCode>(w[1]);
                if (w[2] == "down") {
                    Host.KeyDown(key);
                } else {
                    Host.KeyUp(key);
                }
                break;
            case "mouse":
                // "mouse down X Y" and "mouse move X Y" set the screen position. Any other second
                // word releases the button.
                if (w[1] == "down") {
                    Host.MouseDown(F(w[2]), F(w[3]));
                } else if (w[1] == "move") {
                    Host.MouseMove(F(w[2]), F(w[3]));
                } else {
                    Host.MouseUp();
                }
                break;
            case "tilt":
                Host.Tilt(F(w[1]), F(w[2]), F(w[3]));
                break;
            case "tap":
                Host.Click(w[1]);
                break;
            case "press":
                Host.Pointer(w[1], EventTriggerType.PointerDown);
                break;
            case "release":
                Host.Pointer(w[1], EventTriggerType.PointerUp);
                break;
            case "get":
                Console.WriteLine(w[1] + " = " + Get(w[1].Split('.')));
                break;
            case "prefs":
                // Ordinal order keeps the listing the same from run to run.
                foreach (string k in Host.SavedPrefs.Keys.OrderBy(k => k, StringComparer.Ordinal)) {
                    Console.WriteLine("prefs " + k + " = " + Host.SavedPrefs[k]);
                }
                break;
            default:
                Console.WriteLine("unknown command: " + string.Join(" ", w));
                break;
        }
    }

    static object First(Type type) {
        // FindObjectOfType is generic, so it is closed over the runtime type by reflection and
        // called as a static method.
        MethodInfo find = typeof(UnityEngine.Object).GetMethod("FindObjectOfType").MakeGenericMethod(type);
        return find.Invoke(null, null);
    }

    // TYPE.member of the first such object (or a static), or NAME.Component.member of a named object.
    static object Get(string[] p) {
        // A first segment that names a game type reads that type's member: a static one directly,
        // an instance one on the first such object. Otherwise the first segment is an object name.
        // For example, "hero.HeroScr.speed" finds the object hero, takes its HeroScr component,
        // and drops the first segment so that p[1] is the member, speed.
        Type type = game.GetType(p[0]);
        object target = null;
        if (type == null) {
            GameObject go = Host.Find(p[0]);
            // The component type comes from the game assembly or, failing that, from the engine
            // types by simple name, such as Camera.
            type = game.GetType(p[1]) ?? typeof(Host).Assembly.GetTypes().First(t => t.Name == p[1]);
            target = typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(type).Invoke(go, null);
            p = p.Skip(1).ToArray();
        }
        const BindingFlags any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        FieldInfo f = type.GetField(p[1], any);
        PropertyInfo pr = type.GetProperty(p[1], any);
        // A field wins over a property of the same name.
        bool isStatic = f != null ? f.IsStatic : pr.GetMethod.IsStatic;
        if (target == null && !isStatic) {
            target = First(type);
        }
        return f != null ? f.GetValue(target) : pr.GetValue(target);
    }
}
