/*
 * Collects new_func_guide elements repeated directly inside new_func_guide_group, with no wrapper
 * element around them.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
namespace T3GameClient
{
	public class CNewFuncGuideGroupCfg
	{
		[XmlElement(ElementName = "new_func_guide")]
		public List<CNewFuncGuideCfg> m_NewFuncGuideCfgList;
	}
}
