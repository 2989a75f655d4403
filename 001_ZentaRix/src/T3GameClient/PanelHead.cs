/*
 * Loads the panel head configuration from XML text: panel elements hold Tab elements, and each Tab
 * lists consume types. PanelHeadManager.Init registers LoadPanelHeadConfig with
 * ConfigLoaderManager, so the list stays empty until that loader delivers the text. Parsing goes
 * down by subtree: the manager hands each panel's subtree to PanelHead.LoadInfo, which hands each
 * Tab's subtree to PanelHeadTab.LoadInfo. GetPanelHeadByName then finds a loaded panel by its
 * exact name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;
using T3GameClient;


namespace T3GameClient
{
    public class PanelHead
    {
        public string m_PanelName;

        /// <summary>
        /// The panel's tabs in document order.
        /// </summary>
        public List<PanelHeadTab> m_HeadTabList = new List<PanelHeadTab>();

        public PanelHead()
        {
        }

        public void LoadInfo(XmlReader xmlReader)
        {
            if (null == xmlReader)
            {
                return;
            }
            // Clears first, so loading again replaces the earlier tabs instead of adding to them.
            m_HeadTabList.Clear();
            PanelHeadTab panelHeadTab = null;
            while (xmlReader.Read())
            {
                if (xmlReader.MoveToContent() == XmlNodeType.Element
                    && xmlReader.Name.Equals("Tab"))
                {
                    panelHeadTab = new PanelHeadTab();
                    // Only Tab elements that have attributes are kept; a Tab with none is skipped.
                    if (xmlReader.HasAttributes)
                    {
                        panelHeadTab.m_Type = ScriptsLoader.ParseXMLToInt32(xmlReader.GetAttribute("type"), 0);
                        // ReadSubtree limits the child reader to this Tab, so its consume elements
                        // are not read into another tab.
                        XmlReader subReader = xmlReader.ReadSubtree();
                        if (null == subReader)
                        {
                            return;
                        }
                        panelHeadTab.LoadInfo(subReader);
                        m_HeadTabList.Add(panelHeadTab);
                    }
                }
            }
        }
    }


    public class PanelHeadTab
    {
        public int m_Type;

        /// <summary>
        /// Consume types in document order; duplicates are kept.
        /// </summary>
        public List<int> m_HeadList = new List<int>();

        public PanelHeadTab()
        {
        }

        public void LoadInfo(XmlReader xmlReader)
        {
            if (null == xmlReader)
            {
                return;
            }
            m_HeadList.Clear();
            while (xmlReader.Read())
            {
                if (xmlReader.MoveToContent() == XmlNodeType.Element
                    && xmlReader.Name.Equals("consume"))
                {
                    if (xmlReader.HasAttributes)
                    {
                        // Only consume elements with attributes add an entry, using their type
                        // attribute.
                        m_HeadList.Add(ScriptsLoader.ParseXMLToInt32(xmlReader.GetAttribute("type"), 0));
                    }
                    
                }
            }
        }
    }

    public class PanelHeadManager : Singleton<PanelHeadManager>
    {
        public List<PanelHead> m_PanelHeadList = new List<PanelHead>();

        public PanelHeadManager()
        {
        }

        public bool Init()
        {
            // Only registers the loader; parsing happens when ConfigLoaderManager calls back with
            // the file text.
            Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(Common.EConfigID.ePanelHead, "panel_head", LoadPanelHeadConfig, null);
            return true;
        }

        public bool Clear()
        {
            m_PanelHeadList.Clear();
            return false;
        }

        private void LoadPanelHeadConfig(string panelhead)
        {
            if (null == m_PanelHeadList)
            {
                Common.DebugLog.LogError("m_PanelHeadList is null!");
                return;
            }
            if (string.IsNullOrEmpty(panelhead))
            {
                Common.DebugLog.LogError("panelhead is null or  \"\"! ");
                return;
            }
            // Cleared before parsing, so a reload replaces every panel. The empty-text check above
            // returns before this, leaving the old list in place.
            m_PanelHeadList.Clear();
            
                XmlReader xmlReader = XmlReader.Create(new StringReader(panelhead));
                if (null == xmlReader)
                {
                    Debug.LogError("xmlReader null");
                    return;
                }
                PanelHead panelHead = null;
                while (xmlReader.Read())
                {
                    if (xmlReader.MoveToContent() == XmlNodeType.Element
                        && xmlReader.Name == "panel")
                    {
                        panelHead = new PanelHead();
                        // panel elements without attributes are dropped; only those with
                        // attributes are parsed and added.
                        if (xmlReader.HasAttributes)
                        {
                            panelHead.m_PanelName = xmlReader.GetAttribute("name");
                            XmlReader subxmlReader = xmlReader.ReadSubtree();
                            if (null == subxmlReader)
                            {
                                return;
                            }
                            panelHead.LoadInfo(subxmlReader);
                            m_PanelHeadList.Add(panelHead);
                        }
                            
                    }
                }
                xmlReader.Close();
        }

        /// <summary>
        /// Linear search in load order where the first exact, case-sensitive match wins. Returns
        /// null for an empty list or an empty name.
        /// </summary>
        public PanelHead GetPanelHeadByName(string name)
        {
            if (null == m_PanelHeadList || m_PanelHeadList.Count == 0)
            {
                return null;
            }
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            for (int i = 0; i < m_PanelHeadList.Count; i++)
            {
                if (null == m_PanelHeadList[i])
                {
                    continue;
                }
                if (m_PanelHeadList[i].m_PanelName.Equals(name))
                {
                    return m_PanelHeadList[i];
                }
            }
            return null;
        }
    }
}
