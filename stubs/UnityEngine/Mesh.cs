// Stand-in for the Unity engine: meshes, their filter and renderer, materials and shaders. Nothing
// is drawn; the geometry is kept so that sizes and bounds can be measured.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        private Vector3[] mVertices = new Vector3[0];
        private Vector2[] mUv = new Vector2[0];
        private int[] mTriangles = new int[0];
        private Vector3[] mNormals = new Vector3[0];

        public Vector3[] vertices { get { return (Vector3[])mVertices.Clone(); } set { mVertices = (Vector3[])value.Clone(); } }
        public Vector2[] uv { get { return (Vector2[])mUv.Clone(); } set { mUv = (Vector2[])value.Clone(); } }
        public int[] triangles { get { return (int[])mTriangles.Clone(); } set { mTriangles = (int[])value.Clone(); } }
        public Vector3[] normals { get { return (Vector3[])mNormals.Clone(); } set { mNormals = (Vector3[])value.Clone(); } }
        public Bounds bounds { get; private set; }

        public void Clear()
        {
            mVertices = new Vector3[0];
            mUv = new Vector2[0];
            mTriangles = new int[0];
            mNormals = new Vector3[0];
        }

        /// <summary>Reorders nothing: there is no GPU cache to optimize for.</summary>
        public void Optimize() { }

        public void RecalculateBounds()
        {
            if (mVertices.Length == 0)
            {
                bounds = new Bounds();
                return;
            }
            var result = new Bounds(mVertices[0], Vector3.zero);
            foreach (Vector3 vertex in mVertices)
                result.Encapsulate(vertex);
            bounds = result;
        }

        /// <summary>Merges the meshes, each moved by its matrix, into this one.</summary>
        public void CombineMeshes(CombineInstance[] combine)
        {
            var vertices = new List<Vector3>();
            var uv = new List<Vector2>();
            var normals = new List<Vector3>();
            var triangles = new List<int>();
            foreach (CombineInstance instance in combine)
            {
                int offset = vertices.Count;
                vertices.AddRange(instance.mesh.mVertices.Select(instance.transform.MultiplyPoint3x4));
                uv.AddRange(instance.mesh.mUv);
                normals.AddRange(instance.mesh.mNormals.Select(instance.transform.MultiplyVector));
                triangles.AddRange(instance.mesh.mTriangles.Select(index => index + offset));
            }
            mVertices = vertices.ToArray();
            mUv = uv.ToArray();
            mNormals = normals.ToArray();
            mTriangles = triangles.ToArray();
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh;
        public Matrix4x4 transform;
    }

    public sealed class MeshFilter : Component
    {
        public Mesh sharedMesh;
    }

    public sealed class MeshRenderer : Component
    {
        public Material sharedMaterial;
    }

    public sealed class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader here, while Unity's Shader.Find returns null for a name it
        /// cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public sealed class Material : Object
    {
        public Shader shader { get; set; }
        public Material(Shader shader) { this.shader = shader; name = shader.name; }
    }
}
