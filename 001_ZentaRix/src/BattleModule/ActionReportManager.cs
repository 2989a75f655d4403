/*
 * Queues action reports built from server reports, plays them back each frame, and then runs timed
 * battle commands. ReceiveActionReport builds one pooled ActionReport from every command act and
 * appends it to the queue. Update first tries each queued report. Finished reports go back to the
 * pool, while blocked reports stay queued and are grouped by source slot. When a slot has three or
 * more blocked reports, they are run without expression so that slot's backlog is forced through.
 * Update then runs the commands added by AddBattleCmd whose time has come, or all of them once
 * twenty are waiting.
 */
using System;
using System.Collections.Generic;

using ZentaRix;
using Common;
using UnityEngine;
using T3GameClient;

namespace BattleModule
{
    public class ActionReportManager : Singleton<ActionReportManager>
    {
        /// <summary>
        /// Groups blocked reports by source slot. The grouping is rebuilt on every Update.
        /// </summary>
        public class CLeftActionReport
        {
            public byte m_uSrcSlot;
            public List<ActionReport> m_ActionReportList;
            public CLeftActionReport()
            {
                m_ActionReportList = new List<ActionReport>();
                m_uSrcSlot = 0;
            }
        }

        /// <summary>
        /// Number of blocked reports for one slot at which DoLeftActionReport forces them through.
        /// </summary>
        private const int C_MAX_LEFT_CNT = 3;

        /// <summary>
        /// Number of pending commands at which ExcuteBattleCmdUpdate runs every command regardless
        /// of its time.
        /// </summary>
        private const int C_MAX_BATTLE_CMD_CNT = 20;

        /// <summary>
        /// Scratch fields shared by the update loops. They carry no meaning between calls.
        /// </summary>
        private bool m_bTmp = false;

        private ActionReport mTmpActionReport = null;

        private List<ActionReport> m_ActionReportList = null;

        /// <summary>
        /// Created on first use, so callers never see a null queue.
        /// </summary>
        private List<ActionReport> ActionReportList
        {
            get
            {
                if(m_ActionReportList == null)
                    m_ActionReportList = new List<ActionReport>();
                return m_ActionReportList;
            }
        }

        private List<CLeftActionReport> m_LeftActionReportList = null;

        private List<BattleCmdInfo> m_BattleCmdList = null;

        /// <summary>
        /// Empties the queues without returning reports or commands to the pools.
        /// </summary>
        public void Clear()
        {
            ActionReportList.Clear();
            if(m_LeftActionReportList != null)
                m_LeftActionReportList.Clear();
            if(m_BattleCmdList != null)
                m_BattleCmdList.Clear();
        }

        /// <summary>
        /// All command acts go into one report, so its m_Actions holds one entry per productive
        /// act, in order. The report is queued even if no act added anything.
        /// </summary>
        public void ReceiveActionReport(PBReport pbReport)
        {
            if(pbReport == null)
                return;
            uint datasetId = (uint)pbReport.src;
            PBCmdActAll cmdActAll = pbReport.all_cmd_list;
            if(cmdActAll == null)
                return;
            PBCmdAct cmdAct = null;
            ActionReport actionReport = null;
            List<PBCmdAct> cmdActList = cmdActAll.all_cmd_list;
            actionReport = ActionReportClassDataManager.GetInstance().GetActionReport();
            for(int i = 0; i < cmdActList.Count; i++)
            {
                cmdAct = cmdActList[i];
                actionReport.BuildPart(cmdAct);
            }
            ActionReportList.Add(actionReport);
        }

        /// <summary>
        /// Reports run before commands, so any command added while reports play is checked in the
        /// same Update.
        /// </summary>
        public void Update()
        {
            ActionReportExcuteUpdate();
            ExcuteBattleCmdUpdate();
        }

        /// <summary>
        /// Runs every queued report without expression, whatever each result is, and then empties
        /// the queue.
        /// </summary>
        public void DoAllActionReport()
        {
            for(int i = 0; i < ActionReportList.Count; i++)
            {
                ExecuteActionReport(ActionReportList[i], false);
            }
            ActionReportList.Clear();
        }

        /// <summary>
        /// Walks the queue in arrival order. After RemoveAt, i-- keeps the loop on the element that
        /// moved into slot i. Reports that return false stay queued and are grouped for
        /// DoLeftActionReport.
        /// </summary>
        private void ActionReportExcuteUpdate()
        {
            ClearLeftActionReport();
            for(int i = 0; i < ActionReportList.Count; i++)
            {
                mTmpActionReport = ActionReportList[i];
                m_bTmp = ExecuteActionReport(mTmpActionReport);
                if(!m_bTmp)
                    AddLeftActionReport(mTmpActionReport);
                else
                {
                    ActionReportClassDataManager.GetInstance().InsertActionReport(mTmpActionReport);
                    ActionReportList.RemoveAt(i);
                    i--;
                }
            }
            DoLeftActionReport();
        }

        private void ClearLeftActionReport()
        {
            if(m_LeftActionReportList == null)
                m_LeftActionReportList = new List<CLeftActionReport>();
            else
                m_LeftActionReportList.Clear();
        }

        /// <summary>
        /// Adds the report to its slot's group, creating the group the first time the slot is seen.
        /// Does nothing until ClearLeftActionReport has created the list.
        /// </summary>
        private void AddLeftActionReport(ActionReport actionReport)
        {
            if(m_LeftActionReportList == null || actionReport == null)
                return;
            CLeftActionReport leftAction = null;
            for(int i = 0; i < m_LeftActionReportList.Count;i++)
            {
                leftAction = m_LeftActionReportList[i];
                if(actionReport.m_uSrcSlot == leftAction.m_uSrcSlot)
                {
                    leftAction.m_ActionReportList.Add(actionReport);
                    return ;
                }
            }
            leftAction = new CLeftActionReport();
            leftAction.m_uSrcSlot = actionReport.m_uSrcSlot;
            leftAction.m_ActionReportList.Add(actionReport);
            m_LeftActionReportList.Add(leftAction);
        }

        /// <summary>
        /// Example: if three reports from slot 2 are blocked this frame, they reach C_MAX_LEFT_CNT
        /// and are all retried with bShowExpression false. A slot with only two blocked reports
        /// waits another frame.
        /// </summary>
        private void DoLeftActionReport()
        {
            if(m_LeftActionReportList == null)
                return;
            CLeftActionReport leftAction = null;
            for(int i = 0; i < m_LeftActionReportList.Count; i++)
            {
                leftAction = m_LeftActionReportList[i];
                if(leftAction.m_ActionReportList.Count < C_MAX_LEFT_CNT)
                    continue;
                ExecuteActionReportList(leftAction.m_ActionReportList, false);
            }
        }

        /// <summary>
        /// Reports that succeed are pooled and removed from the main queue by reference. Reports
        /// that fail stay queued for the next Update.
        /// </summary>
        private void ExecuteActionReportList(List<ActionReport> list, bool bShowExpression = true)
        {
            if(list == null)
                return;
            for(int i = 0; i < list.Count; i++)
            {
                mTmpActionReport = list[i];
                m_bTmp = ExecuteActionReport(mTmpActionReport, bShowExpression);
                if(m_bTmp)
                {
                    ActionReportClassDataManager.GetInstance().InsertActionReport(mTmpActionReport);
                    ActionReportList.Remove(mTmpActionReport);
                }
            }
        }

        // bShowExpression: 是否表现
        private bool ExecuteActionReport(ActionReport actionReport, bool bShowExpression = true)
        {
            // True means the report is finished and may be pooled, and false keeps it queued. A
            // null report counts as finished.
            if(actionReport == null)
                return true;
            CharacterEntity charEntity = null;
            charEntity = actionReport.GetSrcEntity();
            if(charEntity != null)
            {
                // A hidden source, or any entity not being visible, turns expression off. That
                // also skips the position check below.
                if(charEntity.IsHided || !EntityManager.GetInstance().IsAllEntityVisible())
                {
                    bShowExpression = false;
                }
                if(bShowExpression && charEntity.IfHasPositionPropertyAndSetFlag(actionReport))
                {
                    return false;
                }
                SkillUnitData skillUnitData = actionReport.GetSkillUnitData();
                // Without skill unit data the report is dropped unplayed, even if it carries
                // actions.
                if(skillUnitData == null)
                    return true;
                SkillExpression skillExpression = actionReport.GetSkillExpression();
                // The entity can refuse the report for now. Returning false retries it on the next
                // frame.
                if(!charEntity.JudgeActionReportIfCanExecute(skillExpression, bShowExpression, skillUnitData.m_nID, actionReport))
                    return false;
                // 显示角色技能名
                if(bShowExpression && !actionReport.IsContinueSkill())
                {
                    ShowUserSkillName(charEntity, skillExpression);
                    ShowUserPetSkillName(charEntity, actionReport.GetSkillCfgData());
                }
                // With no expression the source is set to CannotMove.
                charEntity.m_AllowMoveType = (skillExpression != null) ? skillExpression.m_AllowMoveType : EmAllowMoveType.CannotMove;
                // 非延时时攻击时，才响应特效及子弹
                if(bShowExpression && !actionReport.IsDelaySkill())
                {
                    // Effects, hard-straight time and the forward step need a source slot other
                    // than 0, or a continuing skill.
                    if(actionReport.m_uSrcSlot != 0 || actionReport.IsContinueSkill())
                    {
                        charEntity.ShowSkillEffect(skillExpression, actionReport.GetFirstTargetSlot());
                        charEntity.SetHardStraight(skillUnitData.m_fHardStraight);
                        charEntity.AttackWalkFront(skillExpression);
                    }
                }
                List<CBattleAction> actionList = actionReport.m_Actions;
                if(actionList == null)
                    return true;
                bool bNeedAfter = false;
                // bNeedAfter is passed to GenerateBullets only for source slot 0 on a skill that
                // is not continuing.
                if(actionReport.m_uSrcSlot == 0 && !actionReport.IsContinueSkill())
                    bNeedAfter = true;
                if(!actionReport.IsDelaySkill() && skillUnitData.m_fDelay > 0.0f && !actionReport.IsTotemSkill())// 如果有延时，则在收到伤害时表现
                {
                    // Such a report counts as finished here, so this method never plays its
                    // actions.
                    return true;
                }
                // Each action index i goes to both GenerateBullets and DoActions, so the bullets
                // and results of the same act share an index.
                for(int i = 0; i < actionList.Count; i++)
                {
                    charEntity.GenerateBullets(skillExpression, actionList[i].m_uTargetSlots, i, bShowExpression, bNeedAfter);
                    CharacterEntity.DoActions(actionReport.m_uSrcSlot, i, actionList[i], bShowExpression);
                }
            }
            else
            {
                // Without a source entity there are no skill lookups, bullets or effects, only the
                // actions, run with the given expression flag.
                List<CBattleAction> actionList = actionReport.m_Actions;
                if(actionList == null)
                    return true;
                for(int i = 0; i < actionList.Count; i++)
                {
                    CharacterEntity.DoActions(actionReport.m_uSrcSlot, i, actionList[i], bShowExpression);
                }
            }
            return true;
        }

        private void ShowUserSkillName(CharacterEntity character, SkillExpression skillExpression)
        {
            // Posts the skill name as a client event only for the user's character and only when
            // the name is non-empty.
            if(character == null || !character.IsUser() ||
               skillExpression == null)
            {
                return ;
            }
            string str = skillExpression.m_SkillNameText;
            if(string.IsNullOrEmpty(str))
                return ;
            ClientEvent clientEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEShowUserSkillName);
            if(clientEvent != null)
            {
                clientEvent.AddParameter(str);
            }
        }

        private void ShowUserPetSkillName(CharacterEntity character, SkillCfgData skillCfgData)
        {
            if(character == null || !character.IsPet() ||
               skillCfgData == null)
            {
                return ;
            }
            PetEntity pet = character as PetEntity;
            // Only pets with mPlayerSlot 0 show a float text, and a skill whose special id matches
            // skill logic 7's skill id is skipped.
            if(pet == null || pet.mPlayerSlot != 0)
                return ;
            SingleSkillLogic singleSkillLogic = SkillManager.GetInstance().GetSingleSkillLogic(7);
            if(singleSkillLogic != null && singleSkillLogic.GetSkillID() == skillCfgData.m_nSecialID)
                return ;
            SkillUIInfoData skillUIInfoData = skillCfgData.m_UIInfoData;
            if(skillUIInfoData == null || string.IsNullOrEmpty(skillUIInfoData.m_sSkillName))
                return ;
            CharacterEntity.SendFloatTextInfo(character.GetSlot(), skillUIInfoData.m_sSkillName, 0.0f, "PetUseSkill");
        }

        public void AddBattleCmd(BattleCmdInfo battleCmd)
        {
            // Null commands are ignored, and the list is created on the first add.
            if(battleCmd == null)
                return;
            if(m_BattleCmdList == null)
                m_BattleCmdList = new List<BattleCmdInfo>();
            m_BattleCmdList.Add(battleCmd);
        }

        /// <summary>
        /// Runs each command whose m_fExcuteTime is at or before Time.time, returns it to the pool
        /// and removes it. i-- keeps the index on the element that shifted into place. Example:
        /// with times 1.0 and 3.0 at Time.time 2.0, only the first command runs.
        /// </summary>
        private void ExcuteBattleCmdUpdate()
        {
            if(m_BattleCmdList == null)
                return;
            if(m_BattleCmdList.Count >= C_MAX_BATTLE_CMD_CNT)
            {
                DoAllLeftBattleCmd();
                return ;
            }
            BattleCmdInfo battleCmd = null;
            for(int i = 0; i < m_BattleCmdList.Count; i++)
            {
                battleCmd = m_BattleCmdList[i];
                if(battleCmd == null || Time.time < battleCmd.m_fExcuteTime)
                {
                    continue;
                }
                // 真正执行
                CharacterEntity.ExcuteBattleCmdReally(battleCmd);
                ActionReportClassDataManager.GetInstance().InsertBattleCmdInfo(battleCmd);
                m_BattleCmdList.RemoveAt(i);
                i--;
            }
        }

        private void DoAllLeftBattleCmd()
        {
            if(m_BattleCmdList == null)
                return ;
            // Runs every pending command in list order, ignoring m_fExcuteTime, and then clears
            // the list.
            int nCnt = m_BattleCmdList.Count;
            for(int i = 0; i < nCnt; i++)
            {
                CharacterEntity.ExcuteBattleCmdReally(m_BattleCmdList[i]);
            }
            m_BattleCmdList.Clear();
        }
    }
}
