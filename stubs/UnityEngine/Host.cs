// Stand-in for the Unity engine: the host, which plays Unity's own part. It holds the scene
// builders by build index, runs the player loop (frames of 1/60 s, fixed steps, Start, Update,
// LateUpdate, Invoke, destruction and scene loading), sets input, clicks buttons, presses and
// releases on-screen controls, and resets the world between tests. It can print what happens as a
// plain log.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine {

    public static class Host {
        /// <summary>
        /// Each frame is exactly 1/60 s of real time, scaled by timeScale for game time, so runs
        /// repeat exactly. Unity's frame length instead follows the machine.
        /// </summary>
        const double FrameTime = 1.0 / 60.0;
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        static bool building, mouseDown, mouseUp;
        static GameObject pressed;
        internal static int? pendingScene;

        public static int ActiveScene { get; private set; }
        public static bool HasQuit { get; internal set; }
        public static bool Echo { get; set; }
        public static readonly List<string> Log = new List<string>();
        public static readonly List<string> OpenedURLs = new List<string>();
        public static IReadOnlyDictionary<string, object> SavedPrefs { get { return PlayerPrefs.values; } }

        class Timer {
            public MonoBehaviour owner;
            public Animator clip;
            public string method;
            public double due;
        }

        public static void Write(string line) {
            Log.Add(line);
            if (Echo) {
                Console.WriteLine(line);
            }
        }

        public static void AddScene(int buildIndex, Action build) {
            builders[buildIndex] = build;
        }

        // Forgets every object, timer, input, saved preference and contact, and starts time at 0.
        public static void Reset() {
            foreach (GameObject go in objects.ToList()) {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            timers.Clear();
            toDestroy.Clear();
            pendingScene = null;
            pressed = null;
            Time.now = Time.fixedNow = Time.realNow = Time.frameDelta = 0;
            Time.timeScale = 1f;
            Input.held.Clear();
            Input.down.Clear();
            Input.up.Clear();
            keysDown.Clear();
            keysUp.Clear();
            Input.mouseHeld = mouseDown = mouseUp = Input.mouseDown = Input.mouseUp = false;
            Input.mousePosition = Vector3.zero;
            Input.acceleration = Vector3.zero;
            PlayerPrefs.values.Clear();
            Physics2D.ignored.Clear();
            Physics2D.contacts.Clear();
            UnityEngine.Advertisements.Advertisement.Shown.Clear();
            OpenedURLs.Clear();
            Log.Clear();
            HasQuit = false;
            ActiveScene = 0;
            // Seed 1 gives every reset the same random sequence, whereas Unity seeds its Random
            // differently on each launch.
            Random.source = new System.Random(1);
        }

        // Loads the scene at once, as the game's start does.
        public static void Start(int buildIndex) {
            pendingScene = buildIndex;
            LoadPending();
        }

        public static void Run(float seconds) {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames && !HasQuit; i++) {
                Frame();
            }
        }

        public static void Frame() {
            Input.down = new HashSet<KeyCode>(keysDown);
            Input.up = new HashSet<KeyCode>(keysUp);
            Input.held.UnionWith(keysDown);
            Input.held.ExceptWith(keysUp);
            keysDown.Clear();
            keysUp.Clear();
            Input.mouseDown = mouseDown;
            Input.mouseUp = mouseUp;
            Input.mouseHeld = (Input.mouseHeld || mouseDown) && !mouseUp;
            mouseDown = mouseUp = false;

            Time.realNow += FrameTime;
            Time.frameDelta = FrameTime * Time.timeScale;
            Time.now += Time.frameDelta;
            RunStarts();
            while (Time.fixedNow + Time.fixedDeltaTime <= Time.now + 1e-6) {
                Time.fixedNow += Time.fixedDeltaTime;
                Time.inFixed = true;
                RunStarts();
                Each("FixedUpdate");
                Physics2D.Step(Time.fixedDeltaTime);
                Time.inFixed = false;
            }
            MouseMessages();
            RunStarts();
            Each("Update");
            Each("LateUpdate");
            RunTimers();
            DestroyPending();
            LoadPending();
        }

        public static void KeyDown(KeyCode key) {
            keysDown.Add(key);
        }

        public static void KeyUp(KeyCode key) {
            keysUp.Add(key);
        }

        public static void MouseDown(float x, float y) {
            Input.mousePosition = new Vector3(x, y, 0);
            mouseDown = true;
        }

        public static void MouseMove(float x, float y) {
            Input.mousePosition = new Vector3(x, y, 0);
        }

        public static void MouseUp() {
            mouseUp = true;
        }

        public static void Tilt(float x, float y, float z) {
            Input.acceleration = new Vector3(x, y, z);
        }

        // Clicks the Button on the active object of that name, only when it is interactable.
        public static bool Click(string objectName) {
            Button button = Shown<Button>(objectName);
            Write("tap " + objectName + (button == null ? " (not shown)" : button.interactable ? "" : " (not interactable)"));
            if (button == null || !button.interactable) {
                return false;
            }
            button.onClick.Invoke();
            return true;
        }

        // Presses or releases the pointer on the active object of that name: the entries of its
        // EventTrigger for that event run.
        public static bool Pointer(string objectName, EventTriggerType type) {
            EventTrigger trigger = Shown<EventTrigger>(objectName);
            Write((type == EventTriggerType.PointerDown ? "press " : "release ") + objectName + (trigger == null ? " (not shown)" : ""));
            if (trigger == null) {
                return false;
            }
            foreach (EventTrigger.Entry entry in trigger.triggers.Where(e => e.eventID == type).ToList()) {
                entry.callback.Invoke();
            }
            return true;
        }

        static T Shown<T>(string objectName) where T : Component {
            GameObject go = objects.FirstOrDefault(o => o.name == objectName && o.activeInHierarchy && o.GetComponent<T>() != null);
            return go == null ? null : go.GetComponent<T>();
        }

        // The scene object of that name, active or not.
        public static GameObject Find(string objectName) {
            return objects.FirstOrDefault(o => o.name == objectName && !o.destroyed);
        }

        // Marks an object tree as an asset (a prefab): it gets no messages, is not found, and
        // outlives scene loads.
        public static GameObject Asset(GameObject go) {
            go.isAsset = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children) {
                Asset(child.gameObject);
            }
            return go;
        }

        // Attaches an animation clip event: when the state plays, the method is sent to the
        // animator's object after the delay.
        public static void ClipEvent(Animator animator, string state, string method, float delay) {
            if (!animator.clipEvents.TryGetValue(state, out List<(string, float)> list)) {
                animator.clipEvents[state] = list = new List<(string, float)>();
            }
            list.Add((method, delay));
        }

        // Attaches an object that the clip brings on screen: when the state plays, it is shown.
        public static void ClipShows(Animator animator, string state, GameObject target) {
            if (!animator.clipShows.TryGetValue(state, out List<GameObject> list)) {
                animator.clipShows[state] = list = new List<GameObject>();
            }
            list.Add(target);
        }

        internal static void Register(GameObject go) {
            objects.Add(go);
        }

        internal static IEnumerable<T> FindAll<T>() where T : class {
            foreach (GameObject go in objects.ToList()) {
                if (go.destroyed || !go.activeInHierarchy) {
                    continue;
                }
                foreach (Component c in go.components) {
                    if (c is T t && !c.destroyed) {
                        yield return t;
                    }
                }
            }
        }

        internal static Camera MainCamera() {
            return FindAll<Camera>().FirstOrDefault(c => c.enabled);
        }

        static MethodInfo Method(Type type, string name) {
            if (methods.TryGetValue((type, name), out MethodInfo m)) {
                return m;
            }
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            }
            methods[(type, name)] = m;
            return m;
        }

        internal static bool Call(MonoBehaviour mb, string name, object arg) {
            MethodInfo m = Method(mb.GetType(), name);
            if (m == null) {
                return false;
            }
            try {
                m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
            } catch (TargetInvocationException e) {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        internal static void Send(GameObject go, string name, object arg) {
            if (go.isAsset) {
                return;
            }
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList()) {
                if (!mb.destroyed) {
                    Call(mb, name, arg);
                }
            }
        }

        // Awake (once) and OnEnable for the object's scripts, then its children's.
        internal static void Wake(GameObject go) {
            if (building || go.isAsset || go.destroyed || !go.activeInHierarchy) {
                return;
            }
            WakeOne(go);
            foreach (Transform child in go.transform.children.ToList()) {
                Wake(child.gameObject);
            }
        }

        static void WakeOne(GameObject go) {
            go.woke = true;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList()) {
                if (!go.activeInHierarchy) {
                    return;
                }
                if (!mb.destroyed) {
                    WakeScript(mb);
                }
            }
        }

        static void WakeScript(MonoBehaviour mb) {
            if (!mb.awoken) {
                mb.awoken = true;
                Call(mb, "Awake", null);
            }
            if (mb.enabled && mb.gameObject.activeInHierarchy) {
                Call(mb, "OnEnable", null);
            }
        }

        internal static void WakeComponent(Component c) {
            GameObject go = c.gameObject;
            if (c is MonoBehaviour mb && !building && !go.isAsset && go.activeInHierarchy) {
                go.woke = true;
                WakeScript(mb);
            }
        }

        static IEnumerable<MonoBehaviour> Running() {
            return FindAll<MonoBehaviour>().Where(mb => mb.enabled && mb.awoken).ToList();
        }

        static void RunStarts() {
            for (int round = 0; round < 10; round++) {
                List<MonoBehaviour> fresh = Running().Where(mb => !mb.started).ToList();
                if (fresh.Count == 0) {
                    return;
                }
                foreach (MonoBehaviour mb in fresh) {
                    if (!mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) {
                        mb.started = true;
                        Call(mb, "Start", null);
                    }
                }
            }
        }

        static void Each(string name) {
            foreach (MonoBehaviour mb in Running()) {
                if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) {
                    Call(mb, name, null);
                }
            }
        }

        static void MouseMessages() {
            if (Input.mouseDown && Camera.main != null) {
                Vector2 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // The pressed object is the last live collider that contains the point and has a
                // script with OnMouseDown. Unity instead casts a ray from the camera into the
                // scene.
                Collider2D hit = Physics2D.Live().LastOrDefault(c => c.Contains(p) && Method(c.gameObject, "OnMouseDown"));
                pressed = hit == null ? null : hit.gameObject;
                if (pressed != null) {
                    Send(pressed, "OnMouseDown", null);
                }
            }
            if (Input.mouseUp && pressed != null) {
                Send(pressed, "OnMouseUp", null);
                pressed = null;
            }
        }

        static bool Method(GameObject go, string name) {
            return go.components.OfType<MonoBehaviour>().Any(mb => Method(mb.GetType(), name) != null);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay) {
            timers.Add(new Timer { owner = owner, method = method, due = Time.time + delay });
        }

        internal static void AddClipEvent(Animator clip, string method, float delay) {
            timers.Add(new Timer { clip = clip, method = method, due = Time.time + delay });
        }

        internal static void CancelInvoke(MonoBehaviour owner) {
            timers.RemoveAll(t => ReferenceEquals(t.owner, owner));
        }

        static void RunTimers() {
            for (int round = 0; round < 10; round++) {
                List<Timer> due = timers.Where(t => t.due <= Time.now + 1e-6).OrderBy(t => t.due).ToList();
                if (due.Count == 0) {
                    return;
                }
                foreach (Timer t in due) {
                    if (!timers.Remove(t)) {
                        continue;
                    }
                    if (t.owner != null) {
                        Call(t.owner, t.method, null);
                    } else if (t.clip != null) {
                        Send(t.clip.gameObject, t.method, null);
                    }
                }
            }
        }

        internal static void Destroy(Object obj) {
            if (!ReferenceEquals(obj, null) && !obj.destroyed) {
                toDestroy.Add(obj);
            }
        }

        static void DestroyPending() {
            List<Object> list = toDestroy.ToList();
            toDestroy.Clear();
            foreach (Object obj in list) {
                if (obj is GameObject go) {
                    DestroyNow(go);
                } else if (obj is Component c && !(c is Transform) && !c.destroyed) {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                    if (c is MonoBehaviour mb && mb.awoken) {
                        Call(mb, "OnDestroy", null);
                    }
                    timers.RemoveAll(t => ReferenceEquals(t.owner, c));
                }
            }
        }

        static void DestroyNow(GameObject go) {
            if (go.destroyed) {
                return;
            }
            foreach (Transform child in go.transform.children.ToList()) {
                DestroyNow(child.gameObject);
            }
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>()) {
                if (mb.awoken) {
                    Call(mb, "OnDestroy", null);
                }
            }
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            objects.Remove(go);
            timers.RemoveAll(t => (t.owner != null && ReferenceEquals(t.owner.gameObject, go)) || (t.clip != null && ReferenceEquals(t.clip.gameObject, go)));
            Physics2D.contacts.RemoveWhere(k => k.Item1.destroyed || k.Item2.destroyed);
            if (ReferenceEquals(pressed, go)) {
                pressed = null;
            }
        }

        // Everything not kept by DontDestroyOnLoad goes, the scene is built, and only then do its
        // objects wake, in the order they were made.
        static void LoadPending() {
            if (pendingScene == null) {
                return;
            }
            int index = pendingScene.Value;
            pendingScene = null;
            foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.keep).ToList()) {
                DestroyNow(go);
            }
            ActiveScene = index;
            // An index with no builder loads an empty scene and is only logged, whereas Unity
            // refuses an index missing from the build settings with an error.
            Write("scene " + index + (builders.ContainsKey(index) ? "" : " (not built here)"));
            building = true;
            try {
                if (builders.TryGetValue(index, out Action build)) {
                    build();
                }
            } finally {
                building = false;
            }
            foreach (GameObject go in objects.ToList()) {
                if (!go.woke && !go.destroyed && go.activeInHierarchy) {
                    WakeOne(go);
                }
            }
        }

        // A deep copy: the object, its children and components with their field values;
        // references into the copied tree point at the copies. Scripts keep their public fields,
        // as Unity keeps serialized ones.
        internal static T Instantiate<T>(T original, Vector3? position, Quaternion? rotation) where T : Object {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<object, object> kv in map.ToList()) {
                if (kv.Key is Component c && !(c is Transform)) {
                    CopyFields(c, (Component)kv.Value, map);
                }
            }
            if (position != null) {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation.Value;
            }
            Wake(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map) {
            GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localEulerAngles = source.transform.localEulerAngles;
            copy.transform.localScale = source.transform.localScale;
            if (parent != null) {
                copy.transform.parentTr = parent;
                parent.children.Add(copy.transform);
            }
            foreach (Component c in source.components) {
                if (!(c is Transform)) {
                    Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                    copy.Attach(cc);
                    map[c] = cc;
                }
            }
            foreach (Transform child in source.transform.children) {
                CopyTree(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map) {
            bool script = from is MonoBehaviour;
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType) {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    // Scripts get every public field copied and no private one, so a
                    // SerializeField private field is skipped and a NonSerialized public field is
                    // copied. Unity copies serialized fields only, which include SerializeField
                    // private ones and exclude NonSerialized public ones.
                    if (script && !f.IsPublic) {
                        continue;
                    }
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
            if (from is Behaviour b) {
                ((Behaviour)to).enabled = b.enabled;
            }
        }

        static object Remap(object value, Dictionary<object, object> map) {
            // Only arrays of engine objects are remapped into the copy. A List of objects, or a
            // class or struct holding them, keeps pointing at the originals, and a class value is
            // shared between original and copy. Unity instead gives the copy its own serialized
            // data with references remapped.
            if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType())) {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) {
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                }
                return copy;
            }
            return value != null && map.TryGetValue(value, out object mapped) ? mapped : value;
        }
    }
}
