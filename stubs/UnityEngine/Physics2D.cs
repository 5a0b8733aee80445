// Stands in for the Unity engine (not the engine itself): 2D bodies, box colliders and the
// physics step that moves the bodies and sends the trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;
        public float gravityScale = 1f;
        public void AddForce(Vector2 force) => velocity += force / mass * Time.fixedDeltaTime;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    /// <summary>An axis-aligned box from the transform's position and scale.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f), offset;

        internal Vector2 Center => transform.TransformPoint(offset);
        internal Vector2 Half
        {
            get
            {
                var s = transform.lossyScale;
                return new Vector2(Math.Abs(size.x * s.x) / 2f, Math.Abs(size.y * s.y) / 2f);
            }
        }
    }

    public static class Physics2D
    {
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        /// <summary>How far two boxes overlap on each axis; both positive when they overlap.</summary>
        static Vector2 Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector2 d = a.Center - b.Center, h = a.Half + b.Half;
            return new Vector2(h.x - Math.Abs(d.x), h.y - Math.Abs(d.y));
        }

        internal static void Step()
        {
            var colliders = Engine.All().SelectMany(g => g.components.OfType<BoxCollider2D>()).Where(c => c.enabled).ToList();
            var body = colliders.ToDictionary(c => c, c => c.GetComponentInParent<Rigidbody2D>());
            var walls = colliders.Where(c => !c.isTrigger && body[c] == null).ToList();
            foreach (var rb in Engine.All().SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList())
            {
                rb.velocity.y -= 9.81f * rb.gravityScale * Time.fixedDeltaTime;
                rb.transform.position += (Vector3)(rb.velocity * Time.fixedDeltaTime);
                // A solid collider of the body is pushed out of each solid collider without a body.
                foreach (var a in colliders.Where(c => !c.isTrigger && body[c] == rb))
                    foreach (var wall in walls)
                    {
                        var o = Overlap(a, wall);
                        if (o.x <= 0f || o.y <= 0f) continue;
                        if (o.x < o.y)
                        {
                            rb.transform.position += new Vector3(Mathf.Sign(a.Center.x - wall.Center.x) * o.x, 0f);
                            rb.velocity.x = 0f;
                        }
                        else
                        {
                            rb.transform.position += new Vector3(0f, Mathf.Sign(a.Center.y - wall.Center.y) * o.y);
                            rb.velocity.y = 0f;
                        }
                    }
            }
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider2D a = colliders[i], b = colliders[j];
                    var o = Overlap(a, b);
                    if ((a.isTrigger || b.isTrigger) && (body[a] != null || body[b] != null) && body[a] != body[b] && o.x > 0f && o.y > 0f)
                        now.Add(a.id < b.id ? (a, b) : (b, a));
                }
            foreach (var pair in now)
                Tell(pair, touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            foreach (var pair in touching.Where(p => !now.Contains(p)))
                Tell(pair, "OnTriggerExit2D");
            touching = now;
        }

        /// <summary>Sends the message to each behaviour of both objects, with the other collider.</summary>
        static void Tell((BoxCollider2D a, BoxCollider2D b) pair, string message)
        {
            foreach (var (self, other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
                foreach (var m in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                    if (m) Engine.Send(m, message, other);
        }
    }
}
