/*
 * Holds one level of a skill as loaded from the skill table: role, passive flag, level-up costs,
 * learning level, map limits, silence rule, auto-cast settings and the IDs of its per-unit
 * configs. ReadData fills the raw fields and ID lists in stream order. The unit list and UI info
 * are resolved later, on demand, through BattleDataManager, so the BCT_Skill and BCT_SkillUI
 * tables must be loaded before those members are first used. GetSkillUnitData takes a different
 * route, through the pet skill table keyed by the series ID and this level.
 */
using System.Collections.Generic;
using UnityEngine;

using Common;
namespace BattleModule
{
    /// <summary>
    /// 技能表现资料，表现相关资料记录
    /// 存储技能的单项list，mapKey为技能的levelID。
    /// 在打开技能界面需要用到的技能资讯，都会从该处进行读取，
    /// 技能计算详细资料，可以前往LearnSkillData查看
    /// </summary>
    public class SkillCfgData : ConfigData
    {
        //技能設定檔系列ID
        public int m_nSecialID;
        public int m_nLevel;
        //对应角色
        public Common.ERole m_Role;

        //是否被动
        public bool m_bPassive;

        //升级花费货币种类
        public List<CurrencyData> m_LevelUpCurrencyList;
        //学习等级
        public int m_nNeedLevel;

        //限定地图限定使用地图ID 为0的时候没有约束
        public int[] m_nLimitMapIds;
        //實體沉默中技能 false
        public bool m_fIfCanUseWhenSilent;
        //技能單項數量
        public int m_nSkillCount;

        //自动状态数值
        //判断当前技能是否设置为自动释放
        public bool m_bAutoSkill;
        //停止后状态
        public bool m_bStopAutoState;
        //开始状态
        public bool m_bStartAutoState;
        //单体施法技能类型
        public Common.AutoBattleType m_nAutoType;
        public int m_nAutoParam;

        //技能單个設定檔列表
        int[] m_ID;
        //加載後直接讀取下列 写在编译内容
        List<ConfigData> _CfgUnits;
        public List<ConfigData> m_CfgUnits
        {
            get
            {
                // Built once on first access and reused afterwards. IDs the manager cannot resolve
                // are dropped, so positions in this list can differ from positions in m_ID; for
                // example, IDs [101, 102, 103] with no record for 102 give a two-item list holding
                // 101 and 103.
                if (_CfgUnits == null)
                {
                    _CfgUnits = new List<ConfigData>();
                    if (m_ID == null)
                    {
                        return _CfgUnits;
                    }
                    ConfigData data = null;
                    for (int i = 0; i < m_ID.Length; ++i)
                    {
                        data = T3GameClient.Singleton<BattleDataManager>.GetInstance().GetConfigData(BattleCfgType.BCT_Skill, m_ID[i]);
                        if (data != null)
                            _CfgUnits.Add(data);
                    }
                }
                return _CfgUnits;
            }
        }

        /// <summary>
        /// 目前仅仅用于显示一个技能放出的回馈时间
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public SkillUnitData GetSkillUnitDataByIndex(int index)
        {
            // m_CfgUnits always returns a list, so the range check decides here. An entry that is
            // not a SkillUnitData also yields null through the as cast.
            if (m_CfgUnits == null || index < 0 || index >= m_CfgUnits.Count)
                return null;
            return m_CfgUnits[index] as SkillUnitData;
        }

        //技能UI内容獨立使用一张表
        int m_UIInfoDataID;
        SkillUIInfoData _UIInfoData;
        public SkillUIInfoData m_UIInfoData
        {
            get
            {
                // The result is cached only once a lookup succeeds; while the manager returns
                // null, each access repeats the lookup.
                if (_UIInfoData == null)
                {
                    _UIInfoData = T3GameClient.Singleton<BattleDataManager>.GetInstance().GetConfigData(BattleCfgType.BCT_SkillUI, m_UIInfoDataID) as SkillUIInfoData;
                }
                return _UIInfoData;
            }
        }

        public SkillUnitData GetSkillUnitData(string petSheetName)
        {
            if (string.IsNullOrEmpty(petSheetName))
                return null;

            // The pet skill record is keyed by the series ID, and the unit inside it is chosen by
            // this config's level together with the given sheet name.
            PetSkillData skillData = T3GameClient.Singleton<BattleDataManager>.GetInstance().GetConfigData(BattleCfgType.BCT_PetSkill, m_nSecialID) as PetSkillData;
            if (skillData == null)
                return null;

            return skillData.GetPetSkillUnitData(m_nLevel, petSheetName);
        }


        public override void ReadData(byte[] bytes, ref int offsetIndex)
        {
            if (bytes == null)
                return;
            m_nSecialID = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_nLevel = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_Role = (Common.ERole)BattleAsset.ReadInt(bytes, ref offsetIndex);

            m_bPassive = BattleAsset.ReadBoolean(bytes, ref offsetIndex);
            //技能升级花费的货币
            int nCount = BattleAsset.ReadInt(bytes, ref offsetIndex);
            // Always allocated, so the list is empty rather than null when the count is zero or
            // negative.
            m_LevelUpCurrencyList = new List<CurrencyData>();
            CurrencyData currencyData = null;
            for (int i = 0; i < nCount; i++)
            {
                currencyData = new CurrencyData();
                currencyData.m_CurrencyType = (TConsumeType)BattleAsset.ReadInt(bytes, ref offsetIndex);
                currencyData.m_CurrencyValue = BattleAsset.ReadInt(bytes, ref offsetIndex);
                m_LevelUpCurrencyList.Add(currencyData);
            }

            //技能学习等级
            m_nNeedLevel = BattleAsset.ReadInt(bytes, ref offsetIndex);

            //限定地图限定使用地图ID 为0的时候没有约束
            string strLimitMapID = BattleAsset.ReadString(bytes, ref offsetIndex);
            m_nLimitMapIds = BattleAsset.GetIntArr(strLimitMapID);
            //實體沉默中技能 false
            m_fIfCanUseWhenSilent = BattleAsset.ReadBoolean(bytes, ref offsetIndex);

            //技能単項技能類表
            m_nSkillCount = BattleAsset.ReadInt(bytes, ref offsetIndex);
            if (m_nSkillCount > 0)
            {
                m_ID = new int[m_nSkillCount];
                for (int i = 0; i < m_nSkillCount; ++i)
                {
                    m_ID[i] = BattleAsset.ReadInt(bytes, ref offsetIndex);
                }
            }

            //技能UISheet覆蓋
            m_UIInfoDataID = BattleAsset.ReadInt(bytes, ref offsetIndex);

            //自动状态数值
            //判断当前技能是否设置为自动释放
            m_bAutoSkill = BattleAsset.ReadBoolean(bytes, ref offsetIndex);
            //停止后状态
            m_bStopAutoState = BattleAsset.ReadBoolean(bytes, ref offsetIndex);
            //开始状态
            m_bStartAutoState = BattleAsset.ReadBoolean(bytes, ref offsetIndex);
                //单体施法技能类型
            int autoType = BattleAsset.ReadInt(bytes, ref offsetIndex);

            //屏蔽类型
            if (autoType == -1)
            {
                // Reached when the table stores -1, which becomes AutoBattleType.Normal; every
                // other value is cast as is below.
                m_nAutoType = AutoBattleType.Normal;
            }
            else
            {
                m_nAutoType = (AutoBattleType)autoType;
            }
            m_nAutoParam = BattleAsset.ReadInt(bytes, ref offsetIndex);
        }
    }



}
