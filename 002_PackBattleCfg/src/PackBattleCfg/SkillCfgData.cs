/*
 * Reads one skill-level row from attributes of a horizontal XML element and writes it as a binary
 * record. Reading collects up to two level-up currency costs, a map limit string, silence and
 * auto-battle flags, and an array of per-hit skill ids sized by the skillcount attribute.
 * WriteFile emits fields in a fixed order, and each variable-length part is preceded by its count:
 * the currency count before its type and value pairs, and the skill count before that many ids.
 * m_ID and m_nSkillCount are set together during reading, and writing relies on the array holding
 * that many entries.
 */
using System.IO;
using System.Xml;
using System.Collections.Generic;
using UnityEngine;

namespace PackBattleCfg
{
    public class SkillCfgData : ConfigData
    {
        /// <summary>
        /// Taken from the secial_id column and written as the first int of the record.
        /// </summary>
        public int m_nSecialID;
        public int m_nLevel;
        public int m_Role;
        public bool m_bPassive;
        /// <summary>
        /// Rebuilt on every read and holds zero to two entries, since only currency slots with both
        /// a nonzero type and a nonzero cost are kept.
        /// </summary>
        public List<CurrencyData> m_LevelUpCurrencyList;

        // 升级需要角色等级
        public int m_nNeedLevel;

        // 地图限制条件
        private string m_sMapLimit;

        // 是否沉默状态可用
        public bool m_fIfCanUseWhenSilent;

        // 技能可以有多个攻击方式，比如太刀技能可以有多次击打
        public int m_nSkillCount;

        // 是否自动技能
        public bool m_bAutoSkill;

        // 自动技能是否停止自动战斗
        public bool m_bStopAutoState;

        // 自动技能是否开始自动战斗
        public bool m_bStartAutoState;

        // 自动技能必要参数; -1: 不需要; 0为回合满cd, 1回合计数, 2, 随机概率
        public int m_nAutoType;

        // 自动技能必要参数
        public int m_nAutoParam;

        // 独立攻击技能ID
        private int[] m_ID;

        // 技能图标
        private int m_UIInfoDataID;

        public SkillCfgData()
            : base()
        {
        }

        // 导出横向表格数据
        public override void InitWithHorizontalXmlNode(XmlNode xmlNode)
        {
            XmlElement root = xmlNode as XmlElement;
            if (root == null)
                return;

            string value = root.GetAttribute("secial_id");
            m_nSecialID = BattleCfgAssist.GetIntByString(value);

            value = root.GetAttribute("secial_lvl");
            m_nLevel = BattleCfgAssist.GetIntByString(value);

            value = root.GetAttribute("role_type");
            m_Role = BattleCfgAssist.GetIntByString(value);

            value = root.GetAttribute("is_passive");
            m_bPassive = BattleCfgAssist.GetBooleanByString(value);

            // Assigning a new list here discards costs from any earlier read instead of appending
            // to them.
            m_LevelUpCurrencyList = new List<CurrencyData>();
            CurrencyData vData;

            // Attribute names are 1-based, so the two passes read money_type1/money_cost1 and then
            // money_type2/money_cost2.
            for (int i = 1; i <= 2; i++)
            {
                // 升级需要的类型
                vData = new CurrencyData();
                value = root.GetAttribute("money_type" + i.ToString());
                vData.m_CurrencyType = BattleCfgAssist.GetIntByString(value);
                // 升级需要的数量
                value = root.GetAttribute("money_cost" + i.ToString());
                vData.m_CurrencyValue = BattleCfgAssist.GetIntByString(value);

                // A slot with a zero type or a zero cost is dropped. For example, money_type2 = 3
                // with money_cost2 = 0 adds nothing, and the count written later is 1 if slot 1
                // was valid.
                if (vData.m_CurrencyType == 0 || vData.m_CurrencyValue == 0)
                    continue;

                m_LevelUpCurrencyList.Add(vData);
            }

            value = root.GetAttribute("need_level");
            m_nNeedLevel = BattleCfgAssist.GetIntByString(value);

            m_sMapLimit = root.GetAttribute("limitmapid");

            value = root.GetAttribute("is_silent");
            m_fIfCanUseWhenSilent = BattleCfgAssist.GetBooleanByString(value);

            value = root.GetAttribute("skillcount");
            // The count read here sizes m_ID and bounds both the read loop and the write loop. A
            // negative value would make the array allocation throw.
            m_nSkillCount = BattleCfgAssist.GetIntByString(value, 1);

            string attrName = null;
            // The array is sized exactly to the count, so the write loop's index never goes past
            // it as long as m_nSkillCount is not changed after reading.
            m_ID = new int[m_nSkillCount];
            for (int i = 0; i < m_nSkillCount; ++i)
            {
                // Columns are 1-based while the array is 0-based. With skillcount 3, part1_skill,
                // part2_skill and part3_skill land in m_ID[0], m_ID[1] and m_ID[2].
                attrName = string.Format("part{0}_skill", i+1);
                value = root.GetAttribute(attrName);
                m_ID[i] = BattleCfgAssist.GetIntByString(value);
            }

            value = root.GetAttribute("ui_info_id");
            m_UIInfoDataID = BattleCfgAssist.GetIntByString(value);

            value = root.GetAttribute("auto_skill");
            m_bAutoSkill = BattleCfgAssist.GetBooleanByString(value);

            value = root.GetAttribute("stop_auto_state");
            m_bStopAutoState = BattleCfgAssist.GetBooleanByString(value);

            value = root.GetAttribute("start_auto_state");
            m_bStartAutoState = BattleCfgAssist.GetBooleanByString(value);

            value = root.GetAttribute("auto_type");
            // Unlike most int fields, this call passes an extra argument of -1, the value the
            // field comment lists as meaning no auto condition.
            m_nAutoType = BattleCfgAssist.GetIntByString(value, -1);

            value = root.GetAttribute("auto_param");
            m_nAutoParam = BattleCfgAssist.GetIntByString(value);
        }

        /// <summary>
        /// Field order here is the binary layout. It interleaves fixed fields with two counted
        /// runs, so a reader must consume each count before the items it announces.
        /// </summary>
        public override void WriteFile(FileStream fs, ref int length) {
            if (fs == null)
                return;

            /// 写技能及其属性
            // int m_nSecialID;
            BattleCfgAssist.WriteInt(fs, m_nSecialID, ref length);
            
            // int m_nLevel;
            BattleCfgAssist.WriteInt(fs, m_nLevel, ref length);
            
            // int m_Role;
            BattleCfgAssist.WriteInt(fs, m_Role, ref length);
            
            // bool m_bPassive;
            BattleCfgAssist.WriteBoolean(fs, m_bPassive, ref length);

            /// 写升级货币
            // List<CurrencyData> m_LevelUpCurrencyList;
            int nLevelUpCurrencyListCount = 0;
            // If the list was never built, because no read happened or the node was not an
            // element, a count of zero is written with no pairs after it.
            if (m_LevelUpCurrencyList != null)
            {
                nLevelUpCurrencyListCount = m_LevelUpCurrencyList.Count;
            }
            BattleCfgAssist.WriteInt(fs, nLevelUpCurrencyListCount, ref length);
            // Each kept currency adds two ints, type then cost, so one valid slot makes the block
            // one int of count plus two ints.
            for (int i = 0; i < nLevelUpCurrencyListCount; ++i)
            {
                BattleCfgAssist.WriteInt(fs, m_LevelUpCurrencyList[i].m_CurrencyType, ref length);
                BattleCfgAssist.WriteInt(fs, m_LevelUpCurrencyList[i].m_CurrencyValue, ref length);
            }

            // int m_nNeedLevel;
            BattleCfgAssist.WriteInt(fs, m_nNeedLevel, ref length);
            
            // string m_sMapLimit;
            BattleCfgAssist.WriteString(fs, m_sMapLimit, ref length);
            
            // bool m_fIfCanUseWhenSilent;
            BattleCfgAssist.WriteBoolean(fs, m_fIfCanUseWhenSilent, ref length);
            
            // int m_nSkillCount;
            BattleCfgAssist.WriteInt(fs, m_nSkillCount, ref length);

            // int[] m_ID;
            for (int i = 0; i < m_nSkillCount; ++i)
            {
                // Exactly m_nSkillCount ids follow the count written just above, with no extra
                // marker. The reader relies on that count to know how many ints belong to this
                // array.
                BattleCfgAssist.WriteInt(fs, m_ID[i], ref length);
            }
            
            // int m_UIInfoDataID;
            BattleCfgAssist.WriteInt(fs, m_UIInfoDataID, ref length);
            
            // bool m_bAutoSkill;
            BattleCfgAssist.WriteBoolean(fs, m_bAutoSkill, ref length);
            
            // bool m_bStopAutoState;
            BattleCfgAssist.WriteBoolean(fs, m_bStopAutoState, ref length);
            
            // bool m_bStartAutoState;
            BattleCfgAssist.WriteBoolean(fs, m_bStartAutoState, ref length);

            // int m_nAutoType;
            BattleCfgAssist.WriteInt(fs, m_nAutoType, ref length);

            // int m_nAutoParam;
            BattleCfgAssist.WriteInt(fs, m_nAutoParam, ref length);
        }
    }
}
