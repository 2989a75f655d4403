/*
 * Classes that XmlSerializer maps onto a help configuration. A help_config root holds help_group
 * elements; each group has type, title, atlas and sprite attributes plus help entries with id,
 * type, title, desc, level, star and link_event attributes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace T3GameClient {
    public class CHelpInfo
    {
        [XmlAttribute("id")]
        public int m_ID = 0;

        [XmlAttribute("type")]
        public int m_Type = 0;

        [XmlAttribute("title")]
        public string m_Title = string.Empty;

        [XmlAttribute("desc")]
        public string m_Desc = string.Empty;

        [XmlAttribute("level")]
        public int m_Level = 0;
        [XmlAttribute("star")]
        public int m_Star = 0;

        [XmlAttribute("link_event")]
        public string m_LinkEvent = string.Empty;
    }

    public class CHelpGroupCfg
    {
        [XmlAttribute("type")]
        public int m_Type = 0;

        /// <summary>
        /// Repeated help elements sit directly inside help_group, with no wrapping list element.
        /// </summary>
        [XmlElement(ElementName = "help")]
        public List<CHelpInfo> m_HelpInfoList = null;

        [XmlAttribute("title")]
        public string m_Title = string.Empty;
        [XmlAttribute("atlas")]
        public string m_AtlasName = string.Empty;
        [XmlAttribute("sprite")]
        public string m_SpriteName = string.Empty;
    }

    /// <summary>
    /// Attributes absent from the XML leave fields at their initial values shown here.
    /// </summary>
    [XmlRoot("help_config")]
    public class CHelpCfg
    {
        [XmlElement(ElementName = "help_group")]
        public List<CHelpGroupCfg> m_HelpGroupCfgList = null;
    }
}
