// Stand-in for the engine's physics and cameras: box colliders that meet and send trigger and
// collision messages, raycasts against them, and orthographic cameras. Bodies are not moved by
// forces here: the host or the scripts move them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }

        /// <summary>
        /// Only BoxCollider overrides this; any other collider returns false, so in this stub it
        /// never overlaps anything or takes a ray hit, while the engine's other collider shapes do
        /// both.
        /// </summary>
        internal virtual bool Bounds(out Vector3 min, out Vector3 max)
        {
            min = max = transform.position;
            return false;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal override bool Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 scale = transform.lossyScale;
            Vector3 middle = transform.position + Vector3.Scale(center, scale);
            Vector3 half = Vector3.Scale(size, scale) * 0.5f;
            half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
            min = middle - half;
            max = middle + half;
            return true;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool useGravity = true;
        public bool isKinematic;
    }

    public class Collision
    {
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public Collider collider { get; internal set; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider.transform; } }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        /// <summary>Pairs of colliders that overlapped on the last physics step, and whether as a trigger.</summary>
        internal static readonly Dictionary<(Collider, Collider), bool> contacts = new Dictionary<(Collider, Collider), bool>();

        static List<Collider> Colliders()
        {
            List<Collider> all = new List<Collider>();
            foreach (GameObject o in Host.objects.ToArray())
                if (o.activeInHierarchy)
                    foreach (Collider c in o.GetComponents<Collider>())
                        if (c.enabled) all.Add(c);
            return all;
        }

        static bool Usable(Collider c) { return !c.destroyed && c.enabled && c.gameObject.activeInHierarchy; }

        /// <summary>
        /// One physics step: colliders that begin to overlap get OnTriggerEnter or OnCollisionEnter,
        /// those that stop get the matching Exit. A pair needs a Rigidbody on at least one side.
        /// </summary>
        internal static void Simulate()
        {
            List<Collider> all = Colliders();
            List<(Collider, Collider)> now = new List<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    // isKinematic is never read here, so a pair whose only body is kinematic still
                    // gets collision messages in this stub, while the engine sends
                    // OnCollisionEnter only when a non-kinematic body takes part.
                    if (a.gameObject == b.gameObject || (!a.attachedRigidbody && !b.attachedRigidbody)) continue;
                    if (a.Bounds(out Vector3 aMin, out Vector3 aMax) && b.Bounds(out Vector3 bMin, out Vector3 bMax)
                        && aMin.x < bMax.x && bMin.x < aMax.x && aMin.y < bMax.y && bMin.y < aMax.y && aMin.z < bMax.z && bMin.z < aMax.z)
                        now.Add((a, b));
                }
            foreach ((Collider, Collider) pair in now)
                if (!contacts.ContainsKey(pair) && Usable(pair.Item1) && Usable(pair.Item2))
                {
                    bool trigger = pair.Item1.isTrigger || pair.Item2.isTrigger;
                    contacts[pair] = trigger;
                    Tell(pair, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger);
                }
            foreach (KeyValuePair<(Collider, Collider), bool> contact in new List<KeyValuePair<(Collider, Collider), bool>>(contacts))
                if (!now.Contains(contact.Key))
                {
                    contacts.Remove(contact.Key);
                    if (Usable(contact.Key.Item1) && Usable(contact.Key.Item2))
                        Tell(contact.Key, contact.Value ? "OnTriggerExit" : "OnCollisionExit", contact.Value);
                }
        }

        static void Tell((Collider, Collider) pair, string message, bool trigger)
        {
            Tell(pair.Item1, pair.Item2, message, trigger);
            Tell(pair.Item2, pair.Item1, message, trigger);
        }

        static void Tell(Collider to, Collider other, string message, bool trigger)
        {
            object argument = trigger ? other : new Collision { collider = other };
            foreach (MonoBehaviour b in to.gameObject.GetComponents<MonoBehaviour>())
                if (!b.destroyed) Host.Send(b, message, argument);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, distance, DefaultRaycastLayers);
        }

        /// <summary>The nearest enabled collider of an active object on the mask's layers that the ray enters within the distance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
            if (length == 0) return false;
            Vector3 d = direction * (1 / length);
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0 || !c.Bounds(out Vector3 min, out Vector3 max)) continue;
                float near = 0, far = distance;
                bool inside = true;
                for (int axis = 0; axis < 3 && inside; axis++)
                {
                    float o = axis == 0 ? origin.x : axis == 1 ? origin.y : origin.z;
                    float v = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
                    float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z;
                    float hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
                    if (Math.Abs(v) < 1e-9f)
                    {
                        inside = o >= lo && o <= hi;
                        continue;
                    }
                    float t1 = (lo - o) / v, t2 = (hi - o) / v;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                    inside = near <= far;
                }
                // A ray that starts inside a collider does not hit it, as in the engine.
                bool startsInside = origin.x > min.x && origin.x < max.x && origin.y > min.y && origin.y < max.y && origin.z > min.z && origin.z < max.z;
                if (inside && !startsInside && (hitInfo.collider == null || near < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = c, distance = near };
            }
            return hitInfo.collider != null;
        }
    }

    /// <summary>An orthographic camera looking along +z; rotation is left out.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 p = transform.position;
            Vector3 origin = new Vector3(p.x + (position.x / Screen.width - 0.5f) * 2 * HalfWidth, p.y + (position.y / Screen.height - 0.5f) * 2 * orthographicSize, p.z);
            return new Ray(origin, Vector3.forward);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            return new Vector3(((position.x - p.x) / (2 * HalfWidth) + 0.5f) * Screen.width, ((position.y - p.y) / (2 * orthographicSize) + 0.5f) * Screen.height, position.z - p.z);
        }
    }
}
