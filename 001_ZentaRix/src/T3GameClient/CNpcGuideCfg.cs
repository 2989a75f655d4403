/*
 * Holds one npc_guide entry from XML attributes; a missing attribute keeps its default of zero or
 * an empty string.
 */
using System.Xml.Serialization;
namespace T3GameClient
{
	public class CNpcGuideCfg
	{
		[XmlAttribute("id")]
		public int m_Id;
		[XmlAttribute("content")]
		public string m_Content = string.Empty;
		[XmlAttribute("link_event")]
		public string m_LinkEvent = string.Empty;
	}
}
