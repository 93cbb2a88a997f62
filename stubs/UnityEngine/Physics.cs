// Stand-in for Unity's 2D physics: Rigidbody2D, Collider2D, BoxCollider2D, Collision2D and
// Physics2D. Plain: gravity, velocity, landing on static solids, overlap messages; no real solver.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public bool isKinematic;
        /// <summary>
        /// Velocity changes by force / 60 with no mass or time step, where Unity's default force
        /// mode divides by mass and scales by the fixed time step.
        /// </summary>
        public void AddForce(Vector2 force) => velocity += force / 60;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal virtual Vector2 HalfSize => new Vector2(0.5f, 0.5f);

        /// <summary>
        /// The box is axis-aligned and ignores the transform's rotation, unlike Unity's
        /// BoxCollider2D, which turns with its object.
        /// </summary>
        internal (float minX, float minY, float maxX, float maxY) Bounds
        {
            get
            {
                Vector3 scale = transform.LossyScale;
                Vector2 c = (Vector2)transform.position + new Vector2(offset.x * scale.x, offset.y * scale.y);
                Vector2 h = new Vector2(HalfSize.x * Math.Abs(scale.x), HalfSize.y * Math.Abs(scale.y));
                return (c.x - h.x, c.y - h.y, c.x + h.x, c.y + h.y);
            }
        }

        internal Rigidbody2D Body => GetComponentInParent<Rigidbody2D>();
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 HalfSize => size / 2;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        const float Gravity = -9.81f;

        static List<Collider2D> Colliders() =>
            Host.Live().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled && !c.destroyed).ToList();

        internal static void Step()
        {
            float dt = Time.deltaTime;
            List<Collider2D> colliders = Colliders();
            foreach (Rigidbody2D body in Host.Live().SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList())
            {
                if (!body.isKinematic) body.velocity.y += Gravity * body.gravityScale * dt;
                Collider2D self = body.GetComponent<Collider2D>();
                float bottom = self != null && !self.isTrigger ? self.Bounds.minY : float.NaN;
                body.transform.position += (Vector3)(body.velocity * dt);
                if (body.isKinematic || float.IsNaN(bottom) || body.velocity.y >= 0) continue;
                var b = self.Bounds;
                foreach (Collider2D ground in colliders)
                {
                    if (ground.isTrigger || ground.Body != null) continue;
                    var g = ground.Bounds;
                    if (bottom >= g.maxY - 1e-4f && b.minY < g.maxY && b.maxX > g.minX && b.minX < g.maxX)
                    {
                        body.transform.position += new Vector3(0, g.maxY - b.minY, 0);
                        body.velocity.y = 0;
                        break;
                    }
                }
            }

            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], c = colliders[j];
                    if (a.gameObject == c.gameObject || (a.Body != null && a.Body == c.Body)) continue;
                    var p = a.Bounds;
                    var q = c.Bounds;
                    // Any overlapping pair reports, even two colliders with no Rigidbody2D; Unity
                    // sends collision and trigger messages only when at least one of the pair has
                    // a Rigidbody2D.
                    if (p.minX <= q.maxX && q.minX <= p.maxX && p.minY <= q.maxY && q.minY <= p.maxY)
                        now.Add((a, c));
                }
            foreach (var pair in now.ToList())
                Touch(pair, contacts.Contains(pair) ? "Stay" : "Enter");
            foreach (var pair in contacts.Where(p => !now.Contains(p)).ToList())
                Touch(pair, "Exit");
            contacts.Clear();
            contacts.UnionWith(now);
        }

        static void Touch((Collider2D a, Collider2D b) pair, string phase)
        {
            bool trigger = pair.a.isTrigger || pair.b.isTrigger;
            if (!trigger && phase == "Stay") return;
            Tell(pair.a, pair.b, trigger, phase);
            Tell(pair.b, pair.a, trigger, phase);
        }

        static void Tell(Collider2D self, Collider2D other, bool trigger, string phase)
        {
            if (!Host.IsLive(self)) return;
            object argument = trigger ? (object)other : new Collision2D { gameObject = other.gameObject };
            foreach (Component c in self.gameObject.components.ToList())
                Host.Send(c, (trigger ? "OnTrigger" : "OnCollision") + phase + "2D", argument);
        }

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Colliders().FirstOrDefault(c =>
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) return false;
                var b = c.Bounds;
                float dx = Math.Max(Math.Max(b.minX - point.x, 0), point.x - b.maxX);
                float dy = Math.Max(Math.Max(b.minY - point.y, 0), point.y - b.maxY);
                return dx * dx + dy * dy <= radius * radius;
            });
    }
}
