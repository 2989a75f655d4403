/*
 * Loads named text styles from XML into a static table and serves them to rich-text code.
 * ParserAllFontInfo reads each style element into a StyleInfo made of frames (ExUIRichFontStyle).
 * Each frame holds normal, hover and press ExUIFont settings parsed by GetFontInfoAtXml.
 * ExUIRichStyle instances bind to a table entry by name in Init, resolve UIFont objects lazily
 * through the ExUIRichCommon.GetFont delegate, and step through frames with ControlPlay. ExUIFont
 * also caches Unity Font assets loaded from Resources in a static dictionary that every instance
 * shares.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExUIFont
{
    /// <summary>
    /// Shared cache of loaded Font assets keyed by mTrueColorFontName, created on first use.
    /// </summary>
    private static Dictionary<string, Font> s_TureFontDict = null;

    /// <summary>
    /// Set to false once a Color attribute starting with '#' has been parsed into mFontColor; set
    /// to true when the attribute has any other form.
    /// </summary>
    public bool mDefaultColor; //Color
    public Color mFontColor;
    public UIFont mFont;
    public string fontName;

    public bool mDefaultEffectColor = true; //Color
    public Color mEffectColor;

    /// <summary>
    /// Set to false when an Alpha attribute is parsed; alpha then holds the attribute value divided
    /// by 255.
    /// </summary>
    public bool mDefaultAlpha = true;
    public float alpha;

    //UnderLine
    public bool mUnderLine;

    //FontSize
    public int mFontSize;

    //IsOpenGradien（default is false）
    public bool mIsOpenGradient = false;

    //mGradientUpColor
    public Color mGradientUpColor;

    //mGradientDownColor
    public Color mGradientDownColor;

    /// <summary>
    /// Turned on by either an OutLineColor or an OutLineWidth attribute.
    /// </summary>
    public bool mIsOutLineFlag = false;
    //Default（0，0，0）
    public Color mOutLineColor = Color.black;

    public float mOutLineWidth = 1.0f;

    //TrueColorFontName Color Font
    public string mTrueColorFontName;

    //True ColorFont
    public Font TrueColorFont
    {
        // Checks the cache first and falls back to Resources.Load under Fonts/. Only successful
        // loads are cached, so a missing font is tried again on every access. A null or empty name
        // returns null without loading.
        get
        {
            if (string.IsNullOrEmpty(mTrueColorFontName))
                return null;
            if (s_TureFontDict == null)
                s_TureFontDict = new Dictionary<string, Font>();

            Font font = null;
            if (s_TureFontDict.ContainsKey(mTrueColorFontName))
                font = s_TureFontDict[mTrueColorFontName];

            if (font != null)
                return font;

            font = Resources.Load("Fonts/" + mTrueColorFontName) as Font;
            if (font != null)
                s_TureFontDict[mTrueColorFontName] = font;

            return font;
        }
    }
}

/// <summary>
/// One animation frame of a style, holding optional normal, hover and press fonts. mFrameIndex is
/// its position in its style when it is added through StyleInfo.AddStyle.
/// </summary>
public class ExUIRichFontStyle
{
    private ExUIFont mFont;
    private ExUIFont mHoverFont;
    private ExUIFont mPressFont;

    public int mFrameIndex;
    public int mTagStart;
    public int mTagEnd;

    public ExUIRichFontStyle()
    { }

    /// <summary>
    /// Records the frame index and clears the normal and hover fonts; the press font is left as it
    /// was.
    /// </summary>
    public void Init(int nFrameIndex)
    {
        mFrameIndex = nFrameIndex;
        mFont = null;
        mHoverFont = null;
    }

    public void Free()
    {
        mFont = null;
        mHoverFont = null;
    }

    public void SetPressFont(ExUIFont font)
    {
        mPressFont = font;
    }

    public ExUIFont GetPressFontInfo()
    {
        return mPressFont;
    }

    public void SetFont(ExUIFont font)
    {
        mFont = font;
    }

    public void SetHoverFont(ExUIFont font)
    {
        mHoverFont = font;
    }

    public bool HasHoverFont()
    {
        return mHoverFont != null;
    }

    public ExUIFont GetFontInfo()
    {
        return mFont;
    }

    /// <summary>
    /// Falls back to the normal font when no hover font is set, so callers get a font even for
    /// single-state frames.
    /// </summary>
    public ExUIFont GetHoverFontInfo()
    {
        return mHoverFont == null ? mFont : mHoverFont;
    }

    /// <summary>
    /// Uses the same fallback as GetHoverFontInfo but returns the UIFont. On first use it resolves
    /// the font by fontName through ExUIRichCommon.GetFont and stores the result in the ExUIFont.
    /// </summary>
    public UIFont GetHFont()
    {
        if (mHoverFont == null)
        {
            if (mFont == null)
                return null;
            if (mFont.mFont == null && ExUIRichCommon.GetFont != null)
                mFont.mFont = ExUIRichCommon.GetFont(mFont.fontName);
            return mFont.mFont;
        }
        if (mHoverFont.mFont == null && ExUIRichCommon.GetFont != null)
            mHoverFont.mFont = ExUIRichCommon.GetFont(mHoverFont.fontName);
        return mHoverFont.mFont;
    }

    public UIFont GetFont()
    {
        if (mFont == null)
            return null;
        if (mFont.mFont == null && ExUIRichCommon.GetFont != null)
            mFont.mFont = ExUIRichCommon.GetFont(mFont.fontName);
        return mFont.mFont;
    }

    /// <summary>
    /// A frame counts as multi-state when it has a hover font or a press font.
    /// </summary>
    public bool IsMulitiState()
    {
        return mHoverFont != null || mPressFont != null;
    }
}

public class ExUIRichStyle
{
    /// <summary>
    /// A named style: its frames, the frame interval, and the cycle count that ControlPlay reads.
    /// </summary>
    public class StyleInfo
    {
        public StyleInfo()
        {
            mFontStyleList = new List<ExUIRichFontStyle>();
        }

        public bool IsMulitiState()
        {
            for (int i = 0; i < mFontStyleList.Count; ++i)
            {
                if (mFontStyleList[i].IsMulitiState())
                {
                    return true;
                }
            }
            return false;
        }

        public void FreeFontStyleList()
        {
            if (mFontStyleList != null)
                mFontStyleList.Clear();
            mFontStyleList = null;
            mStyleCount = 0;
        }

        /// <summary>
        /// Numbers frames 0, 1, 2 in the order they are added and keeps mStyleCount equal to the
        /// list length. A null frame is rejected with false.
        /// </summary>
        public bool AddStyle(ExUIRichFontStyle fontStyle)
        {
            if (fontStyle == null)
            {
                return false;
            }

            if (mFontStyleList == null)
            {
                mFontStyleList = new List<ExUIRichFontStyle>();
            }

            fontStyle.mFrameIndex = mStyleCount;
            ++mStyleCount;
            mFontStyleList.Add(fontStyle);
            return true;
        }

        public int mStyleCount = 0;
        public int mFrameInterval = 0;
        public int mCyclePlayTimes = 0;
        public string mName = null;
        public List<ExUIRichFontStyle> mFontStyleList;
    }

    /// <summary>
    /// Cached result of StyleInfo.IsMulitiState, computed only when ParserFontInfo finds the style
    /// name in the table and the GetFont delegate is set.
    /// </summary>
    protected bool bIsMulitiState;
    public int mTagStart;
    public int mTagLength;
    protected StyleInfo mStyleInfo = new StyleInfo();

    // all style's query
    private static System.Security.SecurityElement symbolList = null;

    /// <summary>
    /// Table of parsed styles by name, filled by ParserAllFontInfo and shared by every
    /// ExUIRichStyle bound to one of its names.
    /// </summary>
    private static Dictionary<string, StyleInfo> StyleInfos = new Dictionary<string, StyleInfo>();

    /// <summary>
    /// Returns the first frame of the named style, or null when the name is unknown or the style
    /// has no frames.
    /// </summary>
    public static ExUIRichFontStyle GetFontStyle(string name)
    {
        StyleInfo style = null;
        if (StyleInfos.TryGetValue(name, out style))
        {
            if (style.mFontStyleList.Count == 0)
                return null;
            return style.mFontStyleList[0];
        }
        return null;
    }

    /// <summary>
    /// Replaces the whole table. Empty input leaves it unchanged; otherwise the table is cleared
    /// before parsing, so earlier styles disappear even if the new XML yields none. Each child of
    /// the root with a Name attribute becomes one style, and each child of that becomes one frame.
    /// </summary>
    public static void ParserAllFontInfo(string xml)
    {
        if (string.IsNullOrEmpty(xml))
        {
            return;
        }
        symbolList = null;
        StyleInfos.Clear();
        Mono.Xml.SecurityParser sp = new Mono.Xml.SecurityParser();
        sp.LoadXml(xml);
        symbolList = sp.ToXml();
        if (symbolList == null || symbolList.Children == null)
        {
            return;
        }

        for (int i = 0; i < symbolList.Children.Count; ++i)
        {
            StyleInfo cur_style = new StyleInfo();

            System.Security.SecurityElement style = symbolList.Children[i] as System.Security.SecurityElement;
            if (style == null)
                continue;
            if (style.Attributes == null || style.Attributes["Name"] == null)
                continue;

            string styleName = style.Attribute("Name");
            int frameInterval = 0;
            if (style.Attributes["Frame_Interval"] != null)
            {
                try
                {
                    // A Frame_Interval value that is not an integer is logged, and the interval
                    // stays 0.
                    frameInterval = System.Convert.ToInt32(style.Attribute("Frame_Interval"));
                }
                catch
                {
                    Debug.LogError("StyleInfo: " + styleName + ", FrameInterval error!");
                }
            }

            List<ExUIRichFontStyle> list = new List<ExUIRichFontStyle>();

            for (int j = 0; style.Children != null && j < style.Children.Count; j++)
            {
                System.Security.SecurityElement sub_style = style.Children[j] as System.Security.SecurityElement;
                if (sub_style == null && !"Frame".Equals(sub_style.Tag))
                    continue;

                // The Fore, Hover and Press children fill the normal, hover and press fonts. Any
                // of them may be absent, which leaves that font null.
                System.Security.SecurityElement fore = sub_style.SearchForChildByTag("Fore");
                System.Security.SecurityElement hover = sub_style.SearchForChildByTag("Hover");
                System.Security.SecurityElement press = sub_style.SearchForChildByTag("Press");
                ExUIRichFontStyle one_frame = new ExUIRichFontStyle();
                if (fore != null)
                {
                    ExUIFont font = new ExUIFont();
                    GetFontInfoAtXml(fore, ref font);
                    one_frame.SetFont(font);
                    if (ExUIRichCommon.GetFont != null)
                        font.mFont = ExUIRichCommon.GetFont(font.fontName);
                }
                if (hover != null)
                {
                    ExUIFont font = new ExUIFont();
                    GetFontInfoAtXml(hover, ref font);
                    one_frame.SetHoverFont(font);
                    if (ExUIRichCommon.GetFont != null)
                        font.mFont = ExUIRichCommon.GetFont(font.fontName);
                }
                if (press != null)
                {
                    ExUIFont font = new ExUIFont();
                    GetFontInfoAtXml(press, ref font);
                    one_frame.SetPressFont(font);
                    if (ExUIRichCommon.GetFont != null)
                        font.mFont = ExUIRichCommon.GetFont(font.fontName);
                }

                if (one_frame != null && !list.Contains(one_frame))
                {
                    list.Add(one_frame);
                }
            }
            cur_style.mName = styleName;
            cur_style.mFrameInterval = frameInterval;
            cur_style.mFontStyleList = list;
            cur_style.mStyleCount = list.Count;
            // Styles with no frames are dropped, and when a name repeats, the first parsed style
            // is kept.
            if (list != null && list.Count > 0 && !StyleInfos.ContainsKey(styleName))
            {
                StyleInfos.Add(styleName, cur_style);
            }

        }
    }

    public static void Clear()
    {

    }

    public void Init(string styleName)
    {
        // Starts from a fresh StyleInfo before switching, so a style shared from the static table
        // is left untouched.
        mStyleInfo = new StyleInfo();
        mStyleInfo.mFrameInterval = 0;
        if (styleName != null && styleName.Length > 0)
        {
            ParserFontInfo(styleName);
        }
    }

    /// <summary>
    /// When the name is in the table, mStyleInfo becomes that shared entry itself.
    /// SetFrameInterval, SetCyclePlayTimes and Free then act on the table entry seen by every style
    /// bound to the same name. An unknown name keeps the fresh StyleInfo from Init with only its
    /// name set.
    /// </summary>
    public void ParserFontInfo(string styleName)
    {
        mStyleInfo.mName = styleName;
        if (StyleInfos.ContainsKey(styleName))
        {
            mStyleInfo = StyleInfos[styleName];
            // Without the GetFont delegate, fonts stay unresolved and bIsMulitiState is not
            // recomputed.
            if (ExUIRichCommon.GetFont == null)
            {
                return;
            }
            for (int i = 0; i < mStyleInfo.mFontStyleList.Count; ++i)
            {
                ExUIRichFontStyle fontStyle = mStyleInfo.mFontStyleList[i];
                ExUIFont font = fontStyle.GetFontInfo();
                // hfont can be the normal font itself through the fallback; in that case the null
                // check skips a second lookup.
                ExUIFont hfont = fontStyle.GetHoverFontInfo();
                ExUIFont pfont = fontStyle.GetPressFontInfo();
                if (font != null)
                    if (font.mFont == null)
                        font.mFont = ExUIRichCommon.GetFont(font.fontName);
                if (hfont != null)
                    if (hfont.mFont == null)
                        hfont.mFont = ExUIRichCommon.GetFont(hfont.fontName);
                if (pfont != null)
                    if (pfont.mFont == null)
                        pfont.mFont = ExUIRichCommon.GetFont(pfont.fontName);
            }

            bIsMulitiState = mStyleInfo.IsMulitiState();
        }
        return;
    }

    public bool IsMulitiState()
    {
        return bIsMulitiState;
    }

    public void Free()
    {
        mStyleInfo.FreeFontStyleList();
    }

    public void SetFrameInterval(int nFrameInterval)
    {
        mStyleInfo.mFrameInterval = nFrameInterval;
    }

    public int GetFrameInterval()
    {
        return mStyleInfo.mFrameInterval;
    }

    public int GetCount()
    {
        return mStyleInfo.mStyleCount;
    }

    public void SetCyclePlayTimes(int nCyclePlayTimes)
    {
        mStyleInfo.mCyclePlayTimes = nCyclePlayTimes;
    }

    public int GetCyclePlayTimes()
    {
        return mStyleInfo.mCyclePlayTimes;
    }

    /// <summary>
    /// Advances a frame cursor held by the caller. nFrameIntervalIndex counts calls, and the frame
    /// moves on whenever it exceeds nFrameInterval, which is every nFrameInterval + 1 calls. With
    /// interval 2 the counter runs 1, 2, 3, and the third call advances the frame. The cycle limit
    /// comes from mStyleInfo.mCyclePlayTimes; nCycleTimes is not read.
    /// </summary>
    public void ControlPlay(ref int nFrameIntervalIndex, ref int nFrameInterval, ref int nFrameIndex, ref int nFrameCount, ref int nCycleIndex, ref int nCycleTimes)
    {
        ++nFrameIntervalIndex;
        if (nFrameIntervalIndex > nFrameInterval)
        {
            nFrameIntervalIndex = 0;
            if (nFrameIndex < nFrameCount - 1)
            {
                ++nFrameIndex;

            }
            else
            {
                // A limit of -1 loops forever. Otherwise the animation restarts while nCycleIndex
                // is below the limit, then holds the last frame. Example with 3 frames and limit
                // 1: 0, 1, 2, 0, 1, 2, then it stays on 2.
                if (mStyleInfo.mCyclePlayTimes == -1)
                {
                    nFrameIndex = 0;
                }
                else
                {
                    // player's cycle
                    if (nCycleIndex < mStyleInfo.mCyclePlayTimes)
                    {
                        ++nCycleIndex;
                        nFrameIndex = 0;
                    }
                    else
                    {
                        nFrameIndex = nFrameCount - 1;
                    }
                }
            }
        }

        // Pulls any out-of-range index back to 0, such as the -1 a text node starts with. With
        // zero frames every index becomes 0.
        if (nFrameIndex < 0 || nFrameIndex > nFrameCount - 1)
        { nFrameIndex = 0; }
    }

    public ExUIRichFontStyle GetHead()
    {
        if (mStyleInfo.mFontStyleList != null && mStyleInfo.mFontStyleList.Count > 0)
        {
            return mStyleInfo.mFontStyleList[0];
        }
        return null;
    }

    /// <summary>
    /// Returns null when the index is past the end of the frame list.
    /// </summary>
    public ExUIRichFontStyle GetFontStyle(int nFrameIndex)
    {
        if (mStyleInfo.mFontStyleList != null && mStyleInfo.mFontStyleList.Count > nFrameIndex)
        {
            return mStyleInfo.mFontStyleList[nFrameIndex];
        }
        return null;
    }

    /// <summary>
    /// Copies each known attribute of a Fore, Hover or Press node into font. Absent attributes keep
    /// the existing field values, so defaults come from ExUIFont's initializers. A Font attribute
    /// also resolves the UIFont at once when the delegate is set.
    /// </summary>
    protected static void GetFontInfoAtXml(System.Security.SecurityElement fontNode, ref ExUIFont font)
    {
        if (fontNode == null)
            return;

        if (fontNode.Attributes == null)
            return;

        if (fontNode.Attributes["Font"] != null)
        {
            font.fontName = fontNode.Attribute("Font");
            if (ExUIRichCommon.GetFont != null)
                font.mFont = ExUIRichCommon.GetFont(font.fontName);
        }

        if (fontNode.Attributes["Color"] != null)
        {
            string strColor = fontNode.Attribute("Color");
            // Only a '#' followed by at least six more characters counts as a color. Anything else
            // marks the font as using the default color and leaves mFontColor unchanged.
            if (strColor.Length >= 7 && strColor[0] == '#')
            {
                font.mFontColor = GetColorByFFFormat(ref strColor, Color.white);
                font.mDefaultColor = false;
            }
            else
                font.mDefaultColor = true;
        }

        if (fontNode.Attributes["Alpha"] != null)
        {
            string strAlpha = fontNode.Attribute("Alpha");
            // An Alpha value that is not an integer keeps 255, which is fully opaque; a value of
            // 128 gives about 0.5.
            int color = 255;
            try
            {
                color = System.Convert.ToInt32(strAlpha);
            }
            catch
            {}
            font.alpha = color / 255.0f;
            font.mDefaultAlpha = false;
        }

        //Underline
        if (fontNode.Attributes["Under_Line"] != null)
        {
            string strUnderLine = fontNode.Attribute("Under_Line");
            // Only an empty value or "0" turns underline off; any other text, even "false", turns
            // it on.
            if (strUnderLine == string.Empty || strUnderLine == "0")
            {
                font.mUnderLine = false;
            }
            else
            {
                font.mUnderLine = true;
            }
        }

        //FontSize
        if (fontNode.Attributes["Size"] != null)
        {
            string fontSize = fontNode.Attribute("Size");
            if (string.IsNullOrEmpty(fontSize))
            {
                font.mFontSize = 0;
            }
            else
            {
                // A non-numeric Size leaves mFontSize at 0, because TryParse writes 0 on failure.
                int.TryParse(fontSize, out font.mFontSize);
            }
        }

        //Gradient Up Color
        if (fontNode.Attributes["UpColor"] != null)
        {
            // Either gradient color on its own turns the gradient on; the other color keeps its
            // previous value.
            string strUp = fontNode.Attribute("UpColor");
            font.mGradientUpColor = GetColorByFFFormat(ref strUp, Color.white);
            font.mIsOpenGradient = true;
        }
        //Gradient Down Color
        if (fontNode.Attributes["DownColor"] != null)
        {
            string strDown = fontNode.Attribute("DownColor");
            font.mGradientDownColor = GetColorByFFFormat(ref strDown, Color.white);
            font.mIsOpenGradient = true;
        }

        //OutLine Color
        if (fontNode.Attributes["OutLineColor"] != null)
        {
            string strColor = fontNode.Attribute("OutLineColor");
            font.mOutLineColor = GetColorByFFFormat(ref strColor, Color.black);
            font.mIsOutLineFlag = true;
        }
        //OutLine Width
        if (fontNode.Attributes["OutLineWidth"] != null)
        {
            string strColor = fontNode.Attribute("OutLineWidth");
            // An unparsable width becomes 0, because TryParse writes 0 on failure, yet the outline
            // is still switched on.
            float.TryParse(strColor, out font.mOutLineWidth);
            font.mIsOutLineFlag = true;
        }

        //Color Font
        if (fontNode.Attributes["TrueColorFont"] != null)
        {
            font.mTrueColorFontName = fontNode.Attribute("TrueColorFont");
        }
    }

    /// <summary>
    /// Reads hex pairs after the first character as red, green, blue and optional alpha; each
    /// missing pair gives 255. Example: "#FF8000" gives red 255, green 128, blue 0 and alpha 255,
    /// while "#FF800040" gives alpha 64. Null or empty input returns defalutColor, and the ref
    /// argument is only read.
    /// </summary>
    public static Color GetColorByFFFormat(ref string colorFormat, Color defalutColor)
    {
        if (string.IsNullOrEmpty(colorFormat))
        {
            return defalutColor;
        }
        int r1 = colorFormat.Length <= 2 ? 255 :
            NGUIMath.HexToDecimal(colorFormat[1]) << 4 | NGUIMath.HexToDecimal(colorFormat[2]);
        int g1 = colorFormat.Length <= 4 ? 255 :
            NGUIMath.HexToDecimal(colorFormat[3]) << 4 | NGUIMath.HexToDecimal(colorFormat[4]);
        int b1 = colorFormat.Length <= 6 ? 255 :
            NGUIMath.HexToDecimal(colorFormat[5]) << 4 | NGUIMath.HexToDecimal(colorFormat[6]);
        int deepAlpha = colorFormat.Length <= 8 ? 255 :
            NGUIMath.HexToDecimal(colorFormat[7]) << 4 | NGUIMath.HexToDecimal(colorFormat[8]);

        Color c = new Color(r1 / 255f, g1 / 255f, b1 / 255f, deepAlpha / 255f);
        return c;
    }
}
