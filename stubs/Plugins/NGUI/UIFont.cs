// Stand-in for the NGUI plug-in's UIFont: holds the bitmap or dynamic font set on it; no glyphs are rendered.
using UnityEngine;

public class UIFont : MonoBehaviour
{
    public Material material;
    public Font dynamicFont;
    public FontStyle dynamicFontStyle = FontStyle.Normal;
    public BMFont bmFont = new BMFont();
    int mDefaultSize = 16;

    public bool isDynamic { get { return dynamicFont != null; } }

    public int defaultSize
    {
        get { return isDynamic || bmFont == null || bmFont.charSize == 0 ? mDefaultSize : bmFont.charSize; }
        set { mDefaultSize = value; }
    }

    public void MarkAsChanged() { }
}
