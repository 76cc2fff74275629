// Stand-in for the Unity engine: a plain 2D physics (gravity, world-aligned boxes, collision messages).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public bool simulated = true;
        public float gravityScale = 1;
        public bool isKinematic;

        public void AddForce(Vector2 force)
        {
            if (simulated && !isKinematic)
            {
                velocity += force * Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Every collider here is an axis-aligned box built from offset and size, ignoring rotation and
    /// scale. In Unity only BoxCollider2D has a size, and PolygonCollider2D uses its points.
    /// </summary>
    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);

        internal Rigidbody2D body
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                {
                    var b = t.gameObject.GetComponent<Rigidbody2D>();
                    if (b != null)
                    {
                        return b;
                    }
                }
                return null;
            }
        }

        internal Vector2 min => (Vector2)transform.position + offset - size / 2;

        internal Vector2 max => (Vector2)transform.position + offset + size / 2;
    }

    public class PolygonCollider2D : Collider2D
    {
    }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    public class Collision2D
    {
        public Collider2D collider;
        internal Vector2 point;

        /// <summary>
        /// The index is ignored, and the one point given is the centre of the two boxes' overlap,
        /// not Unity's real contact points.
        /// </summary>
        public ContactPoint2D GetContact(int index)
        {
            return new ContactPoint2D { point = point };
        }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        const float eps = 0.001f;

        static bool Simulated(Rigidbody2D b)
        {
            return b != null && b.simulated && b.gameObject.activeInHierarchy;
        }

        internal static void Step()
        {
            float dt = Time.deltaTime;
            var colliders = Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
            var statics = colliders.Where(c => !Simulated(c.body)).ToList();
            foreach (var b in Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null && b.simulated).ToList())
            {
                if (!b.isKinematic)
                {
                    b.velocity += gravity * b.gravityScale * dt;
                }
                var move = b.velocity * dt;
                b.transform.position += (Vector3)move;
                b.transform.localEulerAngles += new Vector3(0, 0, b.angularVelocity * dt);
                if (b.isKinematic)
                {
                    continue;
                }
                // Bodies are pushed out only of colliders without a simulated body. Two simulated
                // bodies can overlap and exchange messages but are never separated, as they would
                // be in Unity.
                foreach (var c in colliders.Where(c => c.body == b))
                {
                    foreach (var s in statics)
                    {
                        PutBack(b, c, s, move);
                    }
                }
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], c = colliders[j];
                    if ((Simulated(a.body) || Simulated(c.body)) && a.body != c.body && Touch(a.min, a.max, c.min, c.max, -eps))
                    {
                        now.Add((a, c));
                        bool stay = contacts.Contains((a, c)) || contacts.Contains((c, a));
                        Message(a, c, stay ? "OnCollisionStay2D" : "OnCollisionEnter2D");
                    }
                }
            }
            foreach (var (a, c) in contacts.Where(p => !now.Contains(p) && !now.Contains((p.Item2, p.Item1))))
            {
                if (!a.gameObject.destroyed && !c.gameObject.destroyed)
                {
                    Message(a, c, "OnCollisionExit2D");
                }
            }
            contacts = now;
        }

        static void PutBack(Rigidbody2D b, Collider2D c, Collider2D s, Vector2 move)
        {
            Vector2 min = c.min, max = c.max, smin = s.min, smax = s.max;
            Vector2 pmin = min - move, pmax = max - move;
            if (!Touch(Vector2.Min(min, pmin), Vector2.Max(max, pmax), smin, smax, eps))
            {
                return;
            }
            var p = b.transform.position;
            if (pmin.y >= smax.y - eps)
            {
                p.y += smax.y - min.y;
                b.velocity = new Vector2(0, Mathf.Max(b.velocity.y, 0));
            }
            else if (pmax.y <= smin.y + eps)
            {
                p.y -= max.y - smin.y;
                b.velocity = new Vector2(0, Mathf.Min(b.velocity.y, 0));
            }
            else if (pmax.x <= smin.x + eps)
            {
                p.x -= max.x - smin.x;
                b.velocity = new Vector2(Mathf.Min(b.velocity.x, 0), b.velocity.y);
            }
            else if (pmin.x >= smax.x - eps)
            {
                p.x += smax.x - min.x;
                b.velocity = new Vector2(Mathf.Max(b.velocity.x, 0), b.velocity.y);
            }
            b.transform.position = p;
        }

        static bool Touch(Vector2 amin, Vector2 amax, Vector2 bmin, Vector2 bmax, float overlap)
        {
            return Mathf.Min(amax.x, bmax.x) - Mathf.Max(amin.x, bmin.x) > overlap && Mathf.Min(amax.y, bmax.y) - Mathf.Max(amin.y, bmin.y) > overlap;
        }

        static void Message(Collider2D a, Collider2D c, string message)
        {
            var point = (Vector2.Max(a.min, c.min) + Vector2.Min(a.max, c.max)) / 2;
            foreach (var (self, other) in new[] { (a, c), (c, a) })
            {
                var targets = new List<GameObject> { self.gameObject };
                if (self.body != null && self.body.gameObject != self.gameObject)
                {
                    targets.Add(self.body.gameObject);
                }
                foreach (var b in targets.SelectMany(t => t.components.OfType<MonoBehaviour>()).ToList())
                {
                    // Call skips disabled behaviours and may run Start first, while Unity sends
                    // collision messages to disabled behaviours too.
                    Engine.Call(b, message, new Collision2D { collider = other, point = point });
                }
            }
        }
    }
}
