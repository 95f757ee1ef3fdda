// Stand-in for the Unity engine: renderers and meshes (they keep their data; nothing is drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material[] _materials = new Material[0];

        public string sortingLayerName { get; set; } = "Default";
        public int lightmapIndex { get; set; } = -1;
        public Vector4 lightmapScaleOffset { get; set; } = new Vector4(1, 1, 0, 0);

        public Material[] materials
        {
            // Only the array is copied and the Material objects stay shared, while Unity's
            // materials property hands out copies owned by this renderer.
            get => (Material[])_materials.Clone();
            set => _materials = value == null ? new Material[0] : (Material[])value.Clone();
        }

        // a renderer without materials gets the default one on first use, as in Unity
        public Material material
        {
            get
            {
                if (_materials.Length == 0) _materials = new[] { new Material(Shader.Find("Standard")) };
                // The stored material itself is returned, whereas Unity's material property first
                // swaps in a copy owned by this renderer, so a change made here shows on every
                // renderer holding the same object.
                return _materials[0];
            }
            set
            {
                if (_materials.Length == 0) _materials = new Material[1];
                _materials[0] = value;
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        public Transform rootBone { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
    }

    public class ParticleSystemRenderer : Renderer { }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
        /// <summary>
        /// The shared mesh itself is returned, while Unity's mesh property gives this filter its
        /// own copy on first access, so edits here reach every filter sharing it.
        /// </summary>
        public Mesh mesh { get => sharedMesh; set => sharedMesh = value; }
    }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public int subMeshIndex { get; set; }
    }

    public class Mesh : Object
    {
        private Vector3[] _vertices = new Vector3[0], _normals = new Vector3[0];
        private Vector2[] _uv = new Vector2[0];
        private Color[] _colors = new Color[0];
        private List<int[]> _subMeshes = new List<int[]> { new int[0] };

        public Bounds bounds { get; set; }

        public Vector3[] vertices { get => (Vector3[])_vertices.Clone(); set => _vertices = (Vector3[])value.Clone(); }
        public Vector3[] normals { get => (Vector3[])_normals.Clone(); set => _normals = (Vector3[])value.Clone(); }
        public Vector2[] uv { get => (Vector2[])_uv.Clone(); set => _uv = (Vector2[])value.Clone(); }
        public Color[] colors { get => (Color[])_colors.Clone(); set => _colors = (Color[])value.Clone(); }
        public int subMeshCount => _subMeshes.Count;

        public int[] triangles
        {
            get { var all = new List<int>(); foreach (var s in _subMeshes) all.AddRange(s); return all.ToArray(); }
            // The bounds are left as they were, while Unity recalculates them when triangles are
            // assigned; call RecalculateBounds after setting vertices and triangles.
            set => _subMeshes = new List<int[]> { (int[])value.Clone() };
        }

        public int[] GetTriangles(int submesh) => (int[])_subMeshes[submesh].Clone();

        public void Clear()
        {
            _vertices = new Vector3[0]; _normals = new Vector3[0]; _uv = new Vector2[0]; _colors = new Color[0];
            _subMeshes = new List<int[]> { new int[0] };
        }

        public void RecalculateBounds()
        {
            if (_vertices.Length == 0) { bounds = new Bounds(); return; }
            Vector3 min = _vertices[0], max = _vertices[0];
            foreach (var v in _vertices)
            {
                min = new Vector3(Math.Min(min.x, v.x), Math.Min(min.y, v.y), Math.Min(min.z, v.z));
                max = new Vector3(Math.Max(max.x, v.x), Math.Max(max.y, v.y), Math.Max(max.z, v.z));
            }
            bounds = new Bounds((min + max) * 0.5f, max - min);
        }

        // joins the given sub-meshes; the transforms of the instances are not applied (useMatrices false)
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            var verts = new List<Vector3>(); var norms = new List<Vector3>(); var uvs = new List<Vector2>(); var cols = new List<Color>();
            var subs = new List<int[]>();
            foreach (var ci in combine)
            {
                if (ci.mesh == null) continue;
                var offset = verts.Count;
                verts.AddRange(ci.mesh._vertices); norms.AddRange(ci.mesh._normals); uvs.AddRange(ci.mesh._uv); cols.AddRange(ci.mesh._colors);
                var tris = ci.mesh.GetTriangles(ci.subMeshIndex);
                for (var i = 0; i < tris.Length; i++) tris[i] += offset;
                subs.Add(tris);
            }
            _vertices = verts.ToArray(); _normals = norms.ToArray(); _uv = uvs.ToArray(); _colors = cols.ToArray();
            if (mergeSubMeshes || subs.Count == 0)
            {
                var all = new List<int>(); foreach (var s in subs) all.AddRange(s);
                subs = new List<int[]> { all.ToArray() };
            }
            _subMeshes = subs;
            RecalculateBounds();
        }
    }

    public class ParticleSystem : Component
    {
        public struct ShapeModule
        {
            private readonly ParticleSystem _system;
            internal ShapeModule(ParticleSystem system) { _system = system; }

            public SkinnedMeshRenderer skinnedMeshRenderer
            {
                get => _system._shapeRenderer;
                set => _system._shapeRenderer = value;
            }
        }

        private SkinnedMeshRenderer _shapeRenderer;

        public ShapeModule shape => new ShapeModule(this);
    }

    public class Light : Behaviour
    {
        public int cullingMask { get; set; } = -1;
    }

    public enum LightmapsMode { NonDirectional, CombinedDirectional }

    public sealed class LightmapData
    {
        public Texture2D lightmapColor { get; set; }
        public Texture2D lightmapDir { get; set; }
    }

    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
    }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; }
    }
}
