using System.Security;
using System.Xml;

namespace Mono.Xml
{
    /// <summary>
    /// Reads an XML text into a tree of SecurityElements (the runtime's light XML tree): one element
    /// per XML element with its attributes and text, comments and declarations left out.
    /// </summary>
    public class SecurityParser
    {
        private SecurityElement root;

        public void LoadXml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            root = doc.DocumentElement == null ? null : ToSecurityElement(doc.DocumentElement);
        }

        public SecurityElement ToXml()
        {
            return root;
        }

        private static SecurityElement ToSecurityElement(XmlElement element)
        {
            SecurityElement ret = new SecurityElement(element.Name);
            foreach (XmlAttribute attr in element.Attributes)
            {
                ret.AddAttribute(attr.Name, SecurityElement.Escape(attr.Value));
            }
            foreach (XmlNode node in element.ChildNodes)
            {
                XmlElement child = node as XmlElement;
                if (child != null)
                {
                    ret.AddChild(ToSecurityElement(child));
                }
                else if (node.NodeType == XmlNodeType.Text || node.NodeType == XmlNodeType.CDATA)
                {
                    ret.Text = SecurityElement.Escape(node.Value);
                }
            }
            return ret;
        }
    }
}
