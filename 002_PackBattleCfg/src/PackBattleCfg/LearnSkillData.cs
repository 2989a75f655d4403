/*
 * Reads one role's learned-skill row from attributes of a horizontal XML element. It writes the
 * row as the role id, the active skill text, the passive skill text and the normal attack skill
 * id, in that order.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;

namespace PackBattleCfg
{
    public class LearnSkillData : ConfigData
    {
        private string m_sInitiative;
        private string m_sPassive;
        public int m_nNormalSkillID;

        public LearnSkillData()
            : base()
        {
        }

        // 导出横向表格数据
        public override void InitWithHorizontalXmlNode(XmlNode xmlNode)
        {
            // A node that is not an element returns early and leaves the fields unset.
            XmlElement root = xmlNode as XmlElement;
            if (root == null)
                return;

            // 角色类型
            string value = root.GetAttribute("role_type");
            // The role type is stored as this record's id, so the record is keyed by role.
            m_nID = BattleCfgAssist.GetIntByString(value);

            // Active and passive ids stay as raw attribute text and are written as strings, not
            // parsed. An absent attribute yields an empty string from GetAttribute.
            m_sInitiative = root.GetAttribute("initiative_id");

            m_sPassive = root.GetAttribute("passive_id");

            // 普通攻击技能ID
            value = root.GetAttribute("normal_skill_id");
            m_nNormalSkillID = BattleCfgAssist.GetIntByString(value);
        }

        public override void WriteFile(FileStream fs, ref int length) {
            if (fs == null)
                return;

            /// 写学习的技能
            BattleCfgAssist.WriteInt(fs, m_nID, ref length);
            
            // String m_sInitiative;
            BattleCfgAssist.WriteString(fs, m_sInitiative, ref length);

            // String m_sPassive;
            BattleCfgAssist.WriteString(fs, m_sPassive, ref length);

            // int m_nNormalSkillID;
            BattleCfgAssist.WriteInt(fs, m_nNormalSkillID, ref length);
        }
    }
}
