// Stand-in for the Unity engine: colliders and ray casts against their boxes (no simulation).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool isTrigger { get; set; }

        // the collider's box in its own transform's space
        internal abstract Bounds LocalBounds { get; }

        public Bounds bounds
        {
            get
            {
                var lb = LocalBounds;
                Vector3 min = default, max = default;
                for (var i = 0; i < 8; i++)
                {
                    var c = lb.center + new Vector3((i & 1) == 0 ? -lb.extents.x : lb.extents.x,
                        (i & 2) == 0 ? -lb.extents.y : lb.extents.y, (i & 4) == 0 ? -lb.extents.z : lb.extents.z);
                    var w = transform.TransformPoint(c);
                    min = i == 0 ? w : new Vector3(Math.Min(min.x, w.x), Math.Min(min.y, w.y), Math.Min(min.z, w.z));
                    max = i == 0 ? w : new Vector3(Math.Max(max.x, w.x), Math.Max(max.y, w.y), Math.Max(max.z, w.z));
                }
                return new Bounds((min + max) * 0.5f, max - min);
            }
        }

        // distance along the ray to the box, or -1; a ray starting inside does not hit
        internal float Intersect(Ray ray, float maxDistance)
        {
            var o = transform.InverseTransformPoint(ray.origin);
            var d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
            var lb = LocalBounds;
            Vector3 min = lb.min, max = lb.max;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            for (var a = 0; a < 3; a++)
            {
                float oa = a == 0 ? o.x : a == 1 ? o.y : o.z, da = a == 0 ? d.x : a == 1 ? d.y : d.z;
                float mn = a == 0 ? min.x : a == 1 ? min.y : min.z, mx = a == 0 ? max.x : a == 1 ? max.y : max.z;
                if (Math.Abs(da) < 1e-9f)
                {
                    if (oa < mn || oa > mx) return -1;
                    continue;
                }
                float t1 = (mn - oa) / da, t2 = (mx - oa) / da;
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            return tmin <= tmax && tmin >= 0 && tmin <= maxDistance ? tmin : -1;
        }
    }

    public class BoxCollider : Collider
    {
        private Vector3? _center, _size;

        // on first use the box fits the object's mesh, as Unity fits it when the collider is added
        private void Fit()
        {
            if (_size.HasValue) return;
            var mesh = GetComponent<MeshFilter>()?.sharedMesh;
            _center = mesh != null ? mesh.bounds.center : Vector3.zero;
            _size = mesh != null ? mesh.bounds.size : Vector3.one;
        }

        public Vector3 center { get { Fit(); return _center.Value; } set { Fit(); _center = value; } }
        public Vector3 size { get { Fit(); return _size.Value; } set { Fit(); _size = value; } }

        internal override Bounds LocalBounds => new Bounds(center, size);
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;

        /// <summary>
        /// Ray casts test this box, so a ray that passes close to a capsule's rounded ends can hit
        /// here, where Unity, which tests the capsule shape itself, reports no hit.
        /// </summary>
        internal override Bounds LocalBounds
        {
            get
            {
                var half = Math.Max(height / 2, radius);
                var e = new Vector3(radius, radius, radius);
                if (direction == 0) e.x = half; else if (direction == 1) e.y = half; else e.z = half;
                return new Bounds(center, e * 2);
            }
        }
    }

    public class MeshCollider : Collider
    {
        /// <summary>
        /// Hits are tested against the mesh's bounding box, not against its triangles as in Unity,
        /// and a filter without a mesh gives an empty box at the origin.
        /// </summary>
        internal override Bounds LocalBounds => GetComponent<MeshFilter>()?.sharedMesh?.bounds ?? new Bounds();
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Collider collider { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;
    }

    public static class Physics
    {
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
        {
            var hits = new List<RaycastHit>();
            foreach (var c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.gameObject.activeInHierarchy) continue;
                var t = c.Intersect(ray, maxDistance);
                if (t >= 0) hits.Add(new RaycastHit { point = ray.GetPoint(t), distance = t, collider = c });
            }
            // Hits come back sorted nearest first here; Unity does not promise any order for
            // RaycastAll.
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance) =>
            RaycastAll(new Ray(origin, direction), maxDistance);
    }
}
