/*
 * Holds one link event, read from the XML "info" attribute.
 */
using System.Xml.Serialization;

namespace T3GameClient
{
    // 链接事件类型
    public class CLinkEvent
    {
        [XmlAttribute("info")]
        public string m_Info = string.Empty;
    }
}
