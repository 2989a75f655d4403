// Stand-in for the NGUI plug-in's BMFont and BMGlyph: a bitmap font's glyph table with advances and kerning.
using System.Collections.Generic;

public class BMFont
{
    public int charSize;
    readonly Dictionary<int, BMGlyph> mDict = new Dictionary<int, BMGlyph>();

    public BMGlyph GetGlyph(int index)
    {
        BMGlyph glyph;
        mDict.TryGetValue(index, out glyph);
        return glyph;
    }
}

public class BMGlyph
{
    public int advance;
    public List<int> kerning;

    // Kerning is stored as pairs: previous character, offset.
    public int GetKerning(int previousChar)
    {
        if (kerning != null && previousChar != 0)
            for (int i = 0; i + 1 < kerning.Count; i += 2)
                if (kerning[i] == previousChar) return kerning[i + 1];
        return 0;
    }
}
