// Stand-in for the Unity engine (not Unity's code): objects, components and the values the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        /// <summary>Removes the object at the end of the frame that is t seconds on.</summary>
        public static void Destroy(Object obj, float t = 0f) => Host.kills.Add((Host.time + t, obj));

        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf = true;
        internal readonly List<Component> components = new();
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public bool CompareTag(string tag) => this.tag == tag;
        /// <summary>
        /// Only sets the flag: unlike Unity, no OnEnable or OnDisable is sent, and an inactive
        /// parent does not take its children out of Host.Live.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// A tag no object has gives null, as in Unity; a tag that is not defined also gives null
        /// in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Host.Live().FirstOrDefault(o => o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    /// <summary>Position follows the parent's, the local offset scaled by the parent's localScale.</summary>
    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition, eulerAngles;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + Scaled(localPosition, parent.localScale, false);
            set => localPosition = parent == null ? value : Scaled(value - parent.position, parent.localScale, true);
        }

        static Vector3 Scaled(Vector3 v, Vector3 s, bool divide) =>
            divide ? new Vector3(v.x / s.x, v.y / s.y, v.z / s.z) : new Vector3(v.x * s.x, v.y * s.y, v.z * s.z);

        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
        public void Rotate(Vector3 angles) => eulerAngles += angles;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Host.Later(time, this, () => Host.Send(this, methodName));

        /// <summary>Runs to the first yield now; a WaitForSeconds resumes it that many seconds later.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // A yield of null, or of anything but WaitForSeconds, waits zero seconds and can
            // resume in the same frame, where Unity waits for the next one; no Coroutine is
            // returned to stop it with.
            if (routine.MoveNext())
                Host.Later((routine.Current as WaitForSeconds)?.seconds ?? 0f, this, () => StartCoroutine(routine));
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer { }

    public class Sprite : Object { }

    /// <summary>Keeps the state that is playing for the host to read.</summary>
    public class Animator : Component
    {
        public string state;
        public void Play(string stateName) => state = stateName;
    }

    public static class Input
    {
        public static float GetAxis(string axisName) => axisName == "Horizontal" ? Host.horizontal : 0f;
        public static bool GetButtonDown(string buttonName) => buttonName == "Jump" && Host.jumpDown;
    }

    public static class Time
    {
        public static float deltaTime => Host.step;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit() => Host.quitRequested = true;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 up => new Vector2(0f, 1f);
        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }
}
