/*
 * Holds one buff record read from the battle binary table and resolves its linked effect and UI
 * configs on demand. ReadData fills the raw IDs. The two properties then fetch the
 * AnimationFxSetData and SkillUIInfoData through BattleDataManager the first time they are read,
 * and keep the result.
 */
using UnityEngine;

namespace BattleModule
{
    public class BUFFData : ConfigData
    {
        public int m_nBuffType;     // BUFF类型
        public int m_nShowID;       // fx ID
        public int m_nBuffUIID;     // ui ID

        private AnimationFxSetData _AnimationFxSetData;
        private SkillUIInfoData _SkillUIInfoData;

        /// <summary>
        /// An ID of 0 means no effect and yields null without a lookup; a failed lookup leaves the
        /// field null, so the next read tries again.
        /// </summary>
        public AnimationFxSetData m_AnimationFxSetData
        {
            get
            {
                if (m_nShowID == 0 || _AnimationFxSetData != null)
                {
                    return _AnimationFxSetData;
                }

                _AnimationFxSetData = BattleModule.BattleDataManager.GetInstance().GetConfigData(BattleCfgType.ANIMATION_FX, m_nShowID) as AnimationFxSetData;

                return _AnimationFxSetData;
            }
        }
        public SkillUIInfoData m_SkillUIInfoData
        {
            get
            {
                if (m_nBuffUIID == 0 || _SkillUIInfoData != null)
                {
                    return _SkillUIInfoData;
                }

                _SkillUIInfoData = BattleModule.BattleDataManager.GetInstance().GetConfigData(BattleCfgType.SKILL_UI_INFO, m_nBuffUIID) as SkillUIInfoData;

                return _SkillUIInfoData;
            }
        }
        /// <summary>
        /// 是否是增益buff
        /// </summary>
        /// <returns></returns>
        public bool IsGoodBuff()
        {
            // Only type 2 counts as beneficial; every other type value returns false.
            return m_nBuffType == 2;
        }

        public override void ReadData(byte[] bytes, ref int offsetIndex)
        {
            if (bytes == null)
            {
                return;
            }

            // Four ints in this exact order: ID, buff type, effect ID, UI ID; the order must match
            // the table layout.
            m_nID = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_nBuffType = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_nShowID = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_nBuffUIID = BattleAsset.ReadInt(bytes, ref offsetIndex);
        }
    }
}
