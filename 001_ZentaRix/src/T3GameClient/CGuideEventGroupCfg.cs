/*
 * Collects guide_event elements that sit directly inside the group element, with no wrapper
 * element around the list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
namespace T3GameClient
{
	public class CGuideEventGroupCfg
	{
		[XmlElement(ElementName = "guide_event")]
		public List<CGuideEventCfg> m_GuideEventCfgList;
	}
}
