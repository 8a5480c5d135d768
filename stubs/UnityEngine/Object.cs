// Stand-in for the Unity engine: objects, components and the transform hierarchy.
// Written from the game's scripts' calls; plain, not Unity's own code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine {

    public class Object {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b) {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) {
                return an && bn;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) {
            return !(a == b);
        }

        public static implicit operator bool(Object o) {
            return !IsNull(o);
        }

        public override bool Equals(object other) {
            return other is Object o ? this == o : other == null && IsNull(this);
        }

        public override int GetHashCode() {
            return RuntimeHelpers.GetHashCode(this);
        }

        /// <summary>
        /// Gives only the name, unlike Unity, whose ToString adds the type in brackets after it.
        /// </summary>
        public override string ToString() {
            return name;
        }

        public static void Destroy(Object obj) {
            Host.Destroy(obj);
        }

        public static T Instantiate<T>(T original) where T : Object {
            return Host.Instantiate(original, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
            return Host.Instantiate(original, position, rotation);
        }

        public static T FindObjectOfType<T>() where T : Object {
            return Host.FindAll<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object {
            return Host.FindAll<T>().ToArray();
        }

        public static void DontDestroyOnLoad(Object target) {
            GameObject go = target as GameObject ?? (target as Component).gameObject;
            go.keep = true;
        }
    }

    public sealed class GameObject : Object {
        bool active = true;
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset, keep, woke;

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get; private set; }

        public GameObject() : this("GameObject") {
        }

        public GameObject(string name, params Type[] components) {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            Host.Register(this);
            foreach (Type t in components) {
                if (!typeof(Transform).IsAssignableFrom(t)) {
                    AddComponent(t);
                }
            }
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy {
            get { return active && (transform.parentTr == null || transform.parentTr.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Deactivating calls no OnDisable on the object's behaviours here, unlike Unity, which
        /// does.
        /// </summary>
        public void SetActive(bool value) {
            if (active == value) {
                return;
            }
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) {
                Host.Wake(this);
            }
        }

        public T GetComponent<T>() where T : class {
            foreach (Component c in components) {
                if (c is T t && !c.destroyed) {
                    return t;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type) {
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            Host.WakeComponent(c);
            return c;
        }

        internal void Attach(Component c) {
            c.gameObject = this;
            components.Add(c);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : class {
            return gameObject.GetComponent<T>();
        }

        public void SendMessage(string methodName) {
            Host.Send(gameObject, methodName, null);
        }
    }

    public class Behaviour : Component {
        bool isEnabled = true;

        /// <summary>
        /// Turning a behaviour off calls no OnDisable here, unlike Unity, which calls it when an
        /// enabled behaviour on an active object is disabled.
        /// </summary>
        public bool enabled {
            get { return isEnabled; }
            set {
                if (isEnabled == value) {
                    return;
                }
                isEnabled = value;
                if (value && this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy && !gameObject.isAsset) {
                    Host.Call(mb, "OnEnable", null);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) {
            Host.AddInvoke(this, methodName, time);
        }

        public void CancelInvoke() {
            Host.CancelInvoke(this);
        }

        public static void print(object message) {
            Host.Write(message == null ? "Null" : message.ToString());
        }
    }

    public class Transform : Component {
        internal Transform parentTr;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localEuler;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public int childCount { get { return children.Count; } }

        public Transform parent {
            get { return parentTr; }
            set {
                // Keeps the world position and angle, as Unity's parent setter does.
                Vector3 p = position, e = eulerAngles;
                if (parentTr != null) {
                    parentTr.children.Remove(this);
                }
                parentTr = value;
                if (value != null) {
                    value.children.Add(this);
                }
                position = p;
                eulerAngles = e;
            }
        }

        public Transform GetChild(int index) {
            return children[index];
        }

        public Transform Find(string n) {
            Transform t = this;
            foreach (string part in n.Split('/')) {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) {
                    return null;
                }
            }
            return t;
        }

        internal Vector3 lossyScale {
            get {
                if (parentTr == null) {
                    return localScale;
                }
                Vector3 s = parentTr.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }

        /// <summary>
        /// The parent's rotation reaches a child only through its z angle, so parent x and y angles
        /// move no child here, unlike Unity, which applies the parent's full rotation.
        /// </summary>
        public Vector3 position {
            get {
                if (parentTr == null) {
                    return localPosition;
                }
                Vector3 s = parentTr.lossyScale;
                Vector3 v = new Vector3(localPosition.x * s.x, localPosition.y * s.y, localPosition.z * s.z);
                return parentTr.position + Turn(v, parentTr.eulerAngles.z);
            }
            set {
                if (parentTr == null) {
                    localPosition = value;
                    return;
                }
                Vector3 s = parentTr.lossyScale;
                Vector3 v = Turn(value - parentTr.position, -parentTr.eulerAngles.z);
                localPosition = new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
            }
        }

        static Vector3 Turn(Vector3 v, float degrees) {
            float a = degrees * Mathf.Deg2Rad;
            return new Vector3(v.x * Mathf.Cos(a) - v.y * Mathf.Sin(a), v.x * Mathf.Sin(a) + v.y * Mathf.Cos(a), v.z);
        }

        static float Norm(float a) {
            a %= 360f;
            return a < 0 ? a + 360f : a;
        }

        static Vector3 Norm(Vector3 e) {
            return new Vector3(Norm(e.x), Norm(e.y), Norm(e.z));
        }

        public Vector3 localEulerAngles { get { return Norm(localEuler); } set { localEuler = value; } }

        /// <summary>
        /// Sums parent and local angles axis by axis, which matches Unity only for rotation about
        /// z; Unity composes full rotations.
        /// </summary>
        public Vector3 eulerAngles {
            get { return Norm(parentTr == null ? localEuler : parentTr.eulerAngles + localEuler); }
            set { localEuler = parentTr == null ? value : value - parentTr.eulerAngles; }
        }

        public Quaternion rotation {
            get { return new Quaternion { euler = eulerAngles }; }
            set { eulerAngles = value.euler; }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) {
            localEuler = localEuler + new Vector3(xAngle, yAngle, zAngle);
        }
    }

    /// <summary>
    /// Adds nothing to Transform here, unlike Unity's, which carries anchors, pivot and size.
    /// </summary>
    public class RectTransform : Transform {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute {
    }
}
