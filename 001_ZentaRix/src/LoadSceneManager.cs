/*
 * Holds the loading screen's data. Two config parsers registered in Init fill a list of tips
 * banded by level, a per-map list of background texture names and a dynamic-background flag.
 * GetTips picks a random tip whose level band contains the player's level, and GetLoadingBgTexPath
 * picks a random background for a map, falling back to map 0. Loading the background config also
 * writes the cartoon map's names to player prefs through SetCartoonLoadings.
 * GetLoadingBgResourcePath looks a loading name up in a separate string map fetched from
 * ResourceConfigManager on first use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using T3GameClient;
using UnityEngine;

public class LoadSceneManager : Singleton<LoadSceneManager>
{
    /// <summary>
    /// 是否是动态loading背景
    /// </summary>
    private bool m_IsDynamic = false;

    /// <summary>
    /// item
    /// </summary>
    public List<LoadTips> LoadingTipsList = new List<LoadTips>();

    /// <summary>
    /// Background texture names per map id; key 0 serves as the fallback for ids with no entry.
    /// </summary>
    public Dictionary<uint, LoadingBgInfo> m_LoadingBgInfos = new Dictionary<uint, LoadingBgInfo>();

    /// <summary>
    /// loading背景 map2texturename
    /// </summary>
    private Dictionary<string, string> LoadingBgMap = new Dictionary<string, string>();

    #region Init
    public void Init()
    {
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(Common.EConfigID.eCLoadingTips, "loading_tips", LoadLoadingTipsConfig, null);
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(Common.EConfigID.eLoadingBgConfig, "loading_bg_conf", LoadLoadingBgConfig, null);
    }

    // 加载loadingTips.xml
    private void LoadLoadingTipsConfig(string config)
    {
        if (LoadingTipsList == null)
        {
            LoadingTipsList = new List<LoadTips>();
        }

        if (string.IsNullOrEmpty(config))
        {
            Common.DebugLog.LogError("config is null or  \"\"! ");
            return;
        }

        // Reloading replaces earlier tips, while an empty or null config returns before the clear
        // and leaves the previous list untouched.
        LoadingTipsList.Clear();

        TextReader textReader = new StringReader(config);

        using (XmlReader xmlReader = XmlReader.Create(textReader))
        {
            if (xmlReader == null)
            {
                Debug.LogError("xmlReader null");
                return;
            }

            LoadTips loadTips = null;

            while (xmlReader.Read())
            {
                if (xmlReader.MoveToContent() == XmlNodeType.Element)
                {
                    // Each level element becomes one LoadTips whose start and end attributes bound
                    // the player levels it applies to; a level without attributes is added with an
                    // empty tip list and a 0..0 range.
                    if (xmlReader.Name == "level")
                    {
                        loadTips = new LoadTips();
                        if (xmlReader.HasAttributes)
                        {
                            loadTips.m_Start = ScriptsLoader.ParseXMLToInt32(xmlReader.GetAttribute("start"), 0);
                            loadTips.m_End = ScriptsLoader.ParseXMLToInt32(xmlReader.GetAttribute("end"), 0);

                            // ReadSubtree confines LoadFontFrame to the tip elements inside this
                            // level.
                            XmlReader itemReader = xmlReader.ReadSubtree();
                            if (itemReader == null)
                            {
                                return;
                            }

                            loadTips.LoadFontFrame(itemReader);
                        }
                        LoadingTipsList.Add(loadTips);
                    }
                }
            }
            xmlReader.Close();
        }
    }

    private void LoadLoadingBgConfig(string config)
    {
        XmlDocument doc = new XmlDocument();
        // With no resolver, loading the document does not fetch external DTDs or entities.
        doc.XmlResolver = null;
        doc.LoadXml(config);
        uint unMapID = 0;
        string texName = string.Empty;

        XmlElement mapNode = null;
        XmlElement bgNode = null;

        XmlNodeList mapList = doc.SelectNodes("Loading/map");
        if (mapList == null)
        {
            return;
        }

        XmlNode loadingNode = doc.SelectSingleNode("Loading");
        if(loadingNode != null)
        {
            XmlElement loadingElement = loadingNode as XmlElement;
            if(loadingElement != null)
            {
                m_IsDynamic = false;
                int isDynamicBg = 0;
                // Only isDynamicBg="1" turns the dynamic background on; a missing or unparsable
                // value leaves it false.
                int.TryParse(loadingElement.GetAttribute("isDynamicBg"), out isDynamicBg);
                if (isDynamicBg == 1)
                    m_IsDynamic = true;
            }
        }

        if (m_LoadingBgInfos == null)
        {
            m_LoadingBgInfos = new Dictionary<uint, LoadingBgInfo>();
        }

        // Cleared on every load, so the dictionary reflects only the latest config.
        m_LoadingBgInfos.Clear();

        for (int i = 0; i < mapList.Count; i++)
        {
            mapNode = mapList[i] as XmlElement;
            if (mapNode == null)
            {
                continue;
            }

            // A missing or invalid id parses to 0, so such a map lands under the fallback key.
            uint.TryParse(mapNode.GetAttribute("id"), out unMapID);

            XmlNodeList texList = mapNode.SelectNodes("texture");
            if (texList == null)
            {
                continue;
            }

            LoadingBgInfo bgInfo = new LoadingBgInfo();

            for (int j = 0; j < texList.Count; j++)
            {
                bgNode = texList[j] as XmlElement;
                if (bgNode == null)
                {
                    continue;
                }

                texName = bgNode.GetAttribute("name");
                // Texture entries without a name are skipped, so a map whose textures all lack
                // names gets no names added.
                if (string.IsNullOrEmpty(texName))
                {
                    continue;
                }
                if (bgInfo.m_BgTexNameList == null)
                {
                    bgInfo.m_BgTexNameList = new List<string>();
                }
                bgInfo.m_BgTexNameList.Add(texName);
            }

            // When ids repeat, the first map in the file wins.
            if (!m_LoadingBgInfos.ContainsKey(unMapID))
            {
                m_LoadingBgInfos.Add(unMapID, bgInfo);
            }
        }

        // Refreshes the stored cartoon loading list now that the map data has changed.
        SetCartoonLoadings();
    }

    /// <summary>
    /// 获取loading背景图信息
    /// </summary>
    public string GetLoadingBgTexPath(uint unMapID)
    {
        LoadingBgInfo loadingBgInfo;
        string texName = string.Empty;

        // Unknown ids fall back to key 0: id 42 with no entry looks up map 0, and if map 0 is
        // absent too, the result is an empty string.
        if (unMapID != 0   && (!m_LoadingBgInfos.ContainsKey(unMapID)))
        {
            unMapID = 0;
        }

        if (m_LoadingBgInfos.TryGetValue(unMapID, out loadingBgInfo))
        {
            if (loadingBgInfo.m_BgTexNameList == null || loadingBgInfo.m_BgTexNameList.Count == 0)
            {
                return texName;
            }

            //随机获取一张图片
            int index = UnityEngine.Random.Range(0, loadingBgInfo.m_BgTexNameList.Count);
            texName = loadingBgInfo.m_BgTexNameList[index];
        }
        return texName;
    }

    public bool SetCartoonLoadings()
    {
        if (m_LoadingBgInfos == null)
        {
            Singleton<SysSetPlayerPrefsManager>.GetInstance().SetCartoonLoading(string.Empty);
            return false;
        }
        string texName = string.Empty;
        uint unMapID = 0;

        // Uses the cartoon map id from settings when it has backgrounds, otherwise map 0.
        if (m_LoadingBgInfos.ContainsKey((uint)xyjClient.Setting.CartoonMapId))
        {
            unMapID = (uint)xyjClient.Setting.CartoonMapId;
        }

        if (!m_LoadingBgInfos.ContainsKey(unMapID) || m_LoadingBgInfos[unMapID].m_BgTexNameList == null)
        {
            Singleton<SysSetPlayerPrefsManager>.GetInstance().SetCartoonLoading(string.Empty);
            return false;
        }

        // Joins the names with commas, so ["a", "b"] is stored as "a,b" once the trailing comma is
        // removed.
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < m_LoadingBgInfos[unMapID].m_BgTexNameList.Count; i++)
        {
            sb.Append(m_LoadingBgInfos[unMapID].m_BgTexNameList[i] + ",");
        }

        //去掉最后一个逗号
        sb.Remove(sb.Length - 1, 1);

        Singleton<SysSetPlayerPrefsManager>.GetInstance().SetCartoonLoading(sb.ToString());
        return true;
    }

    public string GetLoadingBgResourcePath(string loadingName)
    {
        if (string.IsNullOrEmpty(loadingName))
        {
            return string.Empty;
        }

        string texName = string.Empty;

        // The lookup map is fetched lazily and fetched again on each call while it stays empty.
        if (LoadingBgMap == null || LoadingBgMap.Count == 0)
        {
            LoadingBgMap = ResourceConfigManager.instance.GetConfig(PkgSetting.PkgLoadingDataName);
        }

        if (LoadingBgMap != null)
        {
            // A name absent from the map returns null, because TryGetValue resets texName to its
            // default.
            LoadingBgMap.TryGetValue(loadingName, out texName);
        }

        return texName;
    }

    /// <summary>
    /// 随机获取一个加载提示内容
    /// </summary>
    /// <returns></returns>
    public string GetTips()
    {
        string content = string.Empty;
        if (LoadingTipsList == null)
        {
            return null;
        }

        int userLevel = 0;

        UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();

        if (userEntity == null)
        {
            // Without a user entity, tips are chosen as for a level-1 player.
            userLevel = 1;
        }
        else
        {
            userLevel = userEntity.GetLevelValue();
        }

        List<string> tempTipsList = new List<string>();

        for (int i = 0; i < LoadingTipsList.Count; i++)
        {
            if (LoadingTipsList[i] == null || LoadingTipsList[i].LoadingTipsList == null)
            {
                continue;
            }

            // Bands include both ends, so a level-10 player matches both start=1 end=10 and
            // start=10 end=20, and tips from all matching bands are pooled.
            if (LoadingTipsList[i].m_Start <= userLevel && userLevel <= LoadingTipsList[i].m_End)
            {
                for (int j = 0; j < LoadingTipsList[i].LoadingTipsList.Count; j++)
                {
                    if (string.IsNullOrEmpty(LoadingTipsList[i].LoadingTipsList[j]))
                    {
                        continue;
                    }

                    tempTipsList.Add(LoadingTipsList[i].LoadingTipsList[j]);
                }
            }
        }

        int tempTipsLen = tempTipsList.Count;

        // Returns an empty string when no tip matches, but null when the list itself is null.
        if (tempTipsLen < 1)
        {
            return content;
        }

        int ipos = UnityEngine.Random.Range(0, tempTipsLen);
        content = tempTipsList[ipos];
        // Square brackets become angle brackets, so "[b]hint[/b]" is returned as "<b>hint</b>".
        content = content.Replace("[", "<");
        content = content.Replace("]", ">");
        return content;
    }
    #endregion

    #region getter && setter

    public bool IsDynamicLoading
    {
        get { return m_IsDynamic; }
    }

    #endregion
}
