/*
 * Reads a skill-learning record: its ID, the active and passive skill ID lists decoded from
 * strings by BattleAsset.GetIntArr, and a single normal-attack skill ID.
 */
using UnityEngine;

namespace BattleModule
{
    /// <summary>
    /// 技能动作ID，现在仅仅用于装备卡碰撞提示，不同装备允许技能跑不同动作ID所设计
    /// </summary>
    public class LearnSkillData : ConfigData
    {
        public int[] m_InitiativeID;
        public int[] m_PassiveID;
        public int m_nNormalSkillID;//怪物专属普通攻击

        public override void ReadData(byte[] bytes, ref int offsetIndex)
        {
            if (bytes == null)
                return;
            m_nID = BattleAsset.ReadInt(bytes, ref offsetIndex);
            string sInitialIDList = BattleAsset.ReadString(bytes, ref offsetIndex);
            m_InitiativeID = BattleAsset.GetIntArr(sInitialIDList);
            // The same local is reused for the second string, because the passive IDs come right
            // after the active ones in the stream.
            sInitialIDList = BattleAsset.ReadString(bytes, ref offsetIndex);
            m_PassiveID = BattleAsset.GetIntArr(sInitialIDList);
            m_nNormalSkillID = BattleAsset.ReadInt(bytes, ref offsetIndex);
        }
    }
}
