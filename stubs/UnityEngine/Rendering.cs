// Stand-in for the Unity engine: renderers, sound and animation, with nothing drawn or heard.
// Renderers keep the values the scripts set; an AudioSource only counts its plays; an Animator
// records the state it is told to play, shows the objects its clip brings on screen and sends the
// clip events the host attached to it.
using System.Collections.Generic;

namespace UnityEngine {

    public class Sprite : Object {
    }

    public class Font : Object {
    }

    public class Material : Object {
        internal MeshRenderer owner;
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Color color = Color.white;

        public Material() {
        }

        public Material(Material source) {
            color = source.color;
            foreach (KeyValuePair<string, float> kv in source.floats) {
                floats[kv.Key] = kv.Value;
            }
        }

        public void SetFloat(string propertyName, float value) {
            floats[propertyName] = value;
        }

        public float GetFloat(string propertyName) {
            return floats.TryGetValue(propertyName, out float v) ? v : 0f;
        }
    }

    public class SpriteRenderer : Component {
        public Color color = Color.white;
        public bool flipX;
        public Vector2 size = new Vector2(1, 1);
        public Sprite sprite;
    }

    public class MeshRenderer : Component {
        Material shared;

        // As in Unity, the first read gives this renderer its own copy of the material.
        public Material material {
            get {
                if (shared == null || shared.owner != this) {
                    shared = shared == null ? new Material() : new Material(shared);
                    shared.owner = this;
                }
                return shared;
            }
            set { shared = value; }
        }
    }

    public class TextMesh : Component {
        public string text = "";
    }

    public class AudioSource : Behaviour {
        bool playing, paused;
        float endAt, left;

        public float pitch = 1f;
        public bool loop;
        // The clip's length in seconds: a stand-in, since no clip is loaded.
        public float length = 1f;
        public int playCount;

        public bool isPlaying { get { return playing && !paused && (loop || Time.realtime < endAt); } }

        public void Play() {
            playing = true;
            paused = false;
            playCount++;
            endAt = Time.realtime + length;
        }

        public void Stop() {
            playing = false;
            paused = false;
        }

        public void Pause() {
            if (isPlaying) {
                paused = true;
                left = endAt - Time.realtime;
            }
        }

        public void UnPause() {
            if (paused) {
                paused = false;
                endAt = Time.realtime + left;
            }
        }
    }

    public class Animator : Behaviour {
        internal Dictionary<string, List<(string method, float delay)>> clipEvents = new Dictionary<string, List<(string, float)>>();
        internal Dictionary<string, List<GameObject>> clipShows = new Dictionary<string, List<GameObject>>();

        public string state;

        public void Play(string stateName) {
            state = stateName;
            Host.Write("anim " + name + ": " + stateName);
            if (clipShows.TryGetValue(stateName, out List<GameObject> shown)) {
                shown.ForEach(go => go.SetActive(true));
            }
            if (clipEvents.TryGetValue(stateName, out List<(string method, float delay)> events)) {
                foreach ((string method, float delay) e in events) {
                    Host.AddClipEvent(this, e.method, e.delay);
                }
            }
        }
    }

    public class Camera : Behaviour {
        public float orthographicSize = 5f;

        public static Camera main { get { return Host.MainCamera(); } }

        // The screen maps onto the orthographic view around the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position) {
            float unit = 2f * orthographicSize / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - Screen.width / 2f) * unit, c.y + (position.y - Screen.height / 2f) * unit, position.z);
        }
    }
}
