/*
 * Holds the state of one skill in a quickbar slot: its id, level, config, cooldown and whether the
 * user can afford it. SetInfo binds the id and level to config data from BattleDataManager. Server
 * CD notices set the left and max cooldown through SetCDTimeByServe, and Update counts the left
 * time down each frame by the client delta time. FlushCostEnoughStatus compares HP, MP and AP with
 * a stage's costs, and the startCD and OnCostValidate callbacks tell a listener when a cooldown
 * starts or the cost status is refreshed.
 */
using System;
using Common;
using T3GameClient;
using Object = UnityEngine.Object;

namespace BattleModule
{
    public class SingleSkillLogic
    {
        public delegate void StartCDCallBack();
        /// <summary>
        /// SetCDTimeByServe invokes this only when the server reports time left; OnCostValidate is
        /// invoked on every cost refresh.
        /// </summary>
        public StartCDCallBack startCD;
        public delegate void CostValidate(bool validate);
        public CostValidate OnCostValidate;

        //--------属性-----------
        private int m_nSkillID = 0; //技能ID，为0表示没有技能
        private int m_nSkillLevel = 0; //技能等级
        /// <summary>
        /// Counts down by client delta time; any value at or below 0 means ready.
        /// </summary>
        private float m_fLeftCDTime = 0; //技能剩余CD时间(为0表示就绪)
        /// <summary>
        /// Full length of the current cooldown as set by the server, used as the divisor for the
        /// progress ratio.
        /// </summary>
        private float m_fCurMaxCDTime = 0; //技能剩余CD当前最大时间

        private bool m_bMasterFlag = false;//技能可用标记

        private bool m_bJustLearnFlag = false;//刚学习技能标记

        private int m_nActualLevel = 0;//实际技能等级

        private SkillCfgData m_CfgData; //配置数据
        private EmUseSkillEntity m_UserEntity = EmUseSkillEntity.eMainBody;
        private bool m_bCostEnough = true;

        private int m_nSlot = -1; //快捷栏号

        public int GetSlot()
        {
            return m_nSlot;
        }
        public int GetSkillID()
        {
            return m_nSkillID;
        }
        public int GetSkillLevel()
        {
            return m_nSkillLevel;
        }
        public bool IsCD()
        {
            return m_fLeftCDTime > 0;
        }
        public float GetLeftCDTime()
        {
            return m_fLeftCDTime;
        }
        public float GetMaxCDTime()
        {
            return m_fCurMaxCDTime;
        }
        public bool IfCostEnough()
        {
            return m_bCostEnough;
        }
        public SkillCfgData GetSkillCfgData()
        {
            return m_CfgData;
        }
        public SkillUIInfoData GetSkillUIInfoData()
        {
            if (m_CfgData != null)
            {
                return m_CfgData.m_UIInfoData;
            }
            return null;
        }
        
        /// <summary>
        /// 获取CD进度比
        /// </summary>
        /// <returns></returns>
        public float GetCDPercent()
        {
            // Ratio of time left: 3 s left of a 12 s cooldown gives 0.25; with time left but no
            // max, the result is 1 instead of a division by zero.
            if (m_fLeftCDTime <= 0)
            {
                return 0;
            }
            if (m_fCurMaxCDTime == 0)
            {
                return 1;
            }

            return m_fLeftCDTime / m_fCurMaxCDTime;
        }

        /// <summary>
        /// 获取当前技能的阶段数
        /// </summary>
        /// <returns>技能的阶段数</returns>
        public int GetSkillStageNum()
        {
            if (m_CfgData == null)
            {
                return 0;
            }
            return m_CfgData.m_nSkillCount;
        }

        /// <summary>
        /// 获取指定阶段的技能信息
        /// </summary>
        /// <param name="skillStage">技能阶段，即连招的第i次</param>
        /// <returns>指定阶段的技能信息</returns>
        public SkillUnitData GetSkillUnitData(int skillStage)
        {
            if (m_CfgData == null)
            {
                return null;
            }
            return m_CfgData.GetSkillUnitDataByIndex(skillStage);
        }

        /// <summary>
        /// 获取指定阶段的技能目标类型
        /// </summary>
        /// <param name="skillStage">技能阶段，即连招的第i次</param>
        /// <returns>技能的目标类型</returns>
        public TTargetType GetTargetType(int skillStage)
        {
            SkillUnitData skillUnitData = GetSkillUnitData(skillStage);
            if (skillUnitData == null)
            {
                return TTargetType.None;
            }

            return skillUnitData.GetTargetType();
        }

        /// <summary>
        /// 获取指定阶段的技能目标选择信息
        /// </summary>
        /// <param name="skillStage">技能阶段，即连招的第i次</param>
        /// <returns>技能目标选择数据块</returns>
        public SkillTargetSelectData GetTargetSelectData(int skillStage)
        {
            SkillUnitData skillUnitData = GetSkillUnitData(skillStage);
            if (skillUnitData == null)
            {
                return null;
            }
            return skillUnitData.GetTargetSelectData();
        }

        public bool MasterFlag
        {
            get { return m_bMasterFlag; }
            set { m_bMasterFlag = value; }
        }

        public bool JustLearnFlag
        {
            get { return m_bJustLearnFlag; }
            set { m_bJustLearnFlag = value; }
        }

        public int ActualLevel
        {
            get { return m_nActualLevel; }
            set { m_nActualLevel = value; }
        }

        public EmUseSkillEntity UserEntity
        {
            get { return m_UserEntity; }
            set { m_UserEntity = value; }
        }

        /// <summary>
        /// 设置信息
        /// </summary>
        public void SetInfo(int skillID, int level, int slot)
        {
            m_nSkillID = skillID;
            m_nSkillLevel = level;
            // The config can be null when no data exists for this id and level; the getters then
            // return null, 0 or None, and CanUseInMap returns false.
            m_CfgData = Singleton<BattleDataManager>.GetInstance().GetSkillCfgData(skillID, level);

            m_nSlot = slot;
        }

        /// <summary>
        /// 设置快捷号
        /// </summary>
        public void SetSlot(int slot)
        {
            m_nSlot = slot;
        }

        /// <summary>
        /// 当前地图下可否使用
        /// </summary>
        public bool CanUseInMap()
        {
            if (m_CfgData == null)
            {
                return false;
            }

            int nCurMapId = Singleton<GameClient>.GetInstance().MapID;
            // The skill is usable unless the current map id is in the config's list of limited map
            // ids.
            bool bLimit = BattleAsset.IfContainByInt(nCurMapId, m_CfgData.m_nLimitMapIds);
            return !bLimit;
        }

        /// <summary>
        /// CD时间由服务器驱动
        /// </summary>
        public void SetCDTimeByServe(float cdTime, float maxTime)
        {
            m_fLeftCDTime = cdTime;
            m_fCurMaxCDTime = maxTime; 
            // Setting a zero left time clears the cooldown without calling startCD.
            if (m_fLeftCDTime > 0 && startCD != null)
            {
                startCD();
            }
        }

        /// <summary>
        /// 刷新技能花费是否满足
        /// </summary>
        public void FlushCostEnoughStatus(int hp, int mp, int ap, int skillStage = 0)
        {
            SkillUnitData skillUnitData = GetSkillUnitData(skillStage);
            if (skillUnitData == null)
            {
                return;
            }

            // Any one of the three values below its cost marks the skill unaffordable; with no
            // stage data the previous status is kept and no callback fires.
            if (hp < skillUnitData.m_nCostHp || mp < skillUnitData.m_nCostMp || ap < skillUnitData.m_nCostAp)
            {
                m_bCostEnough = false;
            }
            else
            {
                m_bCostEnough = true;
            }

            if (OnCostValidate != null)
            {
                // The callback receives true when the cost is not met.
                OnCostValidate(!m_bCostEnough);
            }
        }

        /// <summary>
        /// 更新倒计时
        /// </summary>
        public void Update()
        {
            if (m_fLeftCDTime > 0)
            {
                m_fLeftCDTime -= Common.ClientTime.GetInstance().DeltaTime;
                // Only the tick that takes the time to zero or below notifies SkillManager, since
                // later ticks skip the countdown; skills whose user entity is not the main body
                // never notify.
                if (m_fLeftCDTime <= 0 && m_UserEntity == EmUseSkillEntity.eMainBody) //CD完成
                {
                    SkillManager.GetInstance().OnUserActionEnd(); //通知服务器ACTION完成
                }
            }
        }
    }
}
