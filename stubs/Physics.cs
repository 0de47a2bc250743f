// Stand-in for the Unity engine's 2D physics: boxes the size of their transform's scale,
// gravity on bodies, contact messages and a point raycast, written from what src/ calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        /// <summary>A force that acts for one frame.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) => velocity = velocity + force * (Time.deltaTime / mass);
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Transform transform;
    }

    public struct Ray { }

    public static class Physics2D
    {
        internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>Only the zero direction that src/ uses: the active collider under the point.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) =>
            new RaycastHit2D { transform = Active().FirstOrDefault(c => Overlap(c, new Vector3(origin.x, origin.y, 0), new Vector3()))?.transform };

        /// <summary>Moves the bodies, keeps them out of solid colliders, then sends the contact messages.</summary>
        internal static void Step()
        {
            var colliders = Active();
            foreach (var body in colliders.Select(c => c.GetComponent<Rigidbody2D>()).Where(b => b != null).Distinct().ToList())
            {
                body.velocity.y -= 9.81f * Time.deltaTime;
                var position = body.transform.position;
                body.transform.position = new Vector3(position.x + body.velocity.x * Time.deltaTime, position.y + body.velocity.y * Time.deltaTime, position.z);
                var own = body.GetComponent<Collider2D>();
                if (own.isTrigger)
                    continue;
                // Bodies are only pushed up onto colliders without a body, and only when the
                // body's centre is not below the floor's centre. Otherwise a body passes through,
                // unlike Unity, which resolves contacts from every side and between two bodies.
                foreach (var floor in colliders.Where(c => !c.isTrigger && c.GetComponent<Rigidbody2D>() == null && Touch(own, c)))
                {
                    position = body.transform.position;
                    if (position.y < floor.transform.position.y)
                        continue;
                    body.transform.position = new Vector3(position.x, floor.transform.position.y + (floor.transform.localScale.y + own.transform.localScale.y) / 2, position.z);
                    body.velocity.y = Math.Max(body.velocity.y, 0);
                }
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if ((colliders[i].GetComponent<Rigidbody2D>() != null || colliders[j].GetComponent<Rigidbody2D>() != null) && Touch(colliders[i], colliders[j]))
                        now.Add((colliders[i], colliders[j]));
            foreach (var (a, b) in now.Except(contacts).ToList())
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Engine.Broadcast(a.gameObject, "OnTriggerEnter2D", b);
                    Engine.Broadcast(b.gameObject, "OnTriggerEnter2D", a);
                }
                else
                {
                    Engine.Broadcast(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                    Engine.Broadcast(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                }
            }
            // Only trigger exits are sent; Unity also sends OnCollisionExit2D when two solid
            // colliders part, which this stub never does.
            foreach (var (a, b) in contacts.Except(now).Where(pair => pair.Item1.isTrigger || pair.Item2.isTrigger).ToList())
            {
                Engine.Broadcast(a.gameObject, "OnTriggerExit2D", b);
                Engine.Broadcast(b.gameObject, "OnTriggerExit2D", a);
            }
            contacts.Clear();
            contacts.UnionWith(now);
        }

        static List<Collider2D> Active() =>
            Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();

        static bool Touch(Collider2D a, Collider2D b) => Overlap(a, b.transform.position, b.transform.localScale);

        // Edges that meet count as touching, so a body resting on the ground stays in contact.
        static bool Overlap(Collider2D a, Vector3 position, Vector3 scale)
        {
            var offset = a.transform.position - position;
            var reach = (a.transform.localScale + scale) * 0.5f;
            return Math.Abs(offset.x) <= Math.Abs(reach.x) + 0.001f && Math.Abs(offset.y) <= Math.Abs(reach.y) + 0.001f;
        }
    }
}
