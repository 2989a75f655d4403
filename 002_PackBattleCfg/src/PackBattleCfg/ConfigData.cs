/*
 * Base for the config records: subclasses override whichever XML reader, vertical or horizontal,
 * they use and WriteFile; the base versions do nothing.
 */
using System.IO;
using System.Xml;

namespace PackBattleCfg
{
    public class ConfigData
    {
        /// <summary>
        /// 配置文件 表中特殊标识的ID 一般是ID
        /// </summary>
        public int m_nID;

        public virtual void InitWithVerticalXmlNode(XmlNode xmlNode)
        {
        }

        public virtual void InitWithHorizontalXmlNode(XmlNode xmlNode)
        {
            
        }

        public virtual void WriteFile(FileStream fs, ref int length)
        {}
    }
}
