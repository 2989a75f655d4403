/*
 * Reads a skill's gameplay numbers and writes them as one binary record: cooldown, costs, range,
 * timing, the ID of its expression record, and a nested target selection block. The source is a
 * vertical XML node, where values sit in the value attribute of child elements, and missing or bad
 * text falls back to the defaults given to the parsers. SkillUnitData owns a SkillTargetSelectData
 * built from the target_actions child. It writes that block in the middle of its own record,
 * between the hard-straight value and the delay.
 */
using System.Xml;
using System.IO;


namespace PackBattleCfg
{
    /// <summary>
    /// Target and area settings for one skill. It writes no ID of its own and is stored only inside
    /// a SkillUnitData record.
    /// </summary>
    public class SkillTargetSelectData : ConfigData
    {
        public int m_TargetType; //TargetAreaType 指示技能生效的目标类型

        public int m_SkillType;

        public int m_AoeType;//AreaType 指示区域的形状
        /// <summary>
        /// 如果是圆,参数1指示半径
        /// </summary>
        public float m_fParam1;

        /// <summary>
        /// 如果是扇形, 参数2指示角度
        /// </summary>
        public float m_fParam2;

        /// <summary>
        /// 如果是矩形, 参数3指示矩形宽度
        /// </summary>
        public float m_fParam3;

        /// <summary>
        /// When target_type or skilltype is missing the default is 2, but only if this node exists.
        /// A null node returns at once and leaves both at 0.
        /// </summary>
        public override void InitWithVerticalXmlNode(XmlNode root)
        {
            if (root == null)
            {
                return;
            }

            string tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "target_type");
            m_TargetType = BattleCfgAssist.GetIntByString(tempValue, 2);
            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "skilltype");
            m_SkillType = BattleCfgAssist.GetIntByString(tempValue, 2);

            // Without an areainfo child the area type and the three parameters keep their previous
            // values, which are 0 on a new instance.
            XmlNode areaNode = root.SelectSingleNode("areainfo");
            if (areaNode == null)
            {
                return;
            }

            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(areaNode, "areatype");
            m_AoeType = BattleCfgAssist.GetIntByString(tempValue, 0);

            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(areaNode, "areaparam1");
            m_fParam1 = BattleCfgAssist.GetFloatByString(tempValue, 0f);

            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(areaNode, "areaparam2");
            m_fParam2 = BattleCfgAssist.GetFloatByString(tempValue, 0f);

            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(areaNode, "areaparam3");
            m_fParam3 = BattleCfgAssist.GetFloatByString(tempValue, 0f);
        }


        /// <summary>
        /// Always 36 bytes: three 4-byte ints and three floats written as 8-byte doubles.
        /// </summary>
        public override void WriteFile(FileStream fs, ref int length)
        {
            if (fs == null)
            {
                return;
            }
            BattleCfgAssist.WriteInt(fs, m_TargetType, ref length);
            BattleCfgAssist.WriteInt(fs, m_SkillType, ref length);
            BattleCfgAssist.WriteInt(fs, m_AoeType, ref length);
            BattleCfgAssist.WriteFloat(fs, m_fParam1, ref length);
            BattleCfgAssist.WriteFloat(fs, m_fParam2, ref length);
            BattleCfgAssist.WriteFloat(fs, m_fParam3, ref length);
        }
    }

    public class SkillUnitData : ConfigData
    {
        public float m_fCD;
        public int m_nCostMp;
        public int m_nCostHp;
        public int m_nCostAp;
        public float m_fMaxRange; //Skill max range
        ///<summary>
        ///技能表现的ID表
        ///</summary>
        private int m_nSkillExpressionID;


        /// <summary>
        ///目标选择配置数据,释放哪些目标的配置数据
        /// </summary>
        public SkillTargetSelectData m_TargetSelectData;

        ///<summary>
        ///延迟和硬直有时候的规则需要商定,对于召唤物来说，延迟即猎队出场时间，硬直猎队消失时间
        ///只使用服务器端，计算移动速度等问题，允许释放技能的时间
        ///</summary>
        /// <summary>
        /// 技能硬值
        /// </summary>
        public float m_fHardStraight;

        /// <summary>
        /// 技能延迟值
        /// </summary>
        public float m_fDelay;// damage delay

        public override void InitWithVerticalXmlNode(XmlNode root)
        {
            if (root == null)
            {
                return;
            }
            // The ID comes from skill_id, not from an ID element as in the other records.
            string tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "skill_id");
            m_nID = BattleCfgAssist.GetIntByString(tempValue, 0);
            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "cdtime");
            m_fCD = BattleCfgAssist.GetFloatByString(tempValue, 0f);
            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "costmp");
            m_nCostMp = BattleCfgAssist.GetIntByString(tempValue, 0);
            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "costhp");
            m_nCostHp = BattleCfgAssist.GetIntByString(tempValue, 0);
            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "costap");
            m_nCostAp = BattleCfgAssist.GetIntByString(tempValue, 0);
            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "maxrange");
            m_fMaxRange = BattleCfgAssist.GetFloatByString(tempValue, 0f);
            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "skill_show_id");
            m_nSkillExpressionID = BattleCfgAssist.GetIntByString(tempValue, 0);
            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "hard_straight");
            // A missing or unparsable hard_straight gives -1 rather than 0.
            m_fHardStraight = BattleCfgAssist.GetFloatByString(tempValue, -1f);
            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "delay");
            m_fDelay = BattleCfgAssist.GetFloatByString(tempValue, 0f);
            // Always creates a new target block, so m_TargetSelectData is non-null after this call
            // even when target_actions is absent.
            m_TargetSelectData = new SkillTargetSelectData();
            m_TargetSelectData.InitWithVerticalXmlNode(root.SelectSingleNode("target_actions"));
        }

        /// <summary>
        /// Layout: ID 4, cooldown 8, three costs 12, range 8, expression ID 4, hard straight 8, the
        /// 36-byte target block and delay 8, which is 88 bytes in all. The delay is read before the
        /// target block but written after it, so the reader must follow this order.
        /// </summary>
        public override void WriteFile(FileStream fs, ref int length)
        {
            if (fs == null)
            {
                return;
            }

            BattleCfgAssist.WriteInt(fs, m_nID, ref length);
            BattleCfgAssist.WriteFloat(fs, m_fCD, ref length);
            BattleCfgAssist.WriteInt(fs, m_nCostMp, ref length);
            BattleCfgAssist.WriteInt(fs, m_nCostHp, ref length);
            BattleCfgAssist.WriteInt(fs, m_nCostAp, ref length);
            BattleCfgAssist.WriteFloat(fs, m_fMaxRange, ref length);
            BattleCfgAssist.WriteInt(fs,this.m_nSkillExpressionID, ref length);
            BattleCfgAssist.WriteFloat(fs, m_fHardStraight, ref length);

            // A null target block is replaced with an empty one, so the 36 bytes are always
            // present and the delay stays at a fixed offset.
            if (m_TargetSelectData == null)
            {
                m_TargetSelectData = new SkillTargetSelectData();
            }
            
            m_TargetSelectData.WriteFile(fs, ref length);
            BattleCfgAssist.WriteFloat(fs, m_fDelay, ref length);
        }
    }

}
