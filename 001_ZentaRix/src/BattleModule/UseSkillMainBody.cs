using Common;
using ZentaRix;
using T3GameClient;

namespace BattleModule
{
    /// <summary>
    /// Skill-use state for one character; the Old fields keep earlier stage, time and slot values
    /// beside the current ones.
    /// </summary>
    public class UseSkillMainBody
    {
        /// <summary>
        /// Index of a skill user in SkillManager's two main bodies: the user, then the pet.
        /// </summary>
        public enum EUseSkillEntityIndex
        {
            EUSEI_User = 0,
            EUSEI_Pet = 1,
        }

        public CharacterEntity mCharacter = null; //角色载体
        public int m_nEntityIndex = 0; //目标下标
        public bool m_bAutoState = false; //自动挡Flag
        public int m_nCurSkillStage = 0; //已使用技能阶段
        public float m_fLastUseSkillTime = 0; //上一次使用技能的时间
        public int m_nAutoSkillSlot = -1; //技能栏码号
        /// <summary>
        /// -1 in either slot field means no slot.
        /// </summary>
        public int m_nWantUseSkillSlot = -1; //想使用技能栏码号

        public int m_nOldSkillStage = 0; //已使用技能阶段
        public float m_fOldLastUseSkillTime = 0; //上一次使用技能的时间
        public int m_nLastSkillSlot = -1;
        public int m_nOldLastSkillSlot = -1;

        public UseSkillMainBody(CharacterEntity character, int entityIndex)
        {
            mCharacter = character;
            m_nEntityIndex = entityIndex;
        }
    }
}
