// Stand-in for the Unity engine (not Unity's code): 2D bodies, box colliders and the circle query.
using System;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    /// <summary>Moved by Host.Frame: Dynamic bodies fall and move, Kinematic ones move, Static ones stay.</summary>
    public class Rigidbody2D : Component
    {
        internal Vector2 v;
        RigidbodyType2D type;
        public float gravityScale = 1f, mass = 1f;

        /// <summary>A Static body has no speed: setting one is ignored, as in Unity.</summary>
        public Vector2 velocity
        {
            get => v;
            set { if (type != RigidbodyType2D.Static) v = value; }
        }

        public RigidbodyType2D bodyType
        {
            get => type;
            set { type = value; if (value == RigidbodyType2D.Static) v = default; }
        }

        public void AddForce(Vector2 force) => velocity += force * (Time.deltaTime / mass);
    }

    /// <summary>An axis-aligned box of size around transform.position + offset.</summary>
    public class Collider2D : Component
    {
        public bool enabled = true, isTrigger;
        public Vector2 offset, size = new Vector2(1f, 1f);

        internal Vector2 Min => (Vector2)transform.position + offset + size * -0.5f;
        internal Vector2 Max => (Vector2)transform.position + offset + size * 0.5f;
    }

    public class BoxCollider2D : Collider2D { }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics2D
    {
        /// <summary>An enabled collider of an active object on a layer in the mask that the circle touches, else null.</summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            foreach (var c in Host.Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Vector2 min = c.Min, max = c.Max;
                float dx = point.x - Math.Clamp(point.x, min.x, max.x), dy = point.y - Math.Clamp(point.y, min.y, max.y);
                if (dx * dx + dy * dy <= radius * radius) return c;
            }
            return null;
        }
    }
}
