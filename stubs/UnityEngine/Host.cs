// Stand-in for the Unity engine (not Unity's code): the host's part, the build's scenes and the frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float step = 0.02f;
        const float eps = 1e-3f;

        /// <summary>The Horizontal axis, held by the host.</summary>
        public static float horizontal;
        public static bool quitRequested;
        /// <summary>Objects of the active scene.</summary>
        public static readonly List<GameObject> objects = new();

        internal static readonly List<(string name, Action build)> scenes = new();
        internal static int active, pending;
        internal static bool jumpDown;
        static bool jumpPressed;
        static long frames;
        internal static float time => frames * step;
        static readonly List<(float at, MonoBehaviour owner, Action call)> timers = new();
        internal static readonly List<(float at, Object obj)> kills = new();
        static HashSet<(Collider2D, Collider2D)> touching = new();

        /// <summary>Registers the build's scenes in order and loads the first; everything before is dropped.</summary>
        public static void Scenes(params (string name, Action build)[] build)
        {
            scenes.Clear();
            scenes.AddRange(build);
            horizontal = 0f;
            quitRequested = jumpPressed = false;
            frames = 0;
            Load(0);
        }

        /// <summary>A Jump press, reported by GetButtonDown in the next frame only.</summary>
        public static void Jump() => jumpPressed = true;

        /// <summary>Plays one frame of the active scene.</summary>
        public static void Frame()
        {
            jumpDown = jumpPressed;
            jumpPressed = false;
            var fresh = Behaviours().Where(b => !b.awoken).ToList();
            foreach (var b in fresh) { b.awoken = true; Send(b, "Awake"); }
            foreach (var b in fresh) { b.started = true; Send(b, "Start"); }
            // One FixedUpdate and one physics step run per frame, each of 0.02 s, unlike Unity,
            // where a rendered frame may hold no fixed step or several.
            foreach (var b in Behaviours().Where(b => b.started)) Send(b, "FixedUpdate");
            Physics();
            foreach (var b in Behaviours().Where(b => b.started)) Send(b, "Update");
            jumpDown = false;
            frames++;
            var due = timers.Where(t => t.at <= time + eps).ToList();
            timers.RemoveAll(due.Contains);
            foreach (var t in due)
                if (t.owner && t.owner.gameObject.activeSelf) t.call();
            var gone = kills.Where(k => k.at <= time + eps).ToList();
            kills.RemoveAll(gone.Contains);
            foreach (var k in gone) Remove(k.obj);
            if (pending >= 0) Load(pending);
        }

        /// <summary>Calls a Unity message (public or private) on the behaviour if its class has it.</summary>
        public static void Send(MonoBehaviour b, string message, params object[] args)
        {
            try
            {
                b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine($"{e.InnerException.GetType().Name}: {e.InnerException.Message}");
            }
        }

        internal static void Later(float seconds, MonoBehaviour owner, Action call) => timers.Add((time + seconds, owner, call));

        internal static IEnumerable<GameObject> Live() => objects.Where(o => o.activeSelf && !o.destroyed).ToList();

        static IEnumerable<MonoBehaviour> Behaviours() => Live().SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

        internal static List<Collider2D> Colliders() => Live().SelectMany(o => o.GetComponents<Collider2D>()).Where(c => c.enabled).ToList();

        static void Load(int index)
        {
            foreach (var o in objects.ToList()) Remove(o);
            timers.Clear();
            kills.Clear();
            touching.Clear();
            active = index;
            pending = -1;
            scenes[index].build();
        }

        static void Remove(Object obj)
        {
            if (obj is Component c) c.gameObject.components.Remove(c);
            if (obj is GameObject o)
            {
                foreach (var child in objects.Where(x => x.transform.parent == o.transform).ToList()) Remove(child);
                o.components.ForEach(x => x.destroyed = true);
                objects.Remove(o);
            }
            obj.destroyed = true;
        }

        static void Physics()
        {
            var all = Colliders();
            var solids = all.Where(c => !c.isTrigger).ToList();
            foreach (var rb in Live().Select(o => o.GetComponent<Rigidbody2D>()).Where(r => r != null && r.bodyType != RigidbodyType2D.Static))
            {
                // Dynamic bodies only fall and land on the tops of solid boxes; unlike Unity,
                // nothing stops them at the sides or from below.
                if (rb.bodyType == RigidbodyType2D.Dynamic) rb.v.y -= 9.81f * rb.gravityScale * step;
                var before = rb.transform.position;
                rb.transform.position = before + (Vector3)(rb.v * step);
                if (rb.bodyType != RigidbodyType2D.Dynamic || rb.v.y > 0f) continue;
                // A solid box that comes down onto another solid box rests on its top.
                foreach (var own in solids.Where(c => c.gameObject == rb.gameObject))
                    foreach (var other in solids.Where(c => c.gameObject != rb.gameObject))
                    {
                        float bottom = own.Min.y, top = other.Max.y;
                        if (OverlapX(own, other) && bottom - (rb.transform.position.y - before.y) >= top - eps && bottom < top)
                        {
                            rb.transform.position += new Vector3(0f, top - bottom, 0f);
                            rb.v.y = 0f;
                        }
                    }
            }
            // Two enabled colliders that start to overlap, one of them a trigger: both objects are told.
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    // No Rigidbody2D is needed here, while Unity sends OnTriggerEnter2D only when
                    // one of the two objects has one; OnTriggerExit2D and OnTriggerStay2D are
                    // never sent.
                    if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && Overlap(a, b)) now.Add((a, b));
                }
            foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToList())
            {
                if (!a.enabled || !b.enabled) continue;
                foreach (var m in a.gameObject.GetComponents<MonoBehaviour>()) Send(m, "OnTriggerEnter2D", b);
                foreach (var m in b.gameObject.GetComponents<MonoBehaviour>()) Send(m, "OnTriggerEnter2D", a);
            }
            touching = now;
        }

        static bool OverlapX(Collider2D a, Collider2D b) => a.Min.x < b.Max.x - eps && b.Min.x < a.Max.x - eps;

        static bool Overlap(Collider2D a, Collider2D b) => OverlapX(a, b) && a.Min.y < b.Max.y - eps && b.Min.y < a.Max.y - eps;
    }
}
