// Stand-in for the Unity engine: plain 2D physics. Axis-aligned boxes, gravity, velocity, solid
// colliders that stop bodies per axis, trigger and collision messages, and contact queries.
// No rotation, no friction model.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

    public class PhysicsMaterial2D : Object {
        public float friction = 0.4f;
    }

    public class Rigidbody2D : Component {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public RigidbodyConstraints2D constraints;
        public float angularVelocity;
    }

    /// <summary>
    /// This stub carries only gameObject, while Unity's Collision2D also gives the colliders, the
    /// rigidbodies, the contact points and the relative velocity.
    /// </summary>
    public class Collision2D {
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit2D {
        public Collider2D collider { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }

        public static implicit operator bool(RaycastHit2D hit) {
            return hit.collider != null;
        }
    }

    public class Collider2D : Behaviour {
        static int serial;
        internal readonly int id = ++serial;

        public bool isTrigger;
        public Vector2 offset;
        public PhysicsMaterial2D sharedMaterial;

        internal virtual Vector2 Extent { get { return Vector2.zero; } }

        internal Rigidbody2D body {
            get {
                for (Transform t = transform; t != null; t = t.parent) {
                    Rigidbody2D rb = t.GetComponent<Rigidbody2D>();
                    if (rb != null) {
                        return rb;
                    }
                }
                return null;
            }
        }

        // Min and max corners: the transform's world position plus offset, size times the
        // absolute scale.
        internal (Vector2 min, Vector2 max) Box() {
            Vector3 s = transform.lossyScale;
            Vector3 p = transform.position;
            float cx = p.x + offset.x * s.x, cy = p.y + offset.y * s.y;
            float hx = Math.Abs(Extent.x * s.x) / 2, hy = Math.Abs(Extent.y * s.y) / 2;
            return (new Vector2(cx - hx, cy - hy), new Vector2(cx + hx, cy + hy));
        }

        internal bool Contains(Vector2 p) {
            (Vector2 min, Vector2 max) = Box();
            return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y;
        }

        public bool IsTouching(Collider2D collider) {
            return Physics2D.contacts.Contains(Physics2D.Key(this, collider));
        }

        public bool IsTouchingLayers() {
            return IsTouchingLayers(-1);
        }

        public bool IsTouchingLayers(int layerMask) {
            foreach ((Collider2D a, Collider2D b) in Physics2D.contacts) {
                Collider2D other = a == this ? b : b == this ? a : null;
                if (!ReferenceEquals(other, null) && (layerMask & (1 << other.gameObject.layer)) != 0) {
                    return true;
                }
            }
            return false;
        }
    }

    public class BoxCollider2D : Collider2D {
        public Vector2 size = new Vector2(1, 1);

        internal override Vector2 Extent { get { return size; } }
    }

    public static class Physics2D {
        const float Touch = 0.01f, Slack = 0.001f;
        internal static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
        internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        internal static (Collider2D, Collider2D) Key(Collider2D a, Collider2D b) {
            return a.id < b.id ? (a, b) : (b, a);
        }

        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore = true) {
            if (ignore) {
                ignored.Add(Key(collider1, collider2));
            } else {
                ignored.Remove(Key(collider1, collider2));
            }
        }

        // Only a point query: the collider under the origin, the topmost (latest made) first.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) {
            return new RaycastHit2D { collider = Live().LastOrDefault(c => c.Contains(origin)) };
        }

        internal static List<Collider2D> Live() {
            return Host.FindAll<Collider2D>().Where(c => c.enabled).ToList();
        }

        internal static void Step(float dt) {
            List<Collider2D> all = Live();
            foreach (Rigidbody2D rb in Host.FindAll<Rigidbody2D>()) {
                if (rb.constraints == RigidbodyConstraints2D.FreezeAll) {
                    continue;
                }
                // In this stub gravity is always -9.81 on y and only scaled per body, whereas
                // Unity takes it from Physics2D.gravity, which scripts can change.
                rb.velocity.y += -9.81f * rb.gravityScale * dt;
                List<Collider2D> mine = all.Where(c => !c.isTrigger && c.body == rb).ToList();
                List<Collider2D> others = all.Where(c => !c.isTrigger && c.body != rb).ToList();
                float dx = Sweep(mine, others, rb.velocity.x * dt, 0);
                if (dx != rb.velocity.x * dt) {
                    rb.velocity.x = 0;
                }
                rb.transform.position += new Vector3(dx, 0, 0);
                float dy = Sweep(mine, others, rb.velocity.y * dt, 1);
                if (dy != rb.velocity.y * dt) {
                    rb.velocity.y = 0;
                }
                rb.transform.position += new Vector3(0, dy, 0);
            }
            Contacts(all);
        }

        static float Get(Vector2 v, int axis) {
            return axis == 0 ? v.x : v.y;
        }

        // How far the body's solid boxes can move along the axis before they meet another solid box.
        static float Sweep(List<Collider2D> mine, List<Collider2D> others, float d, int axis) {
            int across = 1 - axis;
            foreach (Collider2D c in mine) {
                (Vector2 amin, Vector2 amax) = c.Box();
                foreach (Collider2D o in others) {
                    if (ignored.Contains(Key(c, o))) {
                        continue;
                    }
                    (Vector2 bmin, Vector2 bmax) = o.Box();
                    if (Get(amax, across) <= Get(bmin, across) + Slack || Get(bmax, across) <= Get(amin, across) + Slack) {
                        continue;
                    }
                    if (d > 0 && Get(bmin, axis) >= Get(amax, axis) - Slack) {
                        d = Math.Min(d, Math.Max(0, Get(bmin, axis) - Get(amax, axis)));
                    }
                    if (d < 0 && Get(bmax, axis) <= Get(amin, axis) + Slack) {
                        d = Math.Max(d, Math.Min(0, Get(bmax, axis) - Get(amin, axis)));
                    }
                }
            }
            return d;
        }

        static void Contacts(List<Collider2D> all) {
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++) {
                for (int j = i + 1; j < all.Count; j++) {
                    Collider2D a = all[i], b = all[j];
                    Rigidbody2D ra = a.body, rb = b.body;
                    if ((ra == null && rb == null) || (ra != null && ReferenceEquals(ra, rb)) || ignored.Contains(Key(a, b))) {
                        continue;
                    }
                    (Vector2 amin, Vector2 amax) = a.Box();
                    (Vector2 bmin, Vector2 bmax) = b.Box();
                    if (amin.x <= bmax.x + Touch && bmin.x <= amax.x + Touch && amin.y <= bmax.y + Touch && bmin.y <= amax.y + Touch) {
                        now.Add(Key(a, b));
                    }
                }
            }
            HashSet<(Collider2D, Collider2D)> before = contacts;
            contacts = now;
            // Only three messages are sent here. No OnTriggerExit2D, OnCollisionStay2D or
            // OnCollisionExit2D ever reaches a script in this stub, unlike Unity, which sends all
            // of them.
            foreach ((Collider2D a, Collider2D b) in now.OrderBy(k => k.Item1.id).ThenBy(k => k.Item2.id).ToList()) {
                bool isNew = !before.Contains((a, b));
                if (a.isTrigger || b.isTrigger) {
                    if (isNew) {
                        Pair(a, b, "OnTriggerEnter2D", false);
                    }
                    Pair(a, b, "OnTriggerStay2D", false);
                } else if (isNew) {
                    Pair(a, b, "OnCollisionEnter2D", true);
                }
            }
        }

        static void Pair(Collider2D a, Collider2D b, string message, bool collision) {
            Host.Send(a.gameObject, message, collision ? Hit(b) : b);
            Host.Send(b.gameObject, message, collision ? Hit(a) : a);
        }

        static Collision2D Hit(Collider2D other) {
            Rigidbody2D rb = other.body;
            return new Collision2D { gameObject = rb != null ? rb.gameObject : other.gameObject };
        }
    }
}
