// Stand-in for Unity's 2D physics, plain: bodies move by their velocity (no gravity), overlaps are
// tested each step, a moving body is pushed out of a body that doesn't move and its velocity
// reflected, and OnCollisionEnter2D/OnTriggerEnter2D are sent when a contact begins.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force,
        Impulse,
    }

    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;
        public bool isKinematic;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (isKinematic) return;
            velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Time.deltaTime;
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal Vector2 Center => (Vector2)transform.position + Vector2.Scale(offset, transform.lossyScale);
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal Vector2 HalfSize => new Vector2(Math.Abs(size.x * transform.lossyScale.x), Math.Abs(size.y * transform.lossyScale.y)) * 0.5f;
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal float WorldRadius => radius * Math.Max(Math.Abs(transform.lossyScale.x), Math.Abs(transform.lossyScale.y));
    }

    public sealed class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public static class Physics2D
    {
        private static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
        private static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            var key = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
            if (ignore) ignoredLayers.Add(key);
            else ignoredLayers.Remove(key);
        }

        internal static void Reset()
        {
            ignoredLayers.Clear();
            contacts.Clear();
        }

        internal static void Step(float dt)
        {
            if (dt <= 0) return;
            var objects = Engine.AllObjects().Where(g => g.activeInHierarchy).ToArray();
            foreach (var body in objects.SelectMany(g => g.components.OfType<Rigidbody2D>()))
            {
                body.transform.position += (Vector3)(body.velocity * dt);
            }
            var colliders = objects.SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToArray();
            var current = new HashSet<(Collider2D, Collider2D)>();
            var begun = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    var a = colliders[i];
                    var b = colliders[j];
                    var bodyA = a.GetComponent<Rigidbody2D>();
                    var bodyB = b.GetComponent<Rigidbody2D>();
                    if (a.gameObject == b.gameObject || (bodyA == null && bodyB == null)) continue;
                    if (ignoredLayers.Contains((Math.Min(a.gameObject.layer, b.gameObject.layer), Math.Max(a.gameObject.layer, b.gameObject.layer)))) continue;
                    if (!Overlap(a, b, out var normal, out var depth)) continue;
                    current.Add((a, b));
                    if (!contacts.Contains((a, b))) begun.Add((a, b));
                    if (a.isTrigger || b.isTrigger) continue;
                    // Only a moving body against one that is not moving is separated, and its
                    // velocity is mirrored in full. Unity also separates two dynamic bodies from
                    // each other, and with its default zero bounciness a body stops or slides
                    // along the surface instead of bouncing back.
                    if (Moves(bodyA) && !Moves(bodyB)) PushOut(bodyA, normal, depth);
                    else if (Moves(bodyB) && !Moves(bodyA)) PushOut(bodyB, -normal, depth);
                }
            }
            contacts = current;
            // Messages go out only for contacts that begin. Unity also sends OnCollisionStay2D,
            // OnCollisionExit2D, OnTriggerStay2D and OnTriggerExit2D, which this stub never sends.
            foreach (var (a, b) in begun)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Send(a.gameObject, "OnTriggerEnter2D", b);
                    Send(b.gameObject, "OnTriggerEnter2D", a);
                }
                else
                {
                    // Pairs where neither body is dynamic, such as kinematic against kinematic or
                    // against a collider with no body, still get OnCollisionEnter2D here. Unity
                    // skips those unless full kinematic contacts are turned on.
                    Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { collider = b });
                    Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { collider = a });
                }
            }
        }

        private static bool Moves(Rigidbody2D body) => body != null && !body.isKinematic;

        private static void PushOut(Rigidbody2D body, Vector2 normal, float depth)
        {
            body.transform.position += (Vector3)(normal * depth);
            float along = Vector2.Dot(body.velocity, normal);
            if (along < 0) body.velocity -= normal * (2 * along);
        }

        private static void Send(GameObject target, string message, object argument)
        {
            foreach (var mb in target.components.OfType<MonoBehaviour>().ToArray())
            {
                if (mb.awoken && !mb.destroyed) Engine.Invoke(mb, message, argument);
            }
        }

        /// <summary>Tests two shapes; the normal points from b to a, depth is how far they overlap.</summary>
        private static bool Overlap(Collider2D a, Collider2D b, out Vector2 normal, out float depth)
        {
            switch (a)
            {
                case CircleCollider2D ca when b is CircleCollider2D cb:
                    {
                        var d = ca.Center - cb.Center;
                        float dist = d.magnitude;
                        depth = ca.WorldRadius + cb.WorldRadius - dist;
                        normal = dist > 1e-6f ? d / dist : new Vector2(0, 1);
                        return depth > 0;
                    }
                case CircleCollider2D ca when b is BoxCollider2D bb:
                    return CircleBox(ca, bb, out normal, out depth);
                case BoxCollider2D ba when b is CircleCollider2D cb:
                    {
                        bool hit = CircleBox(cb, ba, out var n, out depth);
                        normal = -n;
                        return hit;
                    }
                default:
                    {
                        var boxA = (BoxCollider2D)a;
                        var boxB = (BoxCollider2D)b;
                        var d = boxA.Center - boxB.Center;
                        float overlapX = boxA.HalfSize.x + boxB.HalfSize.x - Math.Abs(d.x);
                        float overlapY = boxA.HalfSize.y + boxB.HalfSize.y - Math.Abs(d.y);
                        bool alongX = overlapX < overlapY;
                        depth = alongX ? overlapX : overlapY;
                        normal = alongX ? new Vector2(Math.Sign(d.x) == 0 ? 1 : Math.Sign(d.x), 0) : new Vector2(0, Math.Sign(d.y) == 0 ? 1 : Math.Sign(d.y));
                        return overlapX > 0 && overlapY > 0;
                    }
            }
        }

        private static bool CircleBox(CircleCollider2D circle, BoxCollider2D box, out Vector2 normal, out float depth)
        {
            var c = circle.Center;
            var min = box.Center - box.HalfSize;
            var max = box.Center + box.HalfSize;
            var closest = new Vector2(Mathf.Clamp(c.x, min.x, max.x), Mathf.Clamp(c.y, min.y, max.y));
            var d = c - closest;
            float dist = d.magnitude;
            float r = circle.WorldRadius;
            if (dist > 1e-6f)
            {
                normal = d / dist;
                depth = r - dist;
                return depth > 0;
            }
            var sides = new[] { (c.x - min.x, new Vector2(-1, 0)), (max.x - c.x, new Vector2(1, 0)), (c.y - min.y, new Vector2(0, -1)), (max.y - c.y, new Vector2(0, 1)) };
            var nearest = sides.OrderBy(s => s.Item1).First();
            normal = nearest.Item2;
            depth = nearest.Item1 + r;
            return true;
        }
    }
}
