/*
 * Reads one skill unit: cooldown, MP, HP and AP costs, maximum range, the ID of its display
 * expression, stiffness time, target selection and posture switch delay. SkillTargetSelectData
 * reads the target selection block inline from the same stream. The SkillExpression is fetched
 * from BattleDataManager only when m_ExpressionData is first read.
 */
using UnityEngine;

using Common;

namespace BattleModule
{
    /// <summary>
    /// 技能资料，包括一整套技能资料（伤害，技能效果配置，转换，表现）
    /// </summary>
    public class SkillUnitData : ConfigData
    {
        //技能冷却时间
        public float m_fCD;                     //单位：秒
        //技能技能信息
        public int m_nCostMp;                   //单位：点
        public int m_nCostHp;                   //单位：能量点
        public int m_nCostAp;                   //单位：能量点
        //技能范围信息
        /// <summary>
        /// 最大使用距离，如果是伤害技能需要用这个AOE作为射程计算伤害值
        /// </summary>
        public float m_fMaxRange;		        //最大使用距离

        //技能的特效
        public int m_nSkillExpressionID;//技能放出时特效ID`
        //这里为了寻找替换做了相应处理
        SkillExpression _ExpressionData;
        public SkillExpression m_ExpressionData
        {
            get
            {
                if (_ExpressionData == null)
                {
                    _ExpressionData = T3GameClient.Singleton<BattleDataManager>.GetInstance().GetConfigData(BattleCfgType.BCT_ExpressionData, m_nSkillExpressionID) as SkillExpression;
                }
                return _ExpressionData;
            }
        }
        /// <summary>
        /// 目標資料
        /// </summary>
        public SkillTargetSelectData m_TargetSelectData;
        
        //技能强硬时间
        public float m_fHardStraight;//单位秒

        //技能posture状态切换延时
        public float m_fDelay;

        public override void ReadData(byte[] bytes, ref int offsetIndex)
        {
            if (bytes == null)
                return;
            m_nID = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_fCD = BattleAsset.ReadFloat(bytes, ref offsetIndex);
            // The table stores milliseconds, so 1500 becomes a 1.5 s cooldown; the hard-straight
            // time below is converted the same way.
            m_fCD = m_fCD * 0.001f;
            m_nCostMp = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_nCostHp = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_nCostAp = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_fMaxRange = BattleAsset.ReadFloat(bytes, ref offsetIndex);

            m_nSkillExpressionID = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_fHardStraight = BattleAsset.ReadFloat(bytes, ref offsetIndex);
            m_fHardStraight = m_fHardStraight * 0.001f;

            // This nested record has no ID of its own, so its six fields sit between the stiffness
            // time and the posture delay in the stream.
            m_TargetSelectData = new SkillTargetSelectData();
            m_TargetSelectData.ReadData(bytes, ref offsetIndex);

            //技能posture状态切换延时
            m_fDelay = BattleAsset.ReadFloat(bytes, ref offsetIndex);
        }

        public TTargetType GetTargetType()
        {
            // Falls back to TARGET_TYPE_NONE when no target data was read, for example when
            // ReadData got a null buffer.
            return m_TargetSelectData == null ? TTargetType.TARGET_TYPE_NONE : m_TargetSelectData.m_TargetType;
        }

        public SkillTargetSelectData GetTargetSelectData()
        {
            return m_TargetSelectData;
        }
    }
}
