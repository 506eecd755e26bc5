// Stand-in for Unity: a small physics for UnityEngine. Rigidbodies move their objects each step; sphere and
// axis-aligned box colliders report overlaps that start and end, and Physics.Raycast finds the nearest collider.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        internal Vector3 force;

        public Vector3 velocity;
        public float mass = 1;
        public bool useGravity = true;

        public void AddForce(Vector3 f) { force += f; }
        public void Sleep() { velocity = Vector3.zero; }
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public Vector3 center;

        internal Vector3 Center { get { return transform.position + transform.rotation * center; } }
        internal abstract Vector3 Closest(Vector3 p);
        internal abstract bool Holds(Vector3 p);
        internal abstract float Enter(Vector3 origin, Vector3 direction);
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override Vector3 Closest(Vector3 p)
        {
            Vector3 d = p - Center;
            return d.magnitude <= radius ? p : Center + d.normalized * radius;
        }
        internal override bool Holds(Vector3 p) { return (p - Center).magnitude <= radius; }
        internal override float Enter(Vector3 o, Vector3 d)
        {
            Vector3 oc = o - Center;
            float b = Vector3.Dot(oc, d), c = oc.sqrMagnitude - radius * radius, disc = b * b - c;
            float t = disc < 0 ? -1 : -b - (float)Math.Sqrt(disc);
            return t >= 0 ? t : float.PositiveInfinity;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        /// <summary>
        /// Min and Max ignore the transform's rotation, so this box stays axis-aligned, while
        /// Unity's BoxCollider turns with its object.
        /// </summary>
        internal Vector3 Min { get { return Center - size / 2; } }
        internal Vector3 Max { get { return Center + size / 2; } }

        internal override Vector3 Closest(Vector3 p)
        {
            Vector3 lo = Min, hi = Max;
            return new Vector3(Mathf.Clamp(p.x, lo.x, hi.x), Mathf.Clamp(p.y, lo.y, hi.y), Mathf.Clamp(p.z, lo.z, hi.z));
        }
        internal override bool Holds(Vector3 p) { return Closest(p) == p; }
        internal override float Enter(Vector3 o, Vector3 d)
        {
            float near = 0, far = float.PositiveInfinity;
            float[] origin = { o.x, o.y, o.z }, dir = { d.x, d.y, d.z };
            float[] lo = { Min.x, Min.y, Min.z }, hi = { Max.x, Max.y, Max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dir[i]) < 1e-9f)
                {
                    if (origin[i] < lo[i] || origin[i] > hi[i])
                        return float.PositiveInfinity;
                    continue;
                }
                float t1 = (lo[i] - origin[i]) / dir[i], t2 = (hi[i] - origin[i]) / dir[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : float.PositiveInfinity;
        }
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts;

        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        internal static HashSet<Tuple<Collider, Collider>> contacts = new HashSet<Tuple<Collider, Collider>>();

        static IEnumerable<T> Live<T>() where T : Component
        {
            return Engine.bodies.OfType<T>().Where(c => c.gameObject.activeInHierarchy && (!(c is Collider) || (c as Collider).enabled)).ToArray();
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            Vector3 d = direction.normalized;
            foreach (Collider c in Live<Collider>())
            {
                float t = c.Holds(origin) ? float.PositiveInfinity : c.Enter(origin, d);
                if (t < hitInfo.distance)
                    hitInfo = new RaycastHit { point = origin + d * t, distance = t, collider = c };
            }
            return hitInfo.collider != null;
        }

        static Rigidbody Body(Collider c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
                if (t.GetComponent<Rigidbody>())
                    return t.GetComponent<Rigidbody>();
            return null;
        }

        static bool Overlap(Collider a, Collider b)
        {
            if (a is SphereCollider)
                return (b.Closest(a.Center) - a.Center).magnitude < ((SphereCollider)a).radius;
            if (b is SphereCollider)
                return Overlap(b, a);
            BoxCollider x = (BoxCollider)a, y = (BoxCollider)b;
            return x.Min.x < y.Max.x && y.Min.x < x.Max.x && x.Min.y < y.Max.y && y.Min.y < x.Max.y && x.Min.z < y.Max.z && y.Min.z < x.Max.z;
        }

        internal static void Step(float dt)
        {
            foreach (Rigidbody body in Live<Rigidbody>())
            {
                body.velocity += (body.force / body.mass + (body.useGravity ? gravity : Vector3.zero)) * dt;
                body.force = Vector3.zero;
                body.transform.position += body.velocity * dt;
            }
            Collider[] live = Live<Collider>().ToArray();
            HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
            for (int i = 0; i < live.Length; i++)
                for (int j = i + 1; j < live.Length; j++)
                {
                    Collider a = live[i], b = live[j];
                    if (a.transform.root == b.transform.root || (!Body(a) && !Body(b)) || !Overlap(a, b))
                        continue;
                    Tuple<Collider, Collider> pair = Tuple.Create(a, b);
                    now.Add(pair);
                    // Only OnCollisionEnter and OnCollisionExit are sent in this stub, while Unity
                    // also sends OnCollisionStay on each step that a contact lasts.
                    if (!contacts.Contains(pair))
                        Tell(pair, "OnCollisionEnter");
                }
            foreach (Tuple<Collider, Collider> pair in contacts)
                if (!now.Contains(pair) && pair.Item1 && pair.Item2)
                    Tell(pair, "OnCollisionExit");
            contacts = now;
        }

        static void Tell(Tuple<Collider, Collider> pair, string message)
        {
            Collider a = pair.Item1, b = pair.Item2;
            ContactPoint[] at = { new ContactPoint { point = (a.Closest(b.Center) + b.Closest(a.Center)) / 2 } };
            Engine.SendToObject(a.gameObject, message, new Collision { collider = b, contacts = at });
            Engine.SendToObject(b.gameObject, message, new Collision { collider = a, contacts = at });
        }
    }
}
