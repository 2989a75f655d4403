// Stand-in for the Unity engine's UnityEngine.Renderer (with MeshRenderer, SkinnedMeshRenderer, SpriteRenderer, TrailRenderer): hold their materials and settings; nothing is drawn.
using System;

namespace UnityEngine
{
    public enum SkinQuality { Auto = 0, Bone1 = 1, Bone2 = 2, Bone4 = 4 }

    public class Renderer : Component
    {
        Material[] shared = new Material[0];
        bool instanced;

        public bool enabled { get; set; } = true;
        /// <summary>
        /// Always false, since nothing is drawn or culled here; in Unity it is true while some
        /// camera sees the renderer.
        /// </summary>
        public bool isVisible { get { return false; } }
        public bool castShadows { get; set; } = true;
        public bool receiveShadows { get; set; } = true;

        public Material sharedMaterial
        {
            get { return shared.Length > 0 ? shared[0] : null; }
            set { if (shared.Length == 0) shared = new Material[1]; else shared = (Material[])shared.Clone(); shared[0] = value; instanced = false; }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])shared.Clone(); }
            set { shared = value != null ? (Material[])value.Clone() : new Material[0]; instanced = false; }
        }

        // Reading material(s) gives this renderer its own copies, as the engine does; a renderer without
        // a material gets an instance of the default one (the Standard shader).
        public Material material
        {
            get { if (shared.Length == 0) shared = new[] { new Material(Shader.Find("Standard")) { name = "Default-Material" } }; MakeInstances(); return shared[0]; }
            set { sharedMaterial = value; instanced = true; }
        }

        public Material[] materials
        {
            get { MakeInstances(); return (Material[])shared.Clone(); }
            set { sharedMaterials = value; instanced = true; }
        }

        void MakeInstances()
        {
            if (instanced) return;
            instanced = true;
            for (int i = 0; i < shared.Length; i++)
                if (shared[i] != null) shared[i] = new Material(shared[i]) { name = shared[i].name + " (Instance)" };
        }

        public virtual Bounds bounds
        {
            get
            {
                MeshFilter mf = GetComponent<MeshFilter>();
                Mesh mesh = mf != null ? mf.sharedMesh : null;
                return WorldBounds(mesh != null ? mesh.bounds : new Bounds(Vector3.zero, Vector3.zero));
            }
        }

        internal Bounds WorldBounds(Bounds local)
        {
            Transform t = transform;
            Bounds b = new Bounds(t.TransformPoint(local.center), Vector3.zero);
            Vector3 e = local.extents;
            for (int i = 0; i < 8; i++)
                b.Encapsulate(t.TransformPoint(local.center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
            return b;
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
        public SkinQuality quality { get; set; }
        public Bounds localBounds { get; set; }

        public override Bounds bounds { get { return WorldBounds(sharedMesh != null ? sharedMesh.bounds : localBounds); } }
    }

    /// <summary>
    /// Bounds are not overridden here, so they come from a MeshFilter (with none, a zero-size box
    /// at the transform's position) rather than from the sprite as in Unity.
    /// </summary>
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
    }
}
