/*
 * Holds the map-marker configuration, which is read from XML into a tree of serializable classes,
 * and answers lookups on it. Init registers Load with ConfigLoaderManager under the "mapmark"
 * name, and Load replaces the whole CMapMark tree from the text. The root holds a world map list,
 * a country map list and a map_marker list of per-map entries. Each entry has mark and markui
 * elements, which GetListByType and GetUIListByType filter by type. OpenAreaMap looks up the entry
 * for GameClient's current MapID, keeps it as curMapInfo and only then opens the area map window.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Assets.Scripts.Logic.Utility;
using Common;
using T3GameClient;
using UnityEngine;

/// <summary>
/// One scene marker with a world position (x, y, z), a map position (mapX to mapZ), display text
/// and sprite, all from XML attributes. When an attribute is absent the field keeps its
/// initializer, so type defaults to 1 and the strings to empty.
/// </summary>
[XmlTypeAttribute(TypeName = "mark")]
public class CMarkInfo
{
    [XmlAttributeAttribute("x")]
    public float posX;

    [XmlAttributeAttribute("y")]
    public float posY;

    [XmlAttributeAttribute("z")]
    public float posZ;

    [XmlAttributeAttribute("mapX")]
    public float mapX;

    [XmlAttributeAttribute("mapY")]
    public float mapY;

    [XmlAttributeAttribute("mapZ")]
    public float mapZ;

    [XmlAttributeAttribute("sheet")]
    public string sheetName= string.Empty;

    /// <summary>
    /// Compared as a byte against a MarkType cast in CMapMarkInfo.GetListByType.
    /// </summary>
    [XmlAttributeAttribute("type")]
    public byte type = 1;

    [XmlAttributeAttribute("text")]
    public string text= string.Empty;

    [XmlAttributeAttribute("style")]
    public string style = string.Empty;

    [XmlAttributeAttribute("atlas")]
    public string atlasName= string.Empty;

    [XmlAttributeAttribute("sprite")]
    public string spriteName = string.Empty;

    [XmlAttributeAttribute("color")]
    public string color = string.Empty;

    [XmlElementAttribute("extra", Order = 4)]
    public List<CMarkExtraInfo> extraList = new List<CMarkExtraInfo>();
}

/// <summary>
/// A marker placed in UI space, with a 2D position and icon data; GetUIListByType matches its type
/// the same way as CMarkInfo.type.
/// </summary>
[XmlTypeAttribute(TypeName = "markui")]
public class CMarkUIInfo
{
    [XmlAttributeAttribute("x")]
    public float posX;

    [XmlAttributeAttribute("y")]
    public float posY;

    [XmlAttributeAttribute("type")]
    public byte type = 1;

    [XmlAttributeAttribute("iconType")]
    public byte iconType = 1;

    [XmlAttributeAttribute("text")]
    public string text = string.Empty;

    [XmlAttributeAttribute("atlas")]
    public string atlasName = string.Empty;

    [XmlAttributeAttribute("sprite")]
    public string spriteName = string.Empty;
}

/// <summary>
/// Configuration of one map, found by id through MapMarkManager.GetMapMarkInfo, with scene and UI
/// scaling values and two marker lists.
/// </summary>
[XmlTypeAttribute(TypeName = "map")]
public class CMapMarkInfo
{
    [XmlAttributeAttribute("id")]
    public ushort id;

    /// <summary>
    /// sceneSize and uiScale are plain floats read from XML attributes and stay 0 when the
    /// attribute is absent.
    /// </summary>
    [XmlAttributeAttribute("size")]
    public float sceneSize ;

    [XmlAttributeAttribute("uiScale")]
    public float uiScale ; // 主要用于ui缩放

    [XmlAttributeAttribute("offsetX")]
    public short offsetX;

    [XmlAttributeAttribute("offsetY")]
    public short offsetY;

    [XmlAttributeAttribute("name")]
    public string sceneName= string.Empty;

    [XmlAttributeAttribute("sprite")]
    public string sceneSprite = string.Empty;

    [XmlElementAttribute("mark", Order = 3)]
    public List<CMarkInfo> markList = new List<CMarkInfo>();

    [XmlElementAttribute("markui", Order = 4)]
    public List<CMarkUIInfo> markuiList = new List<CMarkUIInfo>();

    /// <summary>
    /// Returns a new list on each call, holding the non-null marks whose type byte equals the given
    /// MarkType, in list order; the list is empty when none match.
    /// </summary>
    public List<CMarkInfo> GetListByType(MarkType markType)
    {
        List<CMarkInfo> lResult = new List<CMarkInfo>();

        for (int i = 0; i < markList.Count; ++i)
        {
            CMarkInfo lMarkInfo = markList[i];
           
            if (null == lMarkInfo)
            {
                continue;
            }

            if (lMarkInfo.type == (byte)markType)
            {
                lResult.Add(lMarkInfo);
            }
        }

        return lResult;
    }

    /// <summary>
    /// Same filtering as GetListByType, applied to markuiList.
    /// </summary>
    public List<CMarkUIInfo> GetUIListByType(MarkType markType)
    {
        List<CMarkUIInfo> lResult = new List<CMarkUIInfo>();

        for (int i = 0; i < markuiList.Count; ++i)
        {
            CMarkUIInfo lMarkInfo = markuiList[i];

            if (null == lMarkInfo)
            {
                continue;
            }

            if (lMarkInfo.type == (byte)markType )
            {
                lResult.Add(lMarkInfo);
            }
        }

        return lResult;
    }
}

/// <summary>
/// One entry of the world map list, found by world_type through GetWorldCfg.
/// </summary>
[XmlTypeAttribute(TypeName = "wolrd_cfg")]
public class CWorldCfg
{
    [XmlAttributeAttribute("world_type")]
    public int world_type;

    [XmlAttributeAttribute("map_id")]
    public int map_id;

    [XmlAttributeAttribute("name")]
    public string m_name = string.Empty;

    [XmlAttributeAttribute("link_event")]
    public string link_event = string.Empty;
}

/// <summary>
/// num is read from XML as is and returned by GetWorldMapNum; it is not checked against the number
/// of wolrd_cfg entries.
/// </summary>
[XmlTypeAttribute(TypeName = "wolrd_map")]
public class CWorldMap
{
    [XmlAttributeAttribute("num")]
    public int num;

    [XmlElementAttribute("wolrd_cfg", Order = 3)]
    public List<CWorldCfg> mWorldCfg = new List<CWorldCfg>();

}

/// <summary>
/// Country counterpart of CWorldCfg, found by country_type through GetCountryCfg.
/// </summary>
[XmlTypeAttribute(TypeName = "country_cfg")]
public class CCountryCfg
{
    [XmlAttributeAttribute("country_type")]
    public int country_type;

    [XmlAttributeAttribute("map_id")]
    public int map_id;

    [XmlAttributeAttribute("name")]
    public string m_name = string.Empty;

    [XmlAttributeAttribute("link_event")]
    public string link_event = string.Empty;
}

[XmlTypeAttribute(TypeName = "country_map")]
public class CCountryMap
{
    [XmlAttributeAttribute("num")]
    public int num;

    [XmlElementAttribute("country_cfg", Order = 3)]
    public List<CCountryCfg> mCountryCfg = new List<CCountryCfg>();
}

/// <summary>
/// Root list of per-map entries, plus atlas and sprite names from its attributes; exposed through
/// MapMarkManager.mapList.
/// </summary>
[XmlTypeAttribute(TypeName = "map_marker")]
public class CMapList
{
    [XmlAttributeAttribute("user_depth")]
    public int user_depth;

    [XmlElementAttribute("map", Order = 2)]
    public List<CMapMarkInfo> markList = new List<CMapMarkInfo>();

    [XmlAttributeAttribute("questAtlas")]
    public string questAtlas = string.Empty;

    [XmlAttributeAttribute("questS1")]
    public string questSpriteS1 = string.Empty;

        [XmlAttributeAttribute("questS2")]
    public string questSpriteS2 = string.Empty;


        [XmlAttributeAttribute("questS3")]
    public string questSpriteS3 = string.Empty;


        [XmlAttributeAttribute("questS4")]
    public string questSpriteS4 = string.Empty;


    [XmlAttributeAttribute("user_atlas")]
    public string user_atlas = string.Empty;

    [XmlAttributeAttribute("user_sprite")]
    public string user_sprite = string.Empty;
}

/// <summary>
/// Root element of the mapmark XML. Each child starts as an empty instance, so lookups return null
/// or 0 instead of failing before Load runs.
/// </summary>
[XmlTypeAttribute(TypeName = "map_mark")]
public class CMapMark
{
    [XmlElementAttribute("wolrd_map", Order = 1)]
    public CWorldMap mCWorldMap = new CWorldMap();

    [XmlElementAttribute("country_map", Order = 2)]
    public CCountryMap mCCountryMap = new CCountryMap();

    [XmlElementAttribute("map_marker", Order = 3)]
    public CMapList mCMapList = new CMapList();
}

public class MapMarkManager : T3GameClient.Singleton<MapMarkManager>
{
    /// <summary>
    /// Set by OpenAreaMap; it is null until then, or after a lookup that finds no entry.
    /// </summary>
    protected CMapMarkInfo mCurrentMapMarkInfo;
    /// <summary>
    /// Starts as an empty tree, so every lookup returns null or 0 before the config is loaded.
    /// </summary>
    protected CMapMark mMapMark = new CMapMark();


    public CMapList mapList
    {
        get
        {
            // Guards against a null mMapMark, so callers still need to check the result for null.
            return mMapMark != null ? mMapMark.mCMapList : null;
        }
    }

    public CMapMarkInfo curMapInfo
    {
        get
        {
            return mCurrentMapMarkInfo;
        }
    }

    public void Init()
    {
        // Registers Load as the handler for the mapmark config; the lookups see data only after
        // Load has run.
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCMapMarkConfig, "mapmark", Load, null);
    }

    public void Load(string text)
    {
        // Null or empty text leaves the current tree untouched.
        if (string.IsNullOrEmpty(text))
        {
            return;
        }

        try
        {
            // The whole tree is replaced at once; if deserialization throws, the warning is logged
            // and the previous tree is kept.
            mMapMark = GenericXmlSerializer.ReadFromXmlString<CMapMark>(text);
        }
        catch(System.Exception err)
        {
            DebugLog.LogWarning(err.ToString());

        }
    }

    /// <summary>
    /// Parses hex text: "FF8000" becomes 16744448, giving r 255, g 128, b 0 and so Color(1, 0.502,
    /// 0). Empty or unparsable text, or a value too large for Int32, gives white.
    /// </summary>
    static public Color Get16Str2Color(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return Color.white;
        }

        int hexValue = 0;

        try
        {
            hexValue = System.Convert.ToInt32(str,16);
        }
        catch (System.Exception)
        {
            return Color.white;
        }

        Color lColor;


        float r = hexValue >> 16;
        float g = (hexValue >> 8) & 0xFF;
        float b = hexValue & 0xFF;

        // r, g and b are floats, so dividing by 255 maps each channel of a six-digit value into
        // 0..1 instead of truncating to 0 or 1.
        lColor = new Color(r / 255, g / 255, b / 255);

        return lColor;
    }

    /// <summary>
    /// Linear search that returns the first map entry whose ushort id equals the given id; ids
    /// outside 0..65535 can never match.
    /// </summary>
    public CMapMarkInfo GetMapMarkInfo(int id)
    {
        if (mMapMark == null || mMapMark.mCMapList == null)
        {
            return null;
        }
        for (int i = 0; i < mMapMark.mCMapList.markList.Count; ++i)
        {
            if (mMapMark.mCMapList.markList[i].id == id)
            {
                return mMapMark.mCMapList.markList[i];
            }
        }

        return null;
    }

    public void OpenAreaMap()
    {
    
        // The map id is read at call time, so the stored entry matches the map the client reports
        // now.
        int lgetMapId = Singleton<GameClient>.GetInstance().MapID;
        
        mCurrentMapMarkInfo = GetMapMarkInfo(lgetMapId);
             
        // With no entry for this map the window stays closed, and curMapInfo is now null.
        if (mCurrentMapMarkInfo == null)
        {
            return;
        }

        GameUIManager.instance.ShowWindow("activity_map_panel", true, null, null);
    }

    /// <summary>
    /// The first non-null entry with a matching world_type is returned; the result is null when
    /// none matches or before loading.
    /// </summary>
    public CWorldCfg GetWorldCfg(int type)
    {
        if (mMapMark != null && mMapMark.mCWorldMap != null && mMapMark.mCWorldMap.mWorldCfg != null)
        {
            for (int i = 0; i < mMapMark.mCWorldMap.mWorldCfg.Count; ++i)
            {
                if (mMapMark.mCWorldMap.mWorldCfg[i] == null)
                {
                    continue;
                }

                if (mMapMark.mCWorldMap.mWorldCfg[i].world_type == type)
                {
                    return  mMapMark.mCWorldMap.mWorldCfg[i];
                }  
            }
        }
        return null;
    }

    /// <summary>
    /// Returns 0 when the world map part is missing, otherwise the num attribute as read.
    /// </summary>
    public int GetWorldMapNum()
    {
        if (mMapMark != null && mMapMark.mCWorldMap != null)
        {
            return mMapMark.mCWorldMap.num;
            
        }
        return 0;
    }

    public int GetCountryMapNum()
    {
        if (mMapMark != null && mMapMark.mCCountryMap != null)
        {
            return mMapMark.mCCountryMap.num;

        }
        return 0;
    }


    /// <summary>
    /// Mirrors GetWorldCfg over the country list, matching on country_type.
    /// </summary>
    public CCountryCfg GetCountryCfg(int type)
    {
        if (mMapMark != null && mMapMark.mCCountryMap != null && mMapMark.mCCountryMap.mCountryCfg != null)
        {
            for (int i = 0; i < mMapMark.mCCountryMap.mCountryCfg.Count; ++i)
            {
                if (mMapMark.mCCountryMap.mCountryCfg[i] == null)
                {
                    continue;
                }

                if (mMapMark.mCCountryMap.mCountryCfg[i].country_type == type)
                {
                    return mMapMark.mCCountryMap.mCountryCfg[i];
                }
            }
        }
        return null;
    }
}
