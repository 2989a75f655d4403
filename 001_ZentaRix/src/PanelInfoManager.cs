using System.Collections.Generic;
using System.Xml;
using T3GameClient;
using Common;

/// <summary>
/// The settings of every panel (PanelInfo), read from the panel config: one PANEL element per
/// panel, its attributes named as PanelInfo's properties. Looked up by panel name.
/// </summary>
public class PanelInfoManager : Singleton<PanelInfoManager>
{
    private Dictionary<string, PanelInfo> mPanelInfos = new Dictionary<string, PanelInfo>();

    public void Init()
    {
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCPanelConfig, "panel_config", LoadPanelConfig,
            ClearConfigData);
    }

    private void ClearConfigData()
    {
        mPanelInfos.Clear();
    }

    /// <summary>
    /// A PANEL without a Name is skipped; for a repeated name the first entry is kept.
    /// </summary>
    private void LoadPanelConfig(string xmlText)
    {
        mPanelInfos.Clear();
        XmlReader reader = XmlReader.Create(new System.IO.StringReader(xmlText));
        while (reader.Read())
        {
            if (reader.MoveToContent() != XmlNodeType.Element || reader.Name != "PANEL" || !reader.HasAttributes)
            {
                continue;
            }
            string name = reader.GetAttribute("Name");
            if (string.IsNullOrEmpty(name) || mPanelInfos.ContainsKey(name))
            {
                continue;
            }
            PanelInfo info = new PanelInfo();
            info.Name = name;
            info.Layer = ScriptsLoader.ParseXMLToInt32(reader.GetAttribute("Layer"), 0);
            info.IsMask = ScriptsLoader.ParseXMLToBoolean(reader.GetAttribute("IsMask"), false);
            info.Parent = reader.GetAttribute("Parent");
            info.BasePanel = ScriptsLoader.ParseXMLToBoolean(reader.GetAttribute("BasePanel"), false);
            info.CloseTime = ScriptsLoader.ParseXMLToFloat(reader.GetAttribute("CloseTime"), 0f);
            info.CanRollback = ScriptsLoader.ParseXMLToBoolean(reader.GetAttribute("CanRollback"), false);
            info.BlurEffect = ScriptsLoader.ParseXMLToBoolean(reader.GetAttribute("BlurEffect"), false);
            info.IsEsc = ScriptsLoader.ParseXMLToInt32(reader.GetAttribute("IsEsc"), 0);
            info.StoryGuideKey = reader.GetAttribute("StoryGuideKey");
            info.GuideType = ScriptsLoader.ParseXMLToInt32(reader.GetAttribute("GuideType"), 0);
            info.UseLoading = ScriptsLoader.ParseXMLToBoolean(reader.GetAttribute("UseLoading"), false);
            mPanelInfos.Add(name, info);
        }
        reader.Close();
    }

    public PanelInfo GetPanelInfo(string name)
    {
        PanelInfo info;
        if (string.IsNullOrEmpty(name) || !mPanelInfos.TryGetValue(name, out info))
        {
            return null;
        }
        return info;
    }

    /// <summary>
    /// The layer of a panel the config does not name is 0.
    /// </summary>
    public int GetPanelLayer(string name)
    {
        PanelInfo info = GetPanelInfo(name);
        return info == null ? 0 : info.Layer;
    }

    /// <summary>
    /// The guide type of a panel the config does not name is 0.
    /// </summary>
    public int GetPanelGuideType(string name)
    {
        PanelInfo info = GetPanelInfo(name);
        return info == null ? 0 : info.GuideType;
    }
}
