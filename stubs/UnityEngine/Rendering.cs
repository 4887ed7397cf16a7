// Stand-in of the Unity engine: Mesh, MeshFilter, Renderer, Material, Shader, Animator, Camera. Plain replacement written from the program's callers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Mesh : Object
    {
        Vector3[] verts = new Vector3[0];
        int[] tris = new int[0];

        public Vector3[] vertices
        {
            get { return (Vector3[])verts.Clone(); }
            set
            {
                verts = (Vector3[])value.Clone();
                RecalculateBounds();
            }
        }

        public int[] triangles
        {
            get { return (int[])tris.Clone(); }
            set { tris = (int[])value.Clone(); }
        }

        public Vector3[] normals { get; private set; } = new Vector3[0];

        public Bounds bounds { get; set; }

        public void SetVertices(List<Vector3> inVertices)
        {
            vertices = inVertices.ToArray();
        }

        public void RecalculateBounds()
        {
            if (verts.Length == 0)
            {
                bounds = default(Bounds);
                return;
            }
            Vector3 lo = verts[0], hi = verts[0];
            foreach (Vector3 v in verts)
            {
                lo = new Vector3(Math.Min(lo.x, v.x), Math.Min(lo.y, v.y), Math.Min(lo.z, v.z));
                hi = new Vector3(Math.Max(hi.x, v.x), Math.Max(hi.y, v.y), Math.Max(hi.z, v.z));
            }
            bounds = new Bounds((lo + hi) / 2, hi - lo);
        }

        // Each vertex gets the normalized sum of the face normals of its triangles.
        public void RecalculateNormals()
        {
            var n = new Vector3[verts.Length];
            for (int i = 0; i + 2 < tris.Length; i += 3)
            {
                Vector3 a = verts[tris[i + 1]] - verts[tris[i]], b = verts[tris[i + 2]] - verts[tris[i]];
                var f = new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
                for (int k = 0; k < 3; k++)
                {
                    n[tris[i + k]] = n[tris[i + k]] + f;
                }
            }
            normals = Array.ConvertAll(n, v => v.normalized);
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] sharedMaterials = new Material[0];
        List<Material> owned = new List<Material>();

        public Material sharedMaterial
        {
            get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
            set { sharedMaterials = new[] { value }; }
        }

        public Material material
        {
            get
            {
                Material[] m = materials;
                return m.Length > 0 ? m[0] : null;
            }
        }

        // The first get gives this renderer its own copy of each shared material; later gets return the same copies.
        public Material[] materials
        {
            get
            {
                var m = (Material[])sharedMaterials.Clone();
                for (int i = 0; i < m.Length; i++)
                {
                    if (m[i] != null && !owned.Contains(m[i]))
                    {
                        m[i] = new Material(m[i]);
                        owned.Add(m[i]);
                    }
                }
                sharedMaterials = m;
                return (Material[])m.Clone();
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Material : Object
    {
        public Shader shader;
        public int renderQueue = 2000;
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            renderQueue = source.renderQueue;
            ints = new Dictionary<string, int>(source.ints);
        }

        public int GetInt(string name)
        {
            return ints.TryGetValue(name, out int v) ? v : 0;
        }

        public void SetInt(string name, int value)
        {
            ints[name] = value;
        }
    }

    public class Shader : Object
    {
        public static Shader Find(string name)
        {
            // Any name gives a new shader, even one that exists nowhere. Unity returns null for a
            // shader it cannot find.
            return new Shader { name = name };
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            // The value is only stored: no state machine runs, and a name the controller lacks is
            // accepted silently. Unity logs a warning for a parameter that does not exist.
            bools[name] = value;
        }
    }

    public class Camera : Behaviour
    {
    }
}
