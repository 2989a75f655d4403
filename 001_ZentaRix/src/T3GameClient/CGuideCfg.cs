/*
 * Maps the guide_config XML root for XmlSerializer: each of its four child elements fills one
 * group object, and each group holds the repeated entries of one kind.
 */
using System.Xml.Serialization;
namespace T3GameClient
{
	[XmlRoot("guide_config")]
	public class CGuideCfg
	{
		[XmlElement(ElementName = "guide_group")]
		public CGuideGroupCfg m_GuideGroupCfg;
		[XmlElement(ElementName = "new_func_guide_group")]
		public CNewFuncGuideGroupCfg m_FuncGuideGroupCfg;
		[XmlElement(ElementName = "npc_guide_group")]
		public CNpcGuideGroupCfg m_NpcGuideGroupCfg;
		[XmlElement(ElementName = "guide_event_group")]
		public CGuideEventGroupCfg m_GuideEventGroupCfg;
	}
}
