/*
 * Holds a skill's display settings: name, atlas and icon names, short and long descriptions, class
 * and hurt type. They are read from the attributes of a single XML element and written as one
 * binary record in field order.
 */
using System.IO;
using System.Xml;


namespace PackBattleCfg
{
    public class SkillUIInfoData : ConfigData
    {
        public string m_sSkillName;        // 技能名
        public string m_sAtlas;            // 图集
        public string m_sIcon;             // 技能icon
        public string m_sSkillTypeDes;     // 技能行为的简短描述
        public string m_sDescription;
        public int m_SkillClass;           // 技能的类型

        public string m_sHurtType;         // 技能伤害类型，影响特效的大小等标记
        public string m_sDescriptionEx;

        public override void InitWithHorizontalXmlNode(System.Xml.XmlNode xmlNode)
        {
            XmlElement element = xmlNode as XmlElement;
            // A null or non-element node leaves the fields unchanged. For an element, a missing
            // attribute gives an empty string, never null.
            if (element == null)
            {
                return;
            }
            string tempValue = element.GetAttribute("ID");
            m_nID = BattleCfgAssist.GetIntByString(tempValue, 0);
            m_sSkillName = element.GetAttribute("SkillName");
            m_sAtlas = element.GetAttribute("Atlas");
            m_sIcon = element.GetAttribute("Icon");
            m_sSkillTypeDes = element.GetAttribute("SkillTypeDes");
            m_sDescription = element.GetAttribute("Description");
            tempValue = element.GetAttribute("SkillClass");
            this.m_SkillClass = BattleCfgAssist.GetIntByString(tempValue, 0);
            m_sHurtType = element.GetAttribute("hurt_type");
            m_sDescriptionEx = element.GetAttribute("description_ex");
        }

        /// <summary>
        /// Layout: a 4-byte ID, five length-prefixed strings, a 4-byte class and two more strings.
        /// With every string empty that is 4 + 5×4 + 4 + 2×4 = 36 bytes.
        /// </summary>
        public override void WriteFile(FileStream fs, ref int length)
        {
            if (fs == null)
            {
                return;
            }

            BattleCfgAssist.WriteInt(fs, this.m_nID, ref length);
            BattleCfgAssist.WriteString(fs, this.m_sSkillName, ref length);
            BattleCfgAssist.WriteString(fs, this.m_sAtlas, ref length);
            BattleCfgAssist.WriteString(fs, m_sIcon, ref length);
            BattleCfgAssist.WriteString(fs, this.m_sSkillTypeDes, ref length);
            BattleCfgAssist.WriteString(fs, this.m_sDescription, ref length);
            BattleCfgAssist.WriteInt(fs, this.m_SkillClass, ref length);
            BattleCfgAssist.WriteString(fs, this.m_sHurtType, ref length);
            BattleCfgAssist.WriteString(fs, this.m_sDescriptionEx, ref length);
        }
    }
}
