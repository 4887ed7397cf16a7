// Stand-in of the Unity engine: Ray, Bounds, colliders and Physics.RaycastAll against world-space boxes. Plain replacement written from the program's callers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct Bounds
    {
        public Vector3 center, size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 min
        {
            get { return center - size / 2; }
        }

        public Vector3 max
        {
            get { return center + size / 2; }
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;

        public Transform transform
        {
            get { return collider.transform; }
        }
    }

    public abstract class Collider : Component
    {
        internal abstract bool LocalBounds(out Bounds b);
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal override bool LocalBounds(out Bounds b)
        {
            b = new Bounds(Vector3.zero, size);
            return true;
        }
    }

    public class MeshCollider : Collider
    {
        public bool convex;
        public bool inflateMesh;
        public float skinWidth;

        // Its mesh is the one of the object's MeshFilter, as when the collider is added beside a mesh.
        internal override bool LocalBounds(out Bounds b)
        {
            MeshFilter f = GetComponent<MeshFilter>();
            Mesh m = f == null ? null : f.mesh;
            // Only the mesh's bounding box is tested, while Unity tests the mesh's triangles, or
            // its convex hull when convex is set.
            b = m == null ? default(Bounds) : m.bounds;
            return m != null && m.vertices.Length > 0;
        }
    }

    public static class Physics
    {
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity)
        {
            var hits = new List<RaycastHit>();
            foreach (GameObject root in PlayerHost.Roots)
            {
                foreach (Collider c in root.GetComponentsInChildren<Collider>())
                {
                    if (!c.LocalBounds(out Bounds b))
                    {
                        continue;
                    }
                    Transform t = c.transform;
                    // The box stays aligned to the world axes, so the object's rotation is
                    // ignored, while Unity tests the collider as rotated with its transform.
                    Vector3 p = t.position + Vector3.Scale(t.lossyScale, b.min), q = t.position + Vector3.Scale(t.lossyScale, b.max);
                    float d = Enter(ray, new[] { p.x, p.y, p.z }, new[] { q.x, q.y, q.z });
                    if (d > 0 && d <= maxDistance)
                    {
                        hits.Add(new RaycastHit { point = ray.origin + ray.direction * d, collider = c });
                    }
                }
            }
            return hits.ToArray();
        }

        // Distance along the ray to where it enters the box (slab test); -1 when it misses or starts inside.
        static float Enter(Ray ray, float[] p, float[] q)
        {
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float lo = Math.Min(p[i], q[i]), hi = Math.Max(p[i], q[i]);
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < lo || o[i] > hi)
                    {
                        return -1;
                    }
                    continue;
                }
                float tLo = (lo - o[i]) / d[i], tHi = (hi - o[i]) / d[i];
                near = Math.Max(near, Math.Min(tLo, tHi));
                far = Math.Min(far, Math.Max(tLo, tHi));
            }
            return near <= far ? near : -1;
        }
    }
}
