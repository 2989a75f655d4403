using System.Collections.Generic;
using System.Xml;
using T3GameClient;

/// <summary>
/// The main menu's configuration and state: the menu entries per side of the screen (loaded from
/// the "menu" configuration), the layout distances and tween times the menu panel uses, how long
/// a menu stays open without input, and which interface (city or battle) is shown.
/// </summary>
public class MenuManager : Singleton<MenuManager>
{
    public EInterfaceType m_CurShowInterfaceType = EInterfaceType.eCity;
    public List<ChangeInterface> m_ChangeInterfaceList = new List<ChangeInterface>();
    public bool m_IsTempLogin = false;
    public bool m_QuestTrackingIsShow = true;
    public bool m_TempUnityStandShow = true;
    public bool m_BottomIsShow = false;

    public float m_TopTweenTime = 0.3f;
    public float m_BottomTweenTime = 0.3f;
    /// <summary>
    /// Seconds without input before the bottom (m_ShowTime) or top (m_TopShowTime) menu closes;
    /// the panel counts them in m_OpearatTime and m_TopOpearatTime.
    /// </summary>
    public float m_ShowTime = 5f;
    public float m_TopShowTime = 5f;
    public float m_OpearatTime = 0f;
    public float m_TopOpearatTime = 0f;

    public float m_MenuTopDis = 90f;
    public float m_MenuBottomDis = 90f;
    public float m_MenuFixDis = 90f;
    /// <summary>
    /// Where the experience bar is split into segments, as fractions of a level.
    /// </summary>
    public List<float> m_ExpBreakList = new List<float>();

    private Dictionary<EMenuDir, List<MenuData>> mMenuDataDic = new Dictionary<EMenuDir, List<MenuData>>();

    public void Init()
    {
        ConfigLoaderManager.GetInstance().AddLoadConfigFunction(Common.EConfigID.eCMenu, "menu",
            new ConfigLoaderManager.LoadDelegate(LoadMenuConfig), null);
    }

    /// <summary>
    /// The entries of one side of the screen, in configuration order, as a list of the caller's
    /// own (CUIMenuPanel keeps it and clears it on show); empty when it has none.
    /// </summary>
    public List<MenuData> GetMenuDataListByType(EMenuDir dir)
    {
        List<MenuData> list;
        if (mMenuDataDic.TryGetValue(dir, out list))
        {
            return new List<MenuData>(list);
        }
        return new List<MenuData>();
    }

    /// <summary>
    /// Reads the menu configuration: a "setting" element with the times and distances above, an
    /// "expbreak" element per experience bar split (value), and a "menu" element per entry (id,
    /// name, sprite, tab, line, dir as EMenuDir's number, topdefault and effect as 0 or 1).
    /// </summary>
    private void LoadMenuConfig(string xmlText)
    {
        mMenuDataDic.Clear();
        m_ExpBreakList.Clear();
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(xmlText);
        XmlElement setting = doc.SelectSingleNode("//setting") as XmlElement;
        if (setting != null)
        {
            m_TopTweenTime = ScriptsLoader.ParseXMLToFloat(setting.GetAttribute("top_tween_time"), m_TopTweenTime);
            m_BottomTweenTime = ScriptsLoader.ParseXMLToFloat(setting.GetAttribute("bottom_tween_time"), m_BottomTweenTime);
            m_ShowTime = ScriptsLoader.ParseXMLToFloat(setting.GetAttribute("show_time"), m_ShowTime);
            m_TopShowTime = ScriptsLoader.ParseXMLToFloat(setting.GetAttribute("top_show_time"), m_TopShowTime);
            m_MenuTopDis = ScriptsLoader.ParseXMLToFloat(setting.GetAttribute("top_dis"), m_MenuTopDis);
            m_MenuBottomDis = ScriptsLoader.ParseXMLToFloat(setting.GetAttribute("bottom_dis"), m_MenuBottomDis);
            m_MenuFixDis = ScriptsLoader.ParseXMLToFloat(setting.GetAttribute("fix_dis"), m_MenuFixDis);
        }
        XmlNodeList breaks = doc.SelectNodes("//expbreak");
        for (int i = 0; i < breaks.Count; i++)
        {
            XmlElement element = breaks[i] as XmlElement;
            if (element != null)
            {
                m_ExpBreakList.Add(ScriptsLoader.ParseXMLToFloat(element.GetAttribute("value"), 0f));
            }
        }
        XmlNodeList menus = doc.SelectNodes("//menu");
        for (int i = 0; i < menus.Count; i++)
        {
            XmlElement element = menus[i] as XmlElement;
            if (element == null)
            {
                continue;
            }
            MenuData data = new MenuData();
            data.m_MenuId = ScriptsLoader.ParseXMLToInt32(element.GetAttribute("id"));
            data.m_MenuName = element.GetAttribute("name");
            data.m_SpriteName = element.GetAttribute("sprite");
            data.m_TabIndex = ScriptsLoader.ParseXMLToInt32(element.GetAttribute("tab"));
            data.m_ShowLine = ScriptsLoader.ParseXMLToInt32(element.GetAttribute("line"));
            data.m_IsTopDefult = element.GetAttribute("topdefault") == "1";
            data.m_IsShowEffect = element.GetAttribute("effect") == "1";
            int dir = ScriptsLoader.ParseXMLToInt32(element.GetAttribute("dir"));
            List<MenuData> list;
            if (!mMenuDataDic.TryGetValue((EMenuDir)dir, out list))
            {
                list = new List<MenuData>();
                mMenuDataDic[(EMenuDir)dir] = list;
            }
            list.Add(data);
        }
    }
}
