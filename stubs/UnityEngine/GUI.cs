// Stand-in for the Unity engine's UnityEngine.GUI (with GUISkin, GUIStyle, GUIUtility): holds colour, styles and the copy buffer; nothing is drawn.
namespace UnityEngine
{
    public class GUIStyle
    {
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
    }

    public sealed class GUISkin : Object
    {
        public GUIStyle[] customStyles { get; set; } = new GUIStyle[] { new GUIStyle() };
        public GUIStyle label { get; set; } = new GUIStyle();
    }

    // The clipboard: with no desktop session to share it with, the player keeps its own.
    public static class GUIUtility
    {
        static string copyBuffer = "";

        public static string systemCopyBuffer { get { return copyBuffer; } set { copyBuffer = value ?? ""; } }
    }

    public static class GUI
    {
        public static Color color { get; set; } = Color.white;
        public static GUISkin skin { get; set; } = new GUISkin();

        public static void DrawTexture(Rect position, Texture image) { }
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static string TextArea(Rect position, string text) { return text; }
    }
}
