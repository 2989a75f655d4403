/*
 * Loads the battle config index once, then serves single config records by type and key, reading
 * and parsing each record only on its first request. InitCfg parses a header blob into a skill
 * max-level list and a per-type list of index entries; the caller must then give the returned
 * FileReadManager a data source through Load. GetConfigData binary-searches the matching list,
 * reads the record's byte range, builds the right ConfigData subclass and caches it on the index
 * entry. The skill helpers and GetSkillDescription build on this lookup together with the player
 * entity, money and property singletons.
 */
using UnityEngine;
using System.Collections.Generic;
using T3GameClient;
using Common;

namespace BattleModule
{
    public class BattleDataManager : T3GameClient.Singleton<BattleDataManager>
    {
        // cfg类型 -> 读表用的表数据
        private Dictionary<BattleCfgType, List<BattleCfgDataIndexInfo>> m_AllCfgDatas = null;
        private List<SkillMaxLevelInfo> m_SkillMaxLevelInfo = null;
        // 读文件用的
        private FileReadManager m_FileReadManager = null;

        /// <summary>
        /// Returns null without touching any state when the blob is null; otherwise it replaces all
        /// index data and the file reader, dropping every cached record.
        /// </summary>
        public FileReadManager InitCfg(byte[] nameBytes)
        {
            if (nameBytes == null)
            {
                return null;
            }

            // 生成索引器
            int offsetIndex = 0;
            // Both parsers share offsetIndex, so the max-level section must come first in the blob
            // and the index section must follow it directly.
            ParseSkillMaxLevelInfo(nameBytes, ref offsetIndex);
            ParseCfgDataIndexInfo(nameBytes, ref offsetIndex);

            // The new reader has no source yet, so GetConfigData returns null until the caller
            // calls Load on it.
            m_FileReadManager = new FileReadManager();
            return m_FileReadManager;
        }

        // Tips:清理资源的时候使用
        public void Clear()
        {
            // Afterwards every lookup returns null and GetSkillMaxLevel returns 0 until InitCfg
            // runs again.
            m_AllCfgDatas = null;
            m_SkillMaxLevelInfo = null;
            m_FileReadManager = null;
        }

        // 解析技能策划描述表
        private void ParseSkillMaxLevelInfo(byte[] nameBytes, ref int offsetIndex)
        {
            if (nameBytes == null)
            {
                return;
            }

            SkillMaxLevelInfo data = null;
            // The section starts with a record count followed by that many two-int records; a
            // count of 0 or less leaves an empty list.
            int length = BattleAsset.ReadInt(nameBytes, ref offsetIndex);
            m_SkillMaxLevelInfo = new List<SkillMaxLevelInfo>();

            for (int i = 0; i < length; ++i)
            {
                data = new SkillMaxLevelInfo();
                data.ReadData(nameBytes, ref offsetIndex);
                m_SkillMaxLevelInfo.Add(data);
            }
        }

        // 把策划描述号和索引表抽象成搜索树，方便搜索
        private void ParseCfgDataIndexInfo(byte[] nameBytes, ref int offsetIndex)
        {
            // Each per-type list keeps the file order of its entries, and the binary searches
            // below need that order to be ascending by key.
            m_AllCfgDatas = new Dictionary<BattleCfgType, List<BattleCfgDataIndexInfo>>();
            List<BattleCfgDataIndexInfo> temp = null;
            BattleCfgDataIndexInfo data = null;

            // Same layout: a count, then five-int records, grouped by type in the order they
            // appear.
            int length = BattleAsset.ReadInt(nameBytes, ref offsetIndex);
            for (int i = 0; i < length; ++i)
            {
                data = new BattleCfgDataIndexInfo();
                data.ReadData(nameBytes, ref offsetIndex);

                if (m_AllCfgDatas.ContainsKey(data.m_Type))
                {
                    temp = m_AllCfgDatas[data.m_Type];
                }
                else
                {
                    temp = new List<BattleCfgDataIndexInfo>();
                    m_AllCfgDatas.Add(data.m_Type, temp);
                }

                temp.Add(data);
            }
        }

        // 找出指定的配置具体数据
        public ConfigData GetConfigData(BattleCfgType cfgType, int key1, int key2 = 0)
        {
            // 0 is used as "no ID", so it never matches a record; key2 is ignored for every type
            // except SKILL_CFG, whose records are keyed by skill ID plus level.
            if (key1 == 0)
            {
                return null;
            }

            // 先找到具体的配置索引
            BattleCfgDataIndexInfo indexInfo = null;
            if (cfgType == BattleCfgType.SKILL_CFG)
            {
                indexInfo = FindCfgDataIndexInfoByTwoKey(cfgType, key1, key2);
            }
            else
            {
                indexInfo = FindCfgDataIndexInfoByOneKey(cfgType, key1);
            }
            if (indexInfo == null)
            {
                return null;
            }

            // 如果已经有缓存数据了，那么直接返回缓存数据
            if (indexInfo.m_CfgData != null)
            {
                return indexInfo.m_CfgData;
            }

            // IO操作，读取数据源
            byte[] bytes = null;
            if (m_FileReadManager == null)
            {
                return null;
            }
            // A failed read returns null without caching anything, so the next call for the same
            // key reads again.
            bool ret = m_FileReadManager.ReadData(indexInfo.m_nOffset, indexInfo.m_nSize, ref bytes);
            if (ret == false)
            {
                return null;
            }

            // 解析成具体的配置数据
            ConfigData data = GenerateConfigData(indexInfo.m_Type);
            if (data == null)
            {
                return null;
            }
            int offsetIndex = 0;
            data.ReadData(bytes, ref offsetIndex);

            // 最后缓存起来
            indexInfo.m_CfgData = data;

            // Later calls with the same keys return this same instance, so changes made by any
            // caller are seen by every other caller until Clear or InitCfg.
            return data;
        }

        // 根据id 快速搜索 比索引配置表
        private BattleCfgDataIndexInfo FindCfgDataIndexInfoByOneKey(BattleCfgType cfgType, int key)
        {
            // Null when InitCfg has not run or the table has no entries of this type.
            if (m_AllCfgDatas == null || m_AllCfgDatas.ContainsKey(cfgType) == false)
            {
                return null;
            }

            List<BattleCfgDataIndexInfo> allRecords = m_AllCfgDatas[cfgType];
            return QuickFindByOneKey(allRecords, key);
        }


        // 根据策划值对索引数据进行二分查找
        private BattleCfgDataIndexInfo QuickFindByOneKey(List<BattleCfgDataIndexInfo> list, int key)
        {
            if (list == null)
            {
                return null;
            }

            // Binary search over a list that must be sorted ascending by m_nKey; when the key is
            // absent, left passes right and null is returned. Example: keys [5, 9, 12], search 10:
            // middle 1 (9 < 10) sets left 2, middle 2 (12 > 10) sets right 1, and the loop ends.
            int left = 0;
            int right = list.Count - 1;
            int middle = (right + left) / 2;
            BattleCfgDataIndexInfo indexInfo = null;
            while(left <= right)
            {
                indexInfo = list[middle];
                // A null entry ends the search with null instead of being skipped.
                if (indexInfo == null)
                {
                    return null;
                }

                if (indexInfo.m_nKey == key)
                {
                    return indexInfo;
                }
                else if (key > indexInfo.m_nKey)
                {
                    left = middle + 1;
                }
                else
                {
                    right = middle - 1;
                }

                middle = (right + left) / 2;
            }

            return null;
        }

        // 根据id 快速搜索 比索引配置表
        private BattleCfgDataIndexInfo FindCfgDataIndexInfoByTwoKey(BattleCfgType cfgType, int key1, int key2)
        {
            if (m_AllCfgDatas == null || m_AllCfgDatas.ContainsKey(cfgType) == false)
            {
                return null;
            }

            List<BattleCfgDataIndexInfo> allRecords = m_AllCfgDatas[cfgType];
            return QuickFindByTwoKeys(allRecords, key1, key2);
        }

        // 根据策划值对索引数据进行二分查找
        private BattleCfgDataIndexInfo QuickFindByTwoKeys(List<BattleCfgDataIndexInfo> list, int key1, int key2)
        {
            if (list == null)
            {
                return null;
            }

            int left = 0;
            int right = list.Count - 1;
            int middle = (right + left) / 2;
            // Both keys are folded into one int; for example skill 1001 at level 3 gives 1001 | (3
            // << 16) = 1001 + 196608 = 197609. The list must be sorted ascending by this combined
            // value, which orders first by level and then by skill ID while IDs stay below 65536.
            int tempKey = key1 | (key2 << 16);
            int curKey;
            BattleCfgDataIndexInfo indexInfo = null;
            while (left <= right)
            {
                indexInfo = list[middle];
                if (indexInfo == null)
                {
                    return null;
                }
                
                curKey = indexInfo.m_nKey | (indexInfo.m_nKeyAdd << 16);
                if (tempKey == curKey)
                {
                    return indexInfo;
                }
                else if (tempKey > curKey)
                {
                    left = middle + 1;
                }
                else
                {
                    right = middle - 1;
                }

                middle = (right + left) / 2;
            }

            return null;
        }

        // 根据类型生成具体实例对象
        private ConfigData GenerateConfigData(BattleCfgType type)
        {
            // Maps a table type to a fresh, empty instance for ReadData to fill; any type not
            // listed yields null.
            ConfigData data = null;
            switch (type)
            {
                case BattleCfgType.SPECIAL_EFFECT:
                    data = new SpecialEffectData();
                    break;
                case BattleCfgType.SKILL_FX:
                    data = new SkillExpression();
                    break;
                case BattleCfgType.ANIMATION_FX:
                    data = new AnimationFxSetData();
                    break;
                case BattleCfgType.SKILL_UI_INFO:
                    data = new SkillUIInfoData();
                    break;
                case BattleCfgType.SKILL_UNIT:
                    data = new SkillUnitData();
                    break;
                case BattleCfgType.SKILL_CFG:
                    data = new SkillCfgData();
                    break;
                case BattleCfgType.SKILL_LEARN:
                    data = new LearnSkillData();
                    break;
                case BattleCfgType.PET_SKILL_CFG:
                    data = new PetSkillData();
                    break;
                case BattleCfgType.BUFF:
                    data = new BUFFData();
                    break;
                case BattleCfgType.PRE_WARNNING_UNIT:
                    data = new PreWarnningData();
                    break;
            }

            return data;
        }

        /// <summary>
        /// Linear scan returning the first matching entry's max level, or 0 when the list is
        /// missing or has no entry for the ID.
        /// </summary>
        public int GetSkillMaxLevel(int secial_id) 
        {
            if (m_SkillMaxLevelInfo == null)
            {
                return 0;
            }

            for (int i = 0; i < m_SkillMaxLevelInfo.Count; ++i)
            {
                if (m_SkillMaxLevelInfo[i].m_nSkillID == secial_id) 
                {
                    return m_SkillMaxLevelInfo[i].m_nMaxLevel;
                }
            }
            return 0;
        }

        /// <summary>
        /// The level is passed as the second key, so this reaches the SKILL_CFG two-key search.
        /// </summary>
        public SkillCfgData GetSkillCfgData(int secialId, int level) 
        {
            return GetConfigData(BattleCfgType.SKILL_CFG, secialId, level) as SkillCfgData;
        }

        public LearnSkillData GetLearnSkillData(ERole role)
        {
            // The role enum's integer value is the lookup key, so a role whose value is 0 never
            // finds a record.
            return GetConfigData(BattleCfgType.SKILL_LEARN, (int)role) as LearnSkillData;
        }

        // 按玩家当前等级计算还能连续学习的技能等级数
        public int GetSkillCanLearnCnt(int skillID, int curSkillLevel)
        {
            // Negative levels count as 0, meaning nothing learned yet.
            if (curSkillLevel < 0)
            {
                curSkillLevel = 0;
            }

            UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (userEntity == null)
            {
                return 0;
            }

            // An unknown skill has max level 0, so the check below returns 0 for it.
            int maxLevel = GetSkillMaxLevel(skillID);
            if (curSkillLevel >= maxLevel)
            {
                return 0;
            }

            // Counts consecutive levels from the next one upward whose required player level is
            // met, stopping at the first missing or too-high level or after maxLevel. Example:
            // current 2, max 5, player level 30, levels 3, 4 and 5 needing 20, 25 and 35: levels 3
            // and 4 pass, level 5 fails, result 2.
            curSkillLevel++;
            int count = 0;
            int userLevel = userEntity.GetLevelValue();
            while (true)
            {
                SkillCfgData cfgData = GetSkillCfgData(skillID, curSkillLevel);
                if (cfgData == null || cfgData.m_nNeedLevel > userLevel)
                {
                    break;
                }

                count++;
                curSkillLevel++;
                if (curSkillLevel > maxLevel)
                {
                    break;
                }
            }

            return count;
        }

        // 等级和货币是否满足学习下一级技能
        public bool IfCanLearnNextSkill(int skillID, int curSkillLevel, int level)
        {
            // Checks only the next level: it must lie within maxLevel, its required player level
            // must not exceed level, and every listed currency must be covered.
            int maxLevel = GetSkillMaxLevel(skillID);
            if (curSkillLevel >= maxLevel)
            {
                return false;
            }

            SkillCfgData cfgData = GetSkillCfgData(skillID, curSkillLevel + 1);
            if (cfgData == null || cfgData.m_nNeedLevel > level)
            {
                return false;
            }

            for (int i = 0; i < cfgData.m_LevelUpCurrencyList.Count; ++i)
            {
                var currency = cfgData.m_LevelUpCurrencyList[i];
                if (currency == null)
                {
                    continue;
                }

                int hasValue = Singleton<MoneyManger>.GetInstance().GetMoneyValue(currency.m_CurrencyType);
                // A negative balance from GetMoneyValue is not treated as a shortfall; only a
                // value from 0 up to below the cost fails the check.
                if (hasValue >= 0 && hasValue < currency.m_CurrencyValue)
                {
                    return false;
                }
            }

            return true;
        }

        public int GetNormalSkillID()
        {
            // Returns 0 when there is no player entity or no learn-skill record for its role.
            UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (userEntity == null)
            {
                return 0;
            }

            LearnSkillData learnData = GetLearnSkillData(userEntity.mPlayerRole);
            if (learnData == null)
            {
                return 0;
            }
            return learnData.m_nNormalSkillID;
        }

        // 把技能描述中的属性占位符和{数值,百分比}替换成实际数值
        public static string GetSkillDescription(string des)
        {
            // Null or empty input gives null, and text without '{' is returned unchanged before
            // any property is read.
            if (string.IsNullOrEmpty(des))
            {
                return null;
            }

            int firstBrace = des.IndexOf('{');
            if (firstBrace == -1)
            {
                return des;
            }

            PropertyManager propertyManager = Singleton<PropertyManager>.GetInstance();

            // Named placeholders are replaced everywhere in the text, not only inside braces, with
            // the player's current values; the attack names use GetUserAttack's average.
            des = des.Replace("physical_attack", GetUserAttack(CharPropertyType.CPT_PAPhyAttack).ToString());
            des = des.Replace("magic_attack", GetUserAttack(CharPropertyType.CPT_PAMagAttack).ToString());

            UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (userEntity != null)
            {
                // main_attack takes the physical average for the first three roles and the magic
                // average for the other three; for any other role, or with no player entity, the
                // word stays in the text.
                switch (userEntity.mPlayerRole)
                {
                    case ERole.TianMen:
                    case ERole.DianCang:
                    case ERole.QiXia:
                        des = des.Replace("main_attack", GetUserAttack(CharPropertyType.CPT_PAPhyAttack).ToString());
                        break;
                    case ERole.BaiCao:
                    case ERole.MiaoYin:
                    case ERole.LingYun:
                        des = des.Replace("main_attack", GetUserAttack(CharPropertyType.CPT_PAMagAttack).ToString());
                        break;
                }
            }

            des = des.Replace("ice_attack", propertyManager.GetPropertyValue(CharPropertyType.CPT_AtkIce).ToString());
            des = des.Replace("posion_attack", propertyManager.GetPropertyValue(CharPropertyType.CPT_AtkPoison).ToString());
            des = des.Replace("elec_attack", propertyManager.GetPropertyValue(CharPropertyType.CPT_AtkElectricity).ToString());
            des = des.Replace("fire_attack", propertyManager.GetPropertyValue(CharPropertyType.CPT_AtkFire).ToString());
            des = des.Replace("wind_attack", propertyManager.GetPropertyValue(CharPropertyType.CPT_AtkWind).ToString());
            des = des.Replace("light_attack", propertyManager.GetPropertyValue(CharPropertyType.CPT_AtkLight).ToString());
            des = des.Replace("fancy_attack", propertyManager.GetPropertyValue(CharPropertyType.CPT_AtkFancy).ToString());
            des = des.Replace("soil_attack", propertyManager.GetPropertyValue(CharPropertyType.CPT_AtkSoil).ToString());
            des = des.Replace("max_hp", propertyManager.GetPropertyValue(CharPropertyType.CPT_MaxHP).ToString());
            des = des.Replace("max_mp", propertyManager.GetPropertyValue(CharPropertyType.CPT_MaxMP).ToString());

            int searchStart = 0;
            int leftIndex = des.IndexOf('{');
            int rightIndex = des.IndexOf('}', searchStart);
            string expression = null;
            int[] values = null;
            int result = 0;
            // Each {a,b} pair becomes a * b / 100 in integer math; for example {150,33} gives 4950
            // / 100 = 49, leaving {49}, whose braces are removed at the end. Replace acts on every
            // copy of the same pair text at once. The scan resumes after the current '{' and stops
            // at the first pair that does not parse to exactly two ints, leaving the rest
            // unevaluated.
            while (leftIndex != -1 && rightIndex > leftIndex)
            {
                expression = des.Substring(leftIndex + 1, rightIndex - leftIndex - 1);
                values = BattleAsset.GetIntArr(expression);
                if (values == null || values.Length != 2)
                {
                    break;
                }

                result = values[0] * values[1] / 100;
                des = des.Replace(expression, result.ToString());

                searchStart = leftIndex + 1;
                leftIndex = des.IndexOf('{', searchStart);
                rightIndex = des.IndexOf('}', leftIndex + 1);
            }

            // Strips every remaining brace, including those around computed values and unparsed
            // pairs.
            des = des.Replace("{", string.Empty);
            des = des.Replace("}", string.Empty);
            return des;
        }

        // 攻击力取最小值和最大值的平均
        public static uint GetUserAttack(CharPropertyType propertyType)
        {
            // Only the two combined attack types are handled; any other type returns 0. Example:
            // min 101 and max 200 give (101 + 200) / 2 = 150, because unsigned division truncates.
            PropertyManager propertyManager = Singleton<PropertyManager>.GetInstance();
            if (propertyType == CharPropertyType.CPT_PAPhyAttack)
            {
                return (propertyManager.GetPropertyValue(CharPropertyType.CPT_PAttackMin) + propertyManager.GetPropertyValue(CharPropertyType.CPT_PAttackMax)) / 2u;
            }
            if (propertyType == CharPropertyType.CPT_PAMagAttack)
            {
                return (propertyManager.GetPropertyValue(CharPropertyType.CPT_MAttackMin) + propertyManager.GetPropertyValue(CharPropertyType.CPT_MAttackMax)) / 2u;
            }
            return 0u;
        }
    }
}
