/*
 * Parses rich-text configuration XML strings into static lists of symbol, animation and style
 * entries, and looks entries up by name. Each Load*Config call clears its list and scans the
 * string for Symbol or StyleInfo elements. It reads their attributes with ParseXML* helpers, which
 * fall back to a default and log on bad input. It then hands a subtree reader to the entry's own
 * loader, which reads the nested AtlasSprite or Frame elements. A style holds frames, and each
 * frame has optional Fore, Hover and Press font styles. The Get*ByName lookups scan linearly and
 * take the first match, so they find nothing until the matching loader has run.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

using UnityEngine;

/// <summary>
/// One symbol entry: the Name attribute of a Symbol element, plus the atlas and sprite of its
/// AtlasSprite child.
/// </summary>
public class AtlasInfo
{
    public string m_Name;//symbol名字

    public string m_AtlasName;//图集名字

    public string m_SpriteName;//sprite名字

    /// <summary>
    /// Reads to the end of the given subtree reader. If several AtlasSprite elements appear, the
    /// last one with attributes wins, and a missing Atlas or Sprite attribute leaves that field
    /// null.
    /// </summary>
    public void LoadAtlasInfo(XmlReader xmlReader)
    {
        if(xmlReader == null)
        {
            return;
        }

        while(xmlReader.Read())
        {
            if ((xmlReader.MoveToContent() == XmlNodeType.Element) && xmlReader.Name.Equals("AtlasSprite"))
            {
                if (xmlReader.HasAttributes)
                {
                    m_AtlasName = xmlReader.GetAttribute("Atlas");
                    m_SpriteName = xmlReader.GetAttribute("Sprite");
                }
            }
        }
    }
}

/// <summary>
/// Animation entry built by LoadAnimationConfig; m_Framerate is 0 when the Framerate attribute is
/// absent or cannot be parsed.
/// </summary>
public class AnimationInfo
{
    public string m_Name;//动画名字

    public int m_Framerate; //序列帧播放帧率，每秒xx帧;

    public string m_NamePrefix;//序列帧图片的公共前缀

    public string m_AtlasName;//图集名字

    public string m_SpriteName;//sprite名字

    /// <summary>
    /// Same scan as AtlasInfo.LoadAtlasInfo: the last AtlasSprite with attributes inside this
    /// Symbol sets both atlas fields.
    /// </summary>
    public void LoadAtlasInfo(XmlReader xmlReader)
    {
        if (xmlReader == null)
        {
            return;
        }

        while (xmlReader.Read())
        {
            if ((xmlReader.MoveToContent() == XmlNodeType.Element) && xmlReader.Name.Equals("AtlasSprite"))
            {
                if (xmlReader.HasAttributes)
                {
                    m_AtlasName = xmlReader.GetAttribute("Atlas");
                    m_SpriteName = xmlReader.GetAttribute("Sprite");
                }
            }
        }
    }
}

/// <summary>
/// The initial values here hold only for objects built directly; FontFrame.LoadFontStyle overwrites
/// m_FontName and m_Color with GetAttribute results, which are null when the attribute is missing.
/// </summary>
public class RichFontStyle
{
    public string m_FontName = string.Empty;         //大的字体资源名称

    public string m_Color = "000000ff";         //字体前景色，但在默认样式中设为必须：RRGGBBAA
    public bool m_Bold;         //粗体

    public bool m_Italic;       //斜体

    public bool m_Underline;    //下划线

    public bool m_Strikethrough;//删除线

    public bool m_Subscript;    //下角标

    public bool m_Superscript;  //上角标

    public int m_Size;//字体大小
}

/// <summary>
/// Styles from one Frame element; each of the three stays null when the frame has no matching child
/// element.
/// </summary>
public class FontFrame
{
    public RichFontStyle m_ForeFontStyle;
    public RichFontStyle m_HoverFontStyle;
    public RichFontStyle m_PressFontStyle;

    /// <summary>
    /// On every read step the current node is tested against Fore, Hover and Press in turn, and a
    /// repeated child replaces the earlier style object. Flags go through XmlConvert, so "true",
    /// "false", "1" and "0" are accepted, and any other value logs and yields false.
    /// </summary>
    public void LoadFontStyle(XmlReader xmlReader)
    {
        if (xmlReader == null)
        {
            return;
        }
        while (xmlReader.Read())
        {
            if ((xmlReader.MoveToContent() == XmlNodeType.Element) && xmlReader.Name.Equals("Fore"))
            {
                m_ForeFontStyle = new RichFontStyle();
                m_ForeFontStyle.m_FontName = xmlReader.GetAttribute("Font");
                m_ForeFontStyle.m_Color = xmlReader.GetAttribute("Color");
                m_ForeFontStyle.m_Bold = ParseXMLToBoolean(xmlReader.GetAttribute("b"),false);
                m_ForeFontStyle.m_Italic = ParseXMLToBoolean(xmlReader.GetAttribute("i"), false);
                m_ForeFontStyle.m_Underline = ParseXMLToBoolean(xmlReader.GetAttribute("u"), false);
                m_ForeFontStyle.m_Strikethrough = ParseXMLToBoolean(xmlReader.GetAttribute("s"), false);
                m_ForeFontStyle.m_Subscript = ParseXMLToBoolean(xmlReader.GetAttribute("sub"), false);
                m_ForeFontStyle.m_Superscript = ParseXMLToBoolean(xmlReader.GetAttribute("sup"), false);
                // Example: size="14" gives 14; size="abc" logs an error and leaves 0.
                m_ForeFontStyle.m_Size = ParseXMLToInt32(xmlReader.GetAttribute("size"), 0);

            }

            if ((xmlReader.MoveToContent() == XmlNodeType.Element) && xmlReader.Name.Equals("Hover"))
            {
                m_HoverFontStyle = new RichFontStyle();
                m_HoverFontStyle.m_FontName = xmlReader.GetAttribute("Font");
                m_HoverFontStyle.m_Color = xmlReader.GetAttribute("Color");
                m_HoverFontStyle.m_Bold = ParseXMLToBoolean(xmlReader.GetAttribute("b"), false);
                m_HoverFontStyle.m_Italic = ParseXMLToBoolean(xmlReader.GetAttribute("i"), false);
                m_HoverFontStyle.m_Underline = ParseXMLToBoolean(xmlReader.GetAttribute("u"), false);
                m_HoverFontStyle.m_Strikethrough = ParseXMLToBoolean(xmlReader.GetAttribute("s"), false);
                m_HoverFontStyle.m_Subscript = ParseXMLToBoolean(xmlReader.GetAttribute("sub"), false);
                m_HoverFontStyle.m_Superscript = ParseXMLToBoolean(xmlReader.GetAttribute("sup"), false);
                m_HoverFontStyle.m_Size = ParseXMLToInt32(xmlReader.GetAttribute("size"), 0);

            }

            if ((xmlReader.MoveToContent() == XmlNodeType.Element) && xmlReader.Name.Equals("Press"))
            {
                m_PressFontStyle = new RichFontStyle();
                m_PressFontStyle.m_FontName = xmlReader.GetAttribute("Font");
                m_PressFontStyle.m_Color = xmlReader.GetAttribute("Color");
                m_PressFontStyle.m_Bold = ParseXMLToBoolean(xmlReader.GetAttribute("b"), false);
                m_PressFontStyle.m_Italic = ParseXMLToBoolean(xmlReader.GetAttribute("i"), false);
                m_PressFontStyle.m_Underline = ParseXMLToBoolean(xmlReader.GetAttribute("u"), false);
                m_PressFontStyle.m_Strikethrough = ParseXMLToBoolean(xmlReader.GetAttribute("s"), false);
                m_PressFontStyle.m_Subscript = ParseXMLToBoolean(xmlReader.GetAttribute("sub"), false);
                m_PressFontStyle.m_Superscript = ParseXMLToBoolean(xmlReader.GetAttribute("sup"), false);
                m_PressFontStyle.m_Size = ParseXMLToInt32(xmlReader.GetAttribute("size"), 0);

            }
 
        }
    }

    /// <summary>
    /// Null or empty input returns defaultValue without logging; only a non-empty string that
    /// XmlConvert rejects is logged.
    /// </summary>
    public static bool ParseXMLToBoolean(string strValue, bool defaultValue)
    {
        bool result = defaultValue;

        if(!string.IsNullOrEmpty(strValue))
        {
            try
            {
                result = System.Xml.XmlConvert.ToBoolean(strValue);
            }
            catch(Exception exp)
            {
                Debug.LogError(strValue + "convert to Boolean faild! " +exp.Message);
            }
        }


        return result;
    }
    /// <summary>
    /// XmlConvert.ToInt32 follows XML number rules regardless of culture. For example, "12" gives
    /// 12, while "12.0", "1,2" or a value past the int range throws, is logged and leaves
    /// defaultValue.
    /// </summary>
    public static int ParseXMLToInt32(string strValue, int defaultValue)
    {
        int result = defaultValue;

        if (!string.IsNullOrEmpty(strValue))
        {
            try
            {
                result = System.Xml.XmlConvert.ToInt32(strValue);
            }
            catch (Exception exp)
            {
                Debug.LogError(strValue + "convert to int32 faild! " + exp.Message);
            }
        }


        return result;
    }
}


/// <summary>
/// Style entry from a StyleInfo element, with its Frame children in document order;
/// UIRichLabelOnClickEvent.SetColorValue reads only the first frame.
/// </summary>
public class StyleInfo
{
    public string m_Name;//样式名字

    public int m_FrameInterval;//每帧动画之间的时间间隔

    /// <summary>
    /// Parsed as a float, so a fractional count such as 2.5 is kept.
    /// </summary>
    public float m_LoopPlayTimes; //循环次数

    public List<FontFrame> m_FontFrameList = new List<FontFrame>();


    public void LoadFontFrame(XmlReader xmlReader)
    {
        if (xmlReader == null)
        {
            return;
        }
        // Clearing first makes a second load of the same StyleInfo replace its frames instead of
        // appending to them.
        m_FontFrameList.Clear();
        FontFrame pFontFrame = null;
        while (xmlReader.Read())
        {
            if ((xmlReader.MoveToContent() == XmlNodeType.Element) && xmlReader.Name.Equals("Frame"))
            {
                pFontFrame = new FontFrame();
                // The subtree reader limits FontFrame.LoadFontStyle to this Frame's own Fore,
                // Hover and Press children.
                XmlReader frameReader = xmlReader.ReadSubtree();
                if(frameReader == null)
                {
                    return;
                }
                pFontFrame.LoadFontStyle(frameReader);
                m_FontFrameList.Add(pFontFrame);
            }
        }


    }
}

//富文本专用类
public class UIRichLabelData {

    /// <summary>
    /// Static lists shared by all callers in the process; each Load*Config call clears and refills
    /// one of them.
    /// </summary>
    public  static List<AtlasInfo> m_AtlasInfoList = new List<AtlasInfo>();

    public  static List<AnimationInfo> m_AnimationInfoList = new List<AnimationInfo>();

    public  static List<StyleInfo> m_StyleInfoList = new List<StyleInfo>();

    /// <summary>
    /// Returns the first entry whose m_Name equals name under case-sensitive ordinal comparison. It
    /// returns null for an empty list or when nothing matches, and null slots are skipped.
    /// </summary>
    public static AtlasInfo GetAtlasInfoByName(string name)
    {
        if(null == m_AtlasInfoList || m_AtlasInfoList.Count == 0)
        {
            return null;
        }

        AtlasInfo pResult = null;
        for(int i = 0; i < m_AtlasInfoList.Count; ++i)
        {
            if(m_AtlasInfoList[i] == null)
            {
                continue;
            }

            if(m_AtlasInfoList[i].m_Name.Equals(name))
            {
                pResult = m_AtlasInfoList[i];
                break;
            }
        }

        return pResult;
    }

    /// <summary>
    /// Same first-match scan as GetAtlasInfoByName, over the animation list.
    /// </summary>
    public static AnimationInfo GetAnimationInfoByName(string name)
    {
        if (null == m_AnimationInfoList || m_AnimationInfoList.Count == 0)
        {
            return null;
        }

        AnimationInfo pResult = null;
        for (int i = 0; i < m_AnimationInfoList.Count; ++i)
        {
            if (m_AnimationInfoList[i] == null)
            {
                continue;
            }

            if (m_AnimationInfoList[i].m_Name.Equals(name))
            {
                pResult = m_AnimationInfoList[i];
                break;
            }
        }

        return pResult;
    }

    /// <summary>
    /// First match wins. A StyleInfo element with no attributes is still added with a null m_Name,
    /// and it matches only a null name here.
    /// </summary>
    public static StyleInfo GetStyleInfoByName(string name)
    {
        if (null == m_StyleInfoList || m_StyleInfoList.Count == 0)
        {
            return null;
        }

        StyleInfo pResult = null;
        for (int i = 0; i < m_StyleInfoList.Count; ++i)
        {
            if (m_StyleInfoList[i] == null)
            {
                continue;
            }

            if (string.Equals(m_StyleInfoList[i].m_Name, name))
            {
                pResult = m_StyleInfoList[i];
                break;
            }
        }

        return pResult;
    }

    /// <summary>
    /// Null or empty input logs and returns before the clear, so the previous list survives. Each
    /// Symbol element with at least one attribute becomes an entry, and a Symbol without attributes
    /// is skipped. Example: &lt;Symbol Name="fire" NamePrefix="fire_"
    /// Framerate="12"&gt;&lt;AtlasSprite Atlas="fx" Sprite="fire_01"/&gt;&lt;/Symbol&gt; yields one
    /// entry with framerate 12, atlas "fx" and sprite "fire_01".
    /// </summary>
    public static void LoadAnimationConfig(string animation)
    {
        if (m_AnimationInfoList == null)
        {
            Debug.LogError("m_AnimationInfoList is null!");
            return;
        }

        if(string.IsNullOrEmpty(animation))
        {
            Debug.LogError("symbol is null or  \"\"! ");
            return;
        }


        m_AnimationInfoList.Clear();

        XmlReader xmlReader = XmlReader.Create(new StringReader(animation));

        if(xmlReader == null)
        {
            Debug.LogError("xmlReader null");
            return;
        }
        AnimationInfo pAnimationInfo = null;

        while (xmlReader.Read())
        {
            if ((xmlReader.MoveToContent() == XmlNodeType.Element) && xmlReader.Name == "Symbol")
            {
                pAnimationInfo = new AnimationInfo();
                if (xmlReader.HasAttributes)
                {
                    pAnimationInfo.m_Name = xmlReader.GetAttribute("Name");
                    pAnimationInfo.m_NamePrefix = xmlReader.GetAttribute("NamePrefix");
                    pAnimationInfo.m_Framerate = ParseXMLToInt32(xmlReader.GetAttribute("Framerate"), 0);
                    // The nested reader walks only this Symbol's content, so AtlasSprite elements
                    // belonging to other symbols cannot end up in this entry.
                    XmlReader animation_xmlReader = xmlReader.ReadSubtree();

                    if (animation_xmlReader == null)
                    {
                        return;
                    }
                    pAnimationInfo.LoadAtlasInfo(animation_xmlReader);
                    m_AnimationInfoList.Add(pAnimationInfo);

                }
            }
        }

        xmlReader.Close();
    }

    /// <summary>
    /// Null or empty input keeps the old list, as in the other loaders. Unlike them, a StyleInfo
    /// element with no attributes is still added here, with zero interval, zero loops and an empty
    /// frame list.
    /// </summary>
    public static void LoadStyleConfig(string styleConfig)
    {
        if (m_StyleInfoList == null)
        {
            Debug.LogError("m_StyleInfoList is null!");
            return;
        }

        if (string.IsNullOrEmpty(styleConfig))
        {
            Debug.LogError("styleConfig is null or  \"\"! ");
            return;
        }


        m_StyleInfoList.Clear();

        XmlReader xmlReader = XmlReader.Create(new StringReader(styleConfig));

        if (xmlReader == null)
        {
            Debug.LogError("xmlReader null");
            return;
        }
        StyleInfo pStyleInfo = null;

        while (xmlReader.Read())
        {
            if ((xmlReader.MoveToContent() == XmlNodeType.Element) && xmlReader.Name.Equals("StyleInfo"))
            {
                pStyleInfo = new StyleInfo();
                if (xmlReader.HasAttributes)
                {
                    pStyleInfo.m_Name = xmlReader.GetAttribute("Name");
                    pStyleInfo.m_FrameInterval =  ParseXMLToInt32(xmlReader.GetAttribute("FrameInterval"),0);
                    // XmlConvert expects a '.' decimal point in every culture, so "2.5" gives 2.5
                    // while "2,5" logs and gives 0.
                    pStyleInfo.m_LoopPlayTimes =  ParseXMLToFloat(xmlReader.GetAttribute("LoopPlayTimes"),0);
                    XmlReader animation_xmlReader = xmlReader.ReadSubtree();

                    if (animation_xmlReader == null)
                    {
                        return;
                    }
                    pStyleInfo.LoadFontFrame(animation_xmlReader);
                }

                m_StyleInfoList.Add(pStyleInfo);
            }
        }

        xmlReader.Close();
    }


    /// <summary>
    /// Same flow as LoadAnimationConfig, but only the Name attribute is read from the Symbol
    /// element; the atlas and sprite come from its AtlasSprite child.
    /// </summary>
    public static void LoadSymbolConfig(string symbol)
    {
        if(m_AtlasInfoList == null)
        {
            Debug.LogError("m_AtlasInfoList is null!");
            return;
        }

        if (string.IsNullOrEmpty(symbol))
        {
            Debug.LogError("symbol is null or  \"\"! ");
            return;
        }


        m_AtlasInfoList.Clear();

        XmlReader xmlReader = XmlReader.Create(new StringReader(symbol));

        if(xmlReader == null)
        {
            Debug.LogError("xmlReader null");
            return;
        }
        AtlasInfo pAtlasInfo = null;

        while(xmlReader.Read())
        {
            if((xmlReader.MoveToContent() == XmlNodeType.Element) && (xmlReader.Name == "Symbol"))
            {

                pAtlasInfo = new AtlasInfo();
                if(xmlReader.HasAttributes)
                {

                   
                    pAtlasInfo.m_Name = xmlReader.GetAttribute("Name");
                    XmlReader atlas_xmlReader = xmlReader.ReadSubtree();

                    if(atlas_xmlReader == null)
                    {
                        return;
                    }
                    pAtlasInfo.LoadAtlasInfo(atlas_xmlReader);
                    m_AtlasInfoList.Add(pAtlasInfo);

                }
            }
        }

        xmlReader.Close();


    }
    /// <summary>
    /// Empty input returns defaultValue silently. For example, "-3" gives -3, while "3.0" logs and
    /// returns defaultValue.
    /// </summary>
    public static int ParseXMLToInt32(string strValue, int defaultValue)
    {
        int result = defaultValue;

        if (!string.IsNullOrEmpty(strValue))
        {
            try
            {
                result = System.Xml.XmlConvert.ToInt32(strValue);
            }
            catch (Exception exp)
            {
                Debug.LogError(strValue + "convert to int32 faild! " + exp.Message);
            }
        }


        return result;
    }

    /// <summary>
    /// XmlConvert.ToSingle also accepts "INF", "-INF" and "NaN", so those values pass through
    /// without a log.
    /// </summary>
    public static float ParseXMLToFloat(string strValue, float defaultValue)
    {
        float result = defaultValue;
        
        if (!string.IsNullOrEmpty(strValue))
        {
            try
            {
                result = System.Xml.XmlConvert.ToSingle(strValue);
            }
            catch (Exception exp)
            {
                Debug.LogError(strValue + "convert to Float faild! " + exp.Message);
            }
        }


        return result;
    }
}
