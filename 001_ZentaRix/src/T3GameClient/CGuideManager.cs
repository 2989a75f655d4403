/*
 * XML-serialisable configuration for guides. CGuide holds one guide step's attributes,
 * CGuideGroupCfg holds the <guide> elements of a group, and CNewFuncGuideCfg describes a
 * new-function guide with its link events.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

namespace T3GameClient
{
    public class CGuide
    {
		[XmlAttribute("id")]
        public string m_Id = string.Empty;						// 唯一ID值，用于引导设定

		[XmlAttribute("guide_type")]
        public string m_GuideType = string.Empty;				// 引导类型

		[XmlAttribute("guide_key")]
        public string m_GuideKey = string.Empty;				// 引导主键值，存储引导完成数据

        [XmlAttribute("actionObj")]
        public string m_ActionObj = string.Empty;				// 需要执行操作的操作对象，形如：path/path1/name，满足该对象执行该操作则继续下一引导   【需要左右点击的对象】

        [XmlAttribute("targetObj")]
        public string m_TargetObj = string.Empty;				// 【需要强指引的对象】

        [XmlAttribute("dragObj")]
        public string m_DragObj = string.Empty;                 // 【需要拖动的目标对象】

        [XmlAttribute("content")]
        public string m_Content = string.Empty;					// 对应该操作需要展示的内容

        /// <summary>
        /// Matched by name against the children under "box" in CFocusPanel.
        /// </summary>
        [XmlAttribute("effect")]
        public string m_Effect = string.Empty;					// 静态引导需要的特效名称

        // 流光
        [XmlAttribute("round_effect")]
        public bool m_ShowRoundEffect = true;                   // 是否显示流光

        // 提示的类型，左边的提示，还是右边的提示
        [XmlAttribute("tip_type")]
        public byte m_TipShowType = (byte)CGuideManager.TipShowType.Normal;

        // 某些流程是可以跳过的
        [XmlAttribute("force")]
        public bool m_Force = true;							// 是否为强制引导

        // 链接类型
        [XmlAttribute("link_event")]
        public string m_LinkEvent = string.Empty;

        //强指引遮罩的类型
        [XmlAttribute("show_type")]
        public byte m_ShowType = 0;
	};

	// ============= 引导步骤组 =============
	public class CGuideGroupCfg
	{
        /// <summary>
        /// Each repeated &lt;guide&gt; child element becomes one CGuide in this list.
        /// </summary>
        [XmlElement(ElementName = "guide")]
		public List<CGuide> m_GuideCfgList;				// 存储当前类型引导数据
	};

    // ======================= 新功能引导 =================================
    #region 新功能引导

    public class CNewFuncGuideCfg
    {
        [XmlAttribute("id")]
        public int m_Id = 0;
        /// <summary>
        /// Each repeated &lt;link_event&gt; child element becomes one CLinkEvent.
        /// </summary>
        [XmlElement(ElementName = "link_event")]
        public List<CLinkEvent> m_LinkEventList;
        [XmlAttribute("actionObj")]
        public string m_ActionObj = string.Empty;
        [XmlAttribute("content")]
        public string m_Content = string.Empty;
    }

    #endregion
}
