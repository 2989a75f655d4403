/*
 * Loads radar icon definitions from an XML config string and looks them up by icon type or name.
 * RadarInfoList and RadarIconInfo are the serialization shapes: repeated iconinfo elements whose
 * attributes give the name, atlas, sprite, colour and size. Init registers a read and a clear
 * callback with the config loader under eCRadarIcon. ReadRadarIconConfig replaces the list,
 * GetRadarIconInfoByType maps each type to a fixed name, and GetRadarIconInfoByName searches the
 * list for that name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Common;
using Assets.Scripts.Logic.Utility;
using T3GameClient;
using BellaZo;

[XmlTypeAttribute(TypeName = "radariconinfo")]
public class RadarInfoList
{
    /// <summary>
    /// On a list, XmlElement makes each item a repeated "iconinfo" element directly under the root,
    /// with no wrapping element.
    /// </summary>
    [XmlElement("iconinfo", Order = 1)]
    public List<RadarIconInfo> mInfoList = new List<RadarIconInfo>();
}

[XmlTypeAttribute(TypeName = "iconinfo")]
public class RadarIconInfo
{
    /// <summary>
    /// Attributes missing from the XML keep these defaults of 0 and an empty string.
    /// </summary>
    [XmlAttribute("Width")]
    public int mWidth = 0;

    [XmlAttribute("Height")]
    public int mHeight = 0;

    [XmlAttribute("Name")]
    public string mName = string.Empty;

    [XmlAttribute("Atlas")]
    public string mAtlas = string.Empty;

    [XmlAttribute("Sprite")]
    public string mSprite = string.Empty;

    [XmlAttribute("Color")]
    public string mColor = string.Empty;
}

public class RadarIconManager : Singleton<RadarIconManager>
{
    List<RadarIconInfo> mRadarIconInfos = new List<RadarIconInfo>();
    public void Init()
    {
        ConfigLoaderManager.GetInstance().AddLoadConfigFunction(EConfigID.eCRadarIcon, "radar_icon_config", ReadRadarIconConfig, ClearConfig);
    }

    private void ClearConfig()
    {
        if (mRadarIconInfos != null)
            mRadarIconInfos.Clear();
    }

    /// <summary>
    /// Clearing first means an empty config or a parse failure leaves an empty list rather than
    /// stale entries; lookups then return null.
    /// </summary>
    private void ReadRadarIconConfig(string radarIconConfig)
    {
        if (mRadarIconInfos != null)
            mRadarIconInfos.Clear();

        if (string.IsNullOrEmpty(radarIconConfig))
            return;

        try
        {
            RadarInfoList radarInfoes = GenericXmlSerializer.ReadFromXmlString<RadarInfoList>(radarIconConfig);
            if (radarInfoes != null)
            {
                // On success the list is replaced by the deserialized one instead of being filled.
                mRadarIconInfos = radarInfoes.mInfoList;
            }
        }
        catch (Exception ex)
        {
            DebugLog.LogWarning(ex.ToString());
        }
    }

    /// <summary>
    /// Types without a case here fall back to the neutral icon name.
    /// </summary>
    public RadarIconInfo GetRadarIconInfoByType(RadarIconType type)
    {
        string name = string.Empty;
        switch (type)
        {
            case RadarIconType.QuestCanCommit:
                name = "Quest_Icon_cancommit";
                break;
            case RadarIconType.QuestCanPick:
                name = "Quest_Icon_canpick";
                break;
            case RadarIconType.Questing:
                name = "Quest_Icon_ing";
                break;
            case RadarIconType.RadarIconEnemy:
                name = "Radar_Icon_Enemy";
                break;
            case RadarIconType.RadarIconNeutral:
                name = "Radar_Icon_Neutral";
                break;
            case RadarIconType.RadarIconTeleport:
                name = "Radar_Icon_Teleport";
                break;
            case RadarIconType.RadarIconToken:
                name = "Radar_Icon_Token";
                break;
            case RadarIconType.RadarIconUser:
                name = "Radar_Icon_User";
                break;
            case RadarIconType.RadarIconTeamMate:
                name = "Radar_Icon_TeamMate";
                break;
            case RadarIconType.RadarIconNpc:
                name = "Radar_Icon_NPC";
                break;
            case RadarIconType.RadarIconPlayer:
                name = "Radar_Icon_Player";
                break;
            default:
                name = "Radar_Icon_Neutral";
                break;
        }

        return GetRadarIconInfoByName(name);
    }

    /// <summary>
    /// Linear, case-sensitive search: the first entry with a matching name wins, later duplicates
    /// are ignored, and null is returned on an empty name or an empty list.
    /// </summary>
    public RadarIconInfo GetRadarIconInfoByName(string name)
    {
        if (string.IsNullOrEmpty(name) || mRadarIconInfos == null || mRadarIconInfos.Count < 1)
            return null;

        int count = mRadarIconInfos.Count;
        for (int i = 0; i < count; i++)
        {
            if (mRadarIconInfos[i] == null)
                continue;

            RadarIconInfo info = mRadarIconInfos[i];
            if (info != null && name.Equals(info.mName))
            {
                return info;
            }
        }

        return null;
    }
}
