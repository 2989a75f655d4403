/*
 * Reads the avater_npc XML into a list of UI entries, each with per-tab avatar items, and finds
 * items by UI name, tab index and item index. SetAvaterUI stores the matched item in m_AvaterItem,
 * asks AvatarManager to build the NPC avatar on a sprite and registers OnAvaterLoadFinish. That
 * callback later reads the same field to set the avatar camera's height. The config loader calls
 * LoadAvaterNpcCfg to fill the list and ClearConfigData to empty it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

using T3GameClient;
using Common;


///////////////////////////////////////////////////////////////////////////////////////////////////
/// NPC avater
///////////////////////////////////////////////////////////////////////////////////////////////////

public class NpcAvaterManager : Singleton<NpcAvaterManager> 
{
    /// <summary>
    /// Item chosen by the latest SetAvaterUI call and read by OnAvaterLoadFinish; a later call
    /// replaces it, and a failed lookup sets it to null.
    /// </summary>
    private NpcAvaterItem m_AvaterItem;
    private List<NpcAvaterShowUI> m_NpcAvaterShowList = new List<NpcAvaterShowUI>();

    public void Init()
    {
        // ClearConfigData is the clear step for this config, since LoadAvaterNpcCfg only appends
        // to m_NpcAvaterShowList.
        Singleton<ConfigLoaderManager>.instance.AddLoadConfigFunction(EConfigID.eNpcAvaterConfig, "avater_npc", LoadAvaterNpcCfg, ClearConfigData);
    }

    public void LoadAvaterNpcCfg(string xmlText)
    {
        XmlDocument xmlDoc = new XmlDocument();
        try
        {
            xmlDoc.LoadXml(xmlText);
        }
        catch(System.Exception e)
        {
            // Malformed XML is dropped without a log and leaves the list as it was.
            return;
        }

        XmlNodeList nodeList = xmlDoc.SelectNodes("avaterNpc/showUi");
        if(nodeList == null)
        {
            return;
        }

        for(int i = 0; i < nodeList.Count; i ++)
        {
            XmlElement xmlElement = nodeList[i] as XmlElement;
            if(xmlElement == null)
            {
                continue;
            }

            NpcAvaterShowUI npcAvaterShowUI = new NpcAvaterShowUI();
            npcAvaterShowUI.m_ShowUIName = xmlElement.GetAttribute("uiName");

            XmlNodeList tabChildNodeList = xmlElement.SelectNodes("showTab");
            if (tabChildNodeList == null)
            {
                // A showUi element skipped here is never added to the list.
                continue;
            }

            for (int j = 0; j < tabChildNodeList.Count; j ++)
            {
                NpcAvaterItem npcAvaterAvaterItem = new NpcAvaterItem();

                XmlElement tabElement = tabChildNodeList[j] as XmlElement;
                if (tabElement == null)
                {
                    continue;
                }

                // GetAttribute gives an empty string for a missing attribute, and TryParse then
                // writes 0. So an element without itemIndex gets 0, not -1, and a missing cameraY
                // becomes 0 the same way.
                int.TryParse(tabElement.GetAttribute("tabIndex"), out npcAvaterAvaterItem.m_TabIndex);
                int.TryParse(tabElement.GetAttribute("itemIndex"), out npcAvaterAvaterItem.m_ItemIndex);
                float.TryParse(tabElement.GetAttribute("cameraY"), out npcAvaterAvaterItem.m_CameraPosY);
                npcAvaterAvaterItem.m_ClothSheetName = tabElement.GetAttribute("clothSheetName");
                npcAvaterAvaterItem.m_AvaterName = tabElement.GetAttribute("avaterName");

                npcAvaterShowUI.m_AvaterItemList.Add(npcAvaterAvaterItem);
            }

            m_NpcAvaterShowList.Add(npcAvaterShowUI);
        }
    }

    private void ClearConfigData()
    {
        if (m_NpcAvaterShowList != null)
        {
            m_NpcAvaterShowList.Clear();
        }
    }

    /// <summary>
    /// Searches UI entries in config order and returns the first item whose UI name, tab index and
    /// item index all match exactly; null entries are skipped, and null means no match. With the
    /// default itemIndex of -1, only items that state itemIndex="-1" are found.
    /// </summary>
    public NpcAvaterItem GetAvaterInfo(string uiName, int tabIndex, int itemIndex = -1)
    {
        if(m_NpcAvaterShowList == null)
        {
            return null;
        }

        for(int i = 0; i < m_NpcAvaterShowList.Count; i ++)
        {
            if(m_NpcAvaterShowList[i] == null)
            {
                continue;
            }

            if(uiName != m_NpcAvaterShowList[i].m_ShowUIName || m_NpcAvaterShowList[i].m_AvaterItemList == null)
            {
                continue;
            }

            for(int j = 0; j < m_NpcAvaterShowList[i].m_AvaterItemList.Count; j ++)
            {
                if (m_NpcAvaterShowList[i].m_AvaterItemList[j] == null)
                {
                    continue;
                }

                if(m_NpcAvaterShowList[i].m_AvaterItemList[j].m_TabIndex != tabIndex || m_NpcAvaterShowList[i].m_AvaterItemList[j].m_ItemIndex != itemIndex)
                {
                    continue;
                }

                return m_NpcAvaterShowList[i].m_AvaterItemList[j];
            }
        }

        return null;
    }

    public void SetAvaterUI(UISlicedSprite avaterSp, string uiName, int tabIndex = 0, int itemIndex = -1)
    {
        if(avaterSp == null)
        {
            return;
        }

        // The result is stored before the null check, so a failed lookup also clears the item kept
        // from the previous call.
        m_AvaterItem =  GetAvaterInfo(uiName, tabIndex, itemIndex);
        if(m_AvaterItem == null)
        {
            return;
        }

        Singleton<AvatarManager>.instance.CreateNpcAvatarbyName(avaterSp, m_AvaterItem.m_AvaterName, CameraRender.ERenderTargetType.EFullRenderTarget);
        // The callback is registered after the create call and reads m_AvaterItem, so that field
        // must stay set until loading finishes.
        Singleton<AvatarManager>.instance.SetNpcAvatarLoadComplete(OnAvaterLoadFinish);
    }

    public void OnAvaterLoadFinish()
    {
        if(m_AvaterItem == null)
        {
            return;
        }

        // Only the camera's local Y changes; x and z are kept. Example: a camera at (1, 2, -5)
        // with m_CameraPosY 0.8 moves to (1, 0.8, -5).
        Avatar avater = Singleton<AvatarManager>.instance.userAvater;
        if (avater != null && avater.AvatarCamera != null)
        {
            Vector3 temp = avater.AvatarCamera.gameObject.transform.localPosition;
            avater.AvatarCamera.gameObject.transform.localPosition = new Vector3(temp.x, m_AvaterItem.m_CameraPosY, temp.z);
        }
    }
}

/// <summary>
/// One showUi element: the UI name used as the lookup key and its showTab items in file order.
/// </summary>
public class NpcAvaterShowUI
{
    public string m_ShowUIName;
    public List<NpcAvaterItem> m_AvaterItemList = new List<NpcAvaterItem>();
}

public class NpcAvaterItem
{
    public int m_TabIndex;
    public int m_ItemIndex;
    public string m_AvaterName;
    public float m_CameraPosY;
    public string m_ClothSheetName;
}
