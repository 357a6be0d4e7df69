// Stand-ins for Unity's 2D and 3D physics types (Unity is not available here). Physics is not rebuilt: bodies keep their
// values and AddForce changes the velocity, but nothing moves them or detects contacts (the host or a test sends the
// contact messages). Physics2D.Raycast does the plain geometry against the bounds of active box and capsule colliders.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public enum RigidbodyType2D
    {
        Dynamic,
        Kinematic
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }

        public float drag { get; set; }

        public float gravityScale { get; set; } = 1f;

        public RigidbodyType2D bodyType { get; set; }

        public void AddForce(Vector2 force)
        {
            AddForce(force, ForceMode2D.Force);
        }

        // Mass 1: a force acts over one fixed step, an impulse at once.
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity += mode == ForceMode2D.Impulse ? force : force * Time.fixedDeltaTime;
        }
    }

    public class Rigidbody : Component
    {
        internal Vector3 velocity;

        public void AddForce(Vector3 force)
        {
            velocity = velocity + force * Time.fixedDeltaTime;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }

        public Vector2 offset { get; set; }

        internal virtual Vector2 Size
        {
            get { return Vector2.zero; }
        }

        internal Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector2 size = Size;
                return new Bounds(transform.position + new Vector3(offset.x * s.x, offset.y * s.y, 0), new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), 0));
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);

        internal override Vector2 Size
        {
            get { return size; }
        }
    }

    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(0.5f, 1f);

        internal override Vector2 Size
        {
            get { return size; }
        }
    }

    public class Collision2D
    {
        private readonly Collider2D other;

        /// <summary>The stand-in's own: a contact with the given collider, as the physics would report it.</summary>
        public Collision2D(Collider2D other)
        {
            this.other = other;
        }

        public GameObject gameObject
        {
            get { return other.gameObject; }
        }

        public Transform transform
        {
            get { return other.transform; }
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        public static Vector2 gravity { get; set; } = new Vector2(0, -9.81f);

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Collider2D best = null;
            float bestT = float.MaxValue;
            Vector2 dir = direction.normalized;
            foreach (Component c in Engine.ActiveComponents())
            {
                if (!(c is BoxCollider2D || c is CapsuleCollider2D) || !((Collider2D)c).enabled)
                    continue;
                if ((layerMask & (1 << c.gameObject.layer)) == 0)
                    continue;
                Bounds b = ((Collider2D)c).bounds;
                if (RayHitsBox(origin, dir, b, out float t) && t <= distance && t < bestT)
                {
                    bestT = t;
                    best = (Collider2D)c;
                }
            }
            return new RaycastHit2D { collider = best };
        }

        // Slab test of the ray against the box's x and y extents; t is the distance to the entry point (0 inside).
        private static bool RayHitsBox(Vector2 o, Vector2 d, Bounds b, out float t)
        {
            float tMin = 0, tMax = float.MaxValue;
            t = 0;
            float[] origin = { o.x, o.y }, dir = { d.x, d.y };
            float[] min = { b.center.x - b.size.x / 2, b.center.y - b.size.y / 2 };
            float[] max = { b.center.x + b.size.x / 2, b.center.y + b.size.y / 2 };
            for (int i = 0; i < 2; i++)
            {
                if (Mathf.Abs(dir[i]) < 1e-8f)
                {
                    if (origin[i] < min[i] || origin[i] > max[i])
                        return false;
                    continue;
                }
                float t1 = (min[i] - origin[i]) / dir[i], t2 = (max[i] - origin[i]) / dir[i];
                if (t1 > t2)
                {
                    float tmp = t1;
                    t1 = t2;
                    t2 = tmp;
                }
                tMin = System.Math.Max(tMin, t1);
                tMax = System.Math.Min(tMax, t2);
                if (tMin > tMax)
                    return false;
            }
            t = tMin;
            return true;
        }
    }
}
