// Stand-in for the Unity engine (UnityEngine): ray and line casts against axis-aligned box colliders, with no physics simulation.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// An axis-aligned box: centre and size in the object's space, placed by its world position
    /// and scale.
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~4;

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers)
        {
            Vector3 d = end - start;
            return Raycast(new Ray(start, d), out hitInfo, d.magnitude, layerMask);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = new RaycastHit();
            bool hit = false;
            // Only BoxCollider components are tested, so colliders of other types are never hit,
            // unlike in Unity.
            foreach (BoxCollider box in GameObject.all.Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0)
                .SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => b.enabled).ToList())
            {
                Vector3 s = box.transform.lossyScale;
                Vector3 c = box.transform.position + Vector3.Scale(s, box.center);
                Vector3 half = Vector3.Scale(s, box.size) / 2f;
                float t;
                // A ray that starts inside a box hits it at distance 0 here. Unity does not report
                // a collider that the ray starts inside.
                if (Enter(ray, c - half, c + half, out t) && t <= maxDistance && (!hit || t < hitInfo.distance))
                {
                    hit = true;
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * t, distance = t, collider = box };
                }
            }
            return hit;
        }

        /// <summary>
        /// Slab test: the distance along the ray at which it enters the box (0 when it starts inside).
        /// </summary>
        static bool Enter(Ray ray, Vector3 min, Vector3 max, out float t)
        {
            float near = 0f, far = float.PositiveInfinity;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i])
                    {
                        t = 0;
                        return false;
                    }
                    continue;
                }
                float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            t = near;
            return near <= far;
        }
    }
}
