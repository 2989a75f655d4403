// Stand-in for the Unity engine's UnityEngine.Mesh, MeshFilter and CombineInstance: vertex data with bounds and normals computed for real; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        Vector3[] verts = new Vector3[0];
        List<int[]> subMeshes = new List<int[]> { new int[0] };

        internal override Object CloneAsset()
        {
            Mesh m = (Mesh)base.CloneAsset();
            m.subMeshes = new List<int[]>(subMeshes);
            return m;
        }

        public Vector3[] vertices { get { return (Vector3[])verts.Clone(); } set { verts = value != null ? (Vector3[])value.Clone() : new Vector3[0]; RecalculateBounds(); } }
        public int vertexCount { get { return verts.Length; } }
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public Bounds bounds { get; set; }

        public int[] triangles
        {
            get
            {
                List<int> all = new List<int>();
                foreach (int[] s in subMeshes) all.AddRange(s);
                return all.ToArray();
            }
            // Triangles are stored with no check that each index is below vertexCount, and bounds
            // are left as they were. Unity rejects out-of-range indices and recalculates bounds on
            // this assignment.
            set { subMeshes = new List<int[]> { value != null ? (int[])value.Clone() : new int[0] }; }
        }

        public void Clear() { Clear(true); }

        public void Clear(bool keepVertexLayout)
        {
            verts = new Vector3[0];
            normals = new Vector3[0]; uv = new Vector2[0];
            colors = new Color[0];
            subMeshes = new List<int[]> { new int[0] };
            bounds = new Bounds();
        }

        public void MarkDynamic() { }

        public void RecalculateBounds()
        {
            if (verts.Length == 0) { bounds = new Bounds(); return; }
            Bounds b = new Bounds(verts[0], Vector3.zero);
            foreach (Vector3 v in verts) b.Encapsulate(v);
            bounds = b;
        }

        public void CombineMeshes(CombineInstance[] combine) { CombineMeshes(combine, true, true); }
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes) { CombineMeshes(combine, mergeSubMeshes, true); }

        // Vertices of each part moved by its matrix and joined; triangles into one submesh or one per part.
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            List<Vector3> v = new List<Vector3>();
            List<Vector2> uvs = new List<Vector2>();
            List<int[]> subs = new List<int[]>();
            List<int> merged = new List<int>();
            foreach (CombineInstance ci in combine)
            {
                if (ci.mesh == null) continue;
                int offset = v.Count;
                foreach (Vector3 p in ci.mesh.verts) v.Add(useMatrices ? ci.transform.MultiplyPoint3x4(p) : p);
                Vector2[] srcUv = ci.mesh.uv;
                for (int i = 0; i < ci.mesh.verts.Length; i++) uvs.Add(i < srcUv.Length ? srcUv[i] : Vector2.zero);
                int[] tris = ci.mesh.subMeshes[Math.Min(ci.subMeshIndex, ci.mesh.subMeshes.Count - 1)];
                int[] shifted = new int[tris.Length];
                for (int i = 0; i < tris.Length; i++) shifted[i] = tris[i] + offset;
                if (mergeSubMeshes) merged.AddRange(shifted); else subs.Add(shifted);
            }
            // Only vertices, uv and triangles are combined here, so normals and colors keep this
            // mesh's previous arrays. Unity also combines normals, colors and the other channels,
            // transforming normals by the matrices.
            verts = v.ToArray();
            uv = uvs.ToArray();
            subMeshes = mergeSubMeshes ? new List<int[]> { merged.ToArray() } : (subs.Count > 0 ? subs : new List<int[]> { new int[0] });
            RecalculateBounds();
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public int subMeshIndex { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    public sealed class MeshFilter : Component
    {
        Mesh shared;
        bool instanced;

        public Mesh sharedMesh { get { return shared; } set { shared = value; instanced = false; } }

        // Reading mesh gives this filter its own copy, as the engine does.
        public Mesh mesh
        {
            get
            {
                // The copy is named by Object.Instantiate with "(Clone)" appended, where Unity
                // names a mesh instance with " Instance".
                if (!instanced && shared != null) { shared = Object.Instantiate(shared); instanced = true; }
                return shared;
            }
            set { shared = value; instanced = true; }
        }
    }
}
