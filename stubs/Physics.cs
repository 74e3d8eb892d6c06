// Stand-in for Unity's 2D physics (UnityEngine): circle colliders only, point casts, and each
// frame's trigger and collision messages between overlapping colliders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        /// <summary>
        /// Tests only the distance from the transform position against radius plus margin; unlike
        /// Unity's CircleCollider2D, the collider's offset and the transform's scale are ignored.
        /// </summary>
        internal bool Contains(Vector2 p, float margin = 0)
        {
            var c = transform.position;
            return Math.Sqrt((p.x - c.x) * (p.x - c.x) + (p.y - c.y) * (p.y - c.y)) <= radius + margin;
        }
    }

    /// <summary>
    /// Empty here: it only marks which colliders may touch, and unlike Unity's body it never moves
    /// its object by gravity or velocity.
    /// </summary>
    public class Rigidbody2D : Component { }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform => collider?.transform;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider;
    }

    public static class LayerMask
    {
        static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "SKETCHES" };
        public static int NameToLayer(string name) => Array.IndexOf(layers, name);
    }

    public static class Physics2D
    {
        internal static HashSet<(CircleCollider2D, CircleCollider2D)> contacts = new HashSet<(CircleCollider2D, CircleCollider2D)>();

        static List<CircleCollider2D> Colliders() => Engine.objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<CircleCollider2D>()).Where(c => c.enabled).ToList();

        // With no direction, a point test: the first collider on the mask's layers that holds the point.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = -1)
            => new RaycastHit2D { collider = Colliders().FirstOrDefault(c => (layerMask & (1 << c.gameObject.layer)) != 0 && c.Contains(origin)) };

        // Enter or Stay for pairs that overlap, where a side has a Rigidbody2D, then Exit for the rest.
        internal static void Frame()
        {
            var cols = Colliders();
            var now = new HashSet<(CircleCollider2D, CircleCollider2D)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    var pair = (cols[i], cols[j]);
                    if (cols[i].gameObject == cols[j].gameObject || !cols[i].Contains(cols[j].transform.position, cols[j].radius)) continue;
                    if (cols[i].GetComponent<Rigidbody2D>() == null && cols[j].GetComponent<Rigidbody2D>() == null) continue;
                    now.Add(pair);
                    Message(pair, contacts.Contains(pair) ? "Stay" : "Enter");
                }
            foreach (var pair in contacts.Where(p => !now.Contains(p)).ToList()) Message(pair, "Exit");
            contacts = now;
        }

        static void Message((CircleCollider2D a, CircleCollider2D b) pair, string phase)
        {
            if (pair.a.isTrigger || pair.b.isTrigger)
            {
                Engine.Send(pair.a.gameObject, "OnTrigger" + phase + "2D", pair.b);
                Engine.Send(pair.b.gameObject, "OnTrigger" + phase + "2D", pair.a);
            }
            else
            {
                Engine.Send(pair.a.gameObject, "OnCollision" + phase + "2D", new Collision2D { gameObject = pair.b.gameObject });
                Engine.Send(pair.b.gameObject, "OnCollision" + phase + "2D", new Collision2D { gameObject = pair.a.gameObject });
            }
        }
    }
}
