// Stand-in for the Unity engine's UnityEngine.Sprite and Font (with FontStyle, CharacterInfo): a region of a texture, and a font giving fixed glyph advances; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;

        public Bounds bounds
        {
            get
            {
                Vector2 size = rect.size / pixelsPerUnit;
                Vector2 offset = pivot / pixelsPerUnit;
                return new Bounds(new Vector3(size.x / 2f - offset.x, size.y / 2f - offset.y, 0f), new Vector3(size.x, size.y, 0f));
            }
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return Create(texture, rect, pivot, 100f);
        }

        // pivot in 0..1 of the rect, kept in pixels.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit };
        }
    }

    public struct CharacterInfo
    {
        public int index;
        public float width;
        public int size;
        public FontStyle style;
    }

    // A dynamic font with no glyph outlines here: every requested glyph advances by a fixed share
    // of the size (wide East Asian characters a full em, others half), so text can still be laid out.
    public sealed class Font : Object
    {
        public delegate void FontTextureRebuildCallback();

        readonly HashSet<long> requested = new HashSet<long>();

        public Font() { }
        public Font(string name) { this.name = name; }

        public Material material { get; set; }
        public bool dynamic { get { return true; } }
        public FontTextureRebuildCallback textureRebuildCallback { get; set; }

        static long Key(char ch, int size, FontStyle style) { return ((long)ch << 32) | ((long)(size & 0xFFFFFF) << 8) | (long)style; }

        public void RequestCharactersInTexture(string characters) { RequestCharactersInTexture(characters, 0, FontStyle.Normal); }
        public void RequestCharactersInTexture(string characters, int size) { RequestCharactersInTexture(characters, size, FontStyle.Normal); }

        public void RequestCharactersInTexture(string characters, int size, FontStyle style)
        {
            bool added = false;
            foreach (char ch in characters ?? "") added |= requested.Add(Key(ch, size, style));
            if (added && textureRebuildCallback != null) textureRebuildCallback();
        }

        public bool GetCharacterInfo(char ch, out CharacterInfo info) { return GetCharacterInfo(ch, out info, 0, FontStyle.Normal); }
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size) { return GetCharacterInfo(ch, out info, size, FontStyle.Normal); }

        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
        {
            info = new CharacterInfo { index = ch, size = size, style = style };
            if (!requested.Contains(Key(ch, size, style))) return false;
            // A size of 0 is laid out as 16 here, while Unity uses the font's own size.
            int em = size > 0 ? size : 16;
            info.width = IsWide(ch) ? em : (float)System.Math.Ceiling(em * 0.5f);
            return true;
        }

        static bool IsWide(char c)
        {
            return (c >= 0x1100 && c <= 0x115F) || (c >= 0x2E80 && c <= 0xA4CF) || (c >= 0xAC00 && c <= 0xD7A3) || (c >= 0xF900 && c <= 0xFAFF) || (c >= 0xFE30 && c <= 0xFE4F) || (c >= 0xFF00 && c <= 0xFF60) || (c >= 0xFFE0 && c <= 0xFFE6);
        }
    }
}
