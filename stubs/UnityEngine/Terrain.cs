// Stand-in for the Unity engine's UnityEngine.Terrain: holds its quality settings; no terrain is loaded, so there is no active one.
namespace UnityEngine
{
    public sealed class Terrain : Behaviour
    {
        public static Terrain activeTerrain { get { return null; } }

        public float heightmapPixelError { get; set; } = 5f;
        public float detailObjectDensity { get; set; } = 1f;
        public float detailObjectDistance { get; set; } = 80f;
        public float treeDistance { get; set; } = 5000f;
    }
}
