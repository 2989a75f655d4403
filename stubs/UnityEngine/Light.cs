// Stand-in for the Unity engine's UnityEngine.Light and the lighting settings (RenderSettings, LightmapSettings, LightmapData, LightProbes, Skybox, StaticBatchingUtility): hold the values set on them; nothing is lit.
namespace UnityEngine
{

    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

    public enum LightmapsMode { Single = 0, Dual = 1, Directional = 2 }

    public enum ColorSpace { Uninitialized = -1, Gamma = 0, Linear = 1 }

    /// <summary>
    /// Setting color, intensity, range or cullingMask here changes only what the getters return,
    /// while in Unity a Light changes how the renderers it reaches are lit.
    /// </summary>
    public class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
        public float range { get; set; } = 10f;
        public int cullingMask { get; set; } = -1;
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static Color fogColor { get; set; } = Color.gray;
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static float fogDensity { get; set; } = 0.01f;
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300f;
        public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
        public static float haloStrength { get; set; } = 0.5f;
        public static float flareStrength { get; set; } = 1f;
        public static float flareFadeSpeed { get; set; } = 3f;
        public static Material skybox { get; set; }
    }

    public sealed class LightmapData
    {
        public Texture2D lightmapFar { get; set; }
        public Texture2D lightmapNear { get; set; }
    }

    public sealed class LightProbes : Object { }

    public sealed class Skybox : Behaviour
    {
        public Material material { get; set; }
    }

    // Batching only speeds up drawing; with nothing drawn the objects stay as they are.
    public static class StaticBatchingUtility
    {
        public static void Combine(GameObject staticBatchRoot) { }
        public static void Combine(GameObject[] gos, GameObject staticBatchRoot) { }
    }

    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
        public static LightmapsMode lightmapsMode { get; set; }
        public static LightProbes lightProbes { get; set; }
        public static ColorSpace bakedColorSpace { get; set; }
    }
}
