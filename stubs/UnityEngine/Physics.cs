// Stand-in for the Unity engine's physics: no dynamics. A collider is a box around its transform, rotation
// aside; casts return the nearest collider that they don't overlap at their start; a body that comes to
// overlap a trigger calls OnTriggerEnter on the trigger's behaviours.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static Vector3 gravity { get; } = new Vector3(0, -9.81f, 0);

        /// <summary>
        /// The direction is used as given, so the hit distance and maxDistance count in multiples
        /// of its length; Unity measures them in world units.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask = ~0) =>
            Cast(origin, Vector3.zero, direction, out hitInfo, maxDistance, layerMask);

        /// <summary>
        /// orientation is ignored; Unity turns the box by it.
        /// </summary>
        public static bool BoxCast(Vector3 center, Vector3 halfExtents, Vector3 direction, out RaycastHit hitInfo,
            Quaternion orientation, float maxDistance, int layerMask) =>
            Cast(center, halfExtents, direction.normalized, out hitInfo, maxDistance, layerMask);

        static float At(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;

        static bool Cast(Vector3 origin, Vector3 half, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            float best = float.PositiveInfinity;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                // Triggers are always skipped; Unity's casts hit them by default.
                if (c.isTrigger || (layerMask & 1 << c.gameObject.layer) == 0) continue;
                Vector3 min = c.center - c.half - half, max = c.center + c.half + half;
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                int axis = 0;
                for (int i = 0; i < 3; i++)
                {
                    float o = At(origin, i), d = At(direction, i), lo = At(min, i), hi = At(max, i);
                    if (d == 0)
                    {
                        if (o < lo || o > hi) enter = float.PositiveInfinity;
                        continue;
                    }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    if (Math.Min(t1, t2) > enter) { enter = Math.Min(t1, t2); axis = i; }
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                // A collider that the cast already overlaps at its start (enter < 0) is passed over.
                if (enter >= 0 && enter <= exit && enter <= maxDistance && enter < best)
                {
                    best = enter;
                    Vector3 normal = Vector3.zero;
                    if (axis == 0) normal.x = -Math.Sign(direction.x);
                    else if (axis == 1) normal.y = -Math.Sign(direction.y);
                    else normal.z = -Math.Sign(direction.z);
                    hitInfo = new RaycastHit { transform = c.transform, normal = normal };
                }
            }
            return best < float.PositiveInfinity;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.center - b.center, h = a.half + b.half;
            return Math.Abs(d.x) < h.x && Math.Abs(d.y) < h.y && Math.Abs(d.z) < h.z;
        }

        internal static void CheckTriggers()
        {
            Collider[] all = Object.FindObjectsOfType<Collider>();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            // Only the trigger's behaviours get OnTriggerEnter; Unity also calls it on the body's,
            // and this stub never calls OnTriggerExit.
            foreach (Collider body in all.Where(c => !c.isTrigger && c.GetComponent<Rigidbody>() != null))
                foreach (Collider trigger in all.Where(c => c.isTrigger && Overlap(body, c)))
                    if (now.Add((body, trigger)) && !touching.Contains((body, trigger)))
                        foreach (MonoBehaviour b in trigger.gameObject.components.OfType<MonoBehaviour>())
                            Engine.Call(b, "OnTriggerEnter", body);
            touching = now;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
        public Vector3 normal;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezeRotation = 112 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public RigidbodyConstraints constraints;

        // Mass 1: the force changes the velocity only; nothing moves the body here.
        public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
    }

    public class Collider : Component
    {
        public bool isTrigger;

        internal virtual Vector3 center => transform.position;
        internal virtual Vector3 half => Vector3.one / 2;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal override Vector3 half => size / 2;
    }

    // A person-sized box standing on its transform.
    public class CapsuleCollider : Collider
    {
        internal override Vector3 center => transform.position + Vector3.up * 0.9f;
        internal override Vector3 half => new Vector3(0.3f, 0.9f, 0.3f);
    }
}
