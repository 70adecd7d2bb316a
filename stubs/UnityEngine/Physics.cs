// Stand-in for Unity's 2D physics (UnityEngine): box colliders and their bounds, point queries,
// bodies that move by their velocity, and OnCollisionEnter2D when two colliders begin to overlap.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
        public bool OverlapPoint(Vector2 point)
        {
            var b = bounds;
            return point.x >= b.min.x && point.x <= b.max.x && point.y >= b.min.y && point.y <= b.max.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        [SerializeField] Vector2 boxSize;
        [SerializeField] bool sizeSet;
        public Vector2 offset;

        /// <summary>Unless set, the size of the object's sprite, or 1 × 1 without one.</summary>
        public Vector2 size
        {
            get
            {
                if (sizeSet) return boxSize;
                var sprite = GetComponent<SpriteRenderer>()?.sprite;
                return sprite != null ? sprite.size : new Vector2(1, 1);
            }
            set { boxSize = value; sizeSet = true; }
        }

        public override Bounds bounds
        {
            get
            {
                // Scale is applied but rotation is not, so the box stays aligned to the axes. In
                // Unity, a BoxCollider2D turns with its transform.
                Vector3 s = transform.localScale, box = size;
                return new Bounds(transform.position + new Vector3(offset.x * s.x, offset.y * s.y, 0),
                    new Vector3(Math.Abs(box.x * s.x), Math.Abs(box.y * s.y), 0));
            }
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        /// <summary>Of mass 1: the velocity gains force × deltaTime.</summary>
        public void AddForce(Vector2 force) => velocity += force * Time.deltaTime;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Colliders() => Engine.SceneObjects().Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components).OfType<Collider2D>().Where(c => c.enabled).ToList();

        public static Collider2D OverlapPoint(Vector2 point) => Colliders().FirstOrDefault(c => c.OverlapPoint(point));

        public static int OverlapPointNonAlloc(Vector2 point, Collider2D[] results)
        {
            var hits = Colliders().Where(c => c.OverlapPoint(point)).Take(results.Length).ToList();
            hits.CopyTo(results);
            return hits.Count;
        }

        internal static void Simulate(float deltaTime)
        {
            foreach (var body in Engine.SceneObjects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody2D>()))
                if (body != null && !body.isKinematic) body.transform.position += (Vector3)(body.velocity * deltaTime);
            var colliders = Colliders();
            foreach (var a in colliders)
                foreach (var b in colliders.Where(b => b.GetInstanceID() > a.GetInstanceID() && b.gameObject != a.gameObject))
                {
                    bool overlap = (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null)
                        && a.bounds.min.x <= b.bounds.max.x && a.bounds.max.x >= b.bounds.min.x
                        && a.bounds.min.y <= b.bounds.max.y && a.bounds.max.y >= b.bounds.min.y;
                    if (!overlap) { touching.Remove((a, b)); continue; }
                    if (!touching.Add((a, b))) continue;
                    Tell(a, b);
                    Tell(b, a);
                }
        }

        static void Tell(Collider2D self, Collider2D other)
        {
            foreach (var mb in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                Engine.Send(mb, "OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject, collider = other });
        }
    }
}
