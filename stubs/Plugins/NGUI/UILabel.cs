// Stand-in for the NGUI plug-in's UILabel: holds the text, font and style set on it; nothing is drawn.
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Effect
    {
        None,
        Shadow,
        Outline,
        Outline8,
    }

    public enum Overflow
    {
        ShrinkContent,
        ClampContent,
        ResizeFreely,
        ResizeHeight,
    }

    string mText = "";
    int mFontSize = 16;

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    // The text as it would be printed; the stand-in does no wrapping, so it is the text itself.
    public string processedText { get { return mText; } }

    public UIFont bitmapFont;
    public Font trueTypeFont;
    public FontStyle fontStyle = FontStyle.Normal;
    public Effect effectStyle = Effect.None;
    public Color effectColor = Color.black;
    public Vector2 effectDistance = Vector2.one;
    public bool applyGradient;
    public Color gradientTop = Color.white;
    public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
    public Overflow overflowMethod = Overflow.ShrinkContent;
    public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
    public NGUIText.SymbolStyle symbolStyle = NGUIText.SymbolStyle.Normal;
    public int spacingX;
    public int spacingY;
    public int maxLineCount;
    public bool supportEncoding = true;

    public int fontSize
    {
        get { return mFontSize; }
        set { mFontSize = Mathf.Clamp(value, 0, 256); }
    }

    public int defaultFontSize
    {
        get
        {
            if (trueTypeFont != null) return mFontSize;
            return bitmapFont != null ? bitmapFont.defaultSize : 16;
        }
    }

    // The size the text would take: every character a full font size wide, one line per newline.
    public Vector2 printedSize
    {
        get
        {
            string[] lines = StripTags(mText).Split('\n');
            int longest = 0;
            for (int i = 0; i < lines.Length; i++)
                if (lines[i].Length > longest) longest = lines[i].Length;
            float w = longest * (mFontSize + spacingX);
            float h = lines.Length * (mFontSize + spacingY);
            return new Vector2(w, h);
        }
    }

    // No characters are laid out, so no link or tag lies under any position.
    public string GetUrlAtPosition(Vector3 worldPos) { return null; }

    public string GetSTagAtPosition(Vector3 worldPos) { return null; }

    public string GetETagAtPosition(Vector3 worldPos) { return null; }

    public void SetSTagAtPosition(Vector3 worldPos, string value) { }

    static string StripTags(string s)
    {
        if (s.IndexOf('[') < 0) return s;
        System.Text.StringBuilder sb = new System.Text.StringBuilder(s.Length);
        for (int i = 0; i < s.Length; i++)
        {
            if (s[i] == '[')
            {
                int end = s.IndexOf(']', i);
                if (end > i && end - i <= 9) { i = end; continue; }
            }
            sb.Append(s[i]);
        }
        return sb.ToString();
    }
}
