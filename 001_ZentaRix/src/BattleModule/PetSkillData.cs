/*
 * Config record that maps each pet sheet name to a per-level list of skill unit IDs, then resolves
 * and caches the SkillUnitData for a given level.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace BattleModule
{
    public class PetSkillData : ConfigData
    {
        private Dictionary<string, int[]> mPetSkillData = new Dictionary<string, int[]>();
        private Dictionary<int, SkillUnitData> mCache = new Dictionary<int, SkillUnitData>();


        public SkillUnitData GetPetSkillUnitData(int level, string petSheetName)
        {
            // Levels start at 1, so level 3 reads array index 2; level 0 or below, an unknown
            // sheet name or a level past the array end returns null.
            level--;
            if (level < 0)
                return null;

            if (mPetSkillData == null || string.IsNullOrEmpty(petSheetName) || !mPetSkillData.ContainsKey(petSheetName))
            {
                return null;
            }

            var data = mPetSkillData[petSheetName];
            if (data == null || data.Length <= level)
            {
                return null;
            }

            int unitDataId = data[level];

            if (mCache == null)
                return null;
            // Results are cached per unit ID, including a null from a failed lookup, so a missing
            // unit is not looked up again for this record.
            if (mCache.ContainsKey(unitDataId))
                return mCache[unitDataId];

            SkillUnitData skillUnitData = BattleModule.BattleDataManager.GetInstance().GetConfigData(BattleCfgType.SKILL_UNIT, unitDataId) as SkillUnitData;

            mCache.Add(unitDataId, skillUnitData);

            return skillUnitData;
        }

        public override void ReadData(byte[] bytes, ref int offsetIndex)
        {
            if (bytes == null)
            {
                return;
            }

            m_nID = BattleAsset.ReadInt(bytes, ref offsetIndex);

            // A count, then that many pairs of strings: sheet name and a text list of unit IDs;
            // Dictionary.Add throws if a sheet name appears twice.
            int skillIdCount = BattleAsset.ReadInt(bytes, ref offsetIndex);
            for (int j = 0; j < skillIdCount; j++)
            {
                string key = BattleAsset.ReadString(bytes, ref offsetIndex);
                string skillIdStr = BattleAsset.ReadString(bytes, ref offsetIndex);
                int[] skillIds = BattleAsset.GetIntArr(skillIdStr);
                if (mPetSkillData != null)
                {
                    mPetSkillData.Add(key, skillIds);
                }
            }
        }
    }
}
