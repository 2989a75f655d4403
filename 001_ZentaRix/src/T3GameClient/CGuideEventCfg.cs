/*
 * Holds one guide_event entry read from XML attributes; a missing attribute leaves m_ID at zero
 * and the strings empty, not null.
 */
using System.Xml.Serialization;
namespace T3GameClient
{
	public class CGuideEventCfg
	{
		[XmlAttribute("id")]
		public int m_ID;
		[XmlAttribute("type")]
		public string m_Type = string.Empty;
		[XmlAttribute("key")]
		public string m_Key = string.Empty;
		[XmlAttribute("link_event")]
		public string m_LinkEvent = string.Empty;
	}
}
