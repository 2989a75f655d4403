/*
 * Collects npc_guide elements listed directly inside npc_guide_group, with no wrapper element
 * around them.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
namespace T3GameClient
{
	public class CNpcGuideGroupCfg
	{
		[XmlElement(ElementName = "npc_guide")]
		public List<CNpcGuideCfg> m_NpcGuideCfgList;
	}
}
