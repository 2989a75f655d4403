/*
 * Keeps reusable pools of battle command records, per-target action groups and whole action
 * reports, and builds those objects from a server command act. Each Get method takes the oldest
 * pooled object or allocates a new one, and each Insert method clears an object and appends it to
 * its pool. Clearing cascades downward: ActionReport.Clear returns its CBattleAction objects, and
 * CBattleAction.Clear returns every BattleCmdInfo in its dictionary, so releasing one report
 * recycles its whole tree. ActionReport.BuildPart draws its pieces from the same pools while it
 * reads each command unit. ActionReport caches its skill config lookups until Clear.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZentaRix;
using T3GameClient;

namespace BattleModule
{
    /// <summary>
    /// Pools are plain lists used first-in first-out: Get takes index 0 and Insert appends, so a
    /// returned object is reused only after those already waiting. Once an object is inserted, its
    /// caller must stop using it, because the next Get can hand it out again.
    /// </summary>
    public class ActionReportClassDataManager : Singleton<ActionReportClassDataManager>
    {
        private List<BattleCmdInfo> m_NoUseBattleCmdInfoList = new List<BattleCmdInfo>();
        private List<CBattleAction> m_NoUseBattleActionList = new List<CBattleAction>();
        private List<ActionReport> m_NoUseActionReportList = new List<ActionReport>();

        /// <summary>
        /// Never returns null: with an empty pool it allocates a fresh BattleCmdInfo, whose slots
        /// start at 255.
        /// </summary>
        public BattleCmdInfo GetBattleCmdInfo()
        {
            BattleCmdInfo retActionInfo = null;
            if(m_NoUseBattleCmdInfoList != null &&
               m_NoUseBattleCmdInfoList.Count > 0)
            {
                retActionInfo = m_NoUseBattleCmdInfoList[0];
                m_NoUseBattleCmdInfoList.RemoveAt(0);
            }
            else
            {
                retActionInfo = new BattleCmdInfo();
            }
            return retActionInfo;
        }

        public void InsertBattleCmdInfo(BattleCmdInfo battleCmdInfo)
        {
            if(battleCmdInfo == null)
                return;
            // Clear runs before pooling, so a later GetBattleCmdInfo gets default fields. A null
            // argument is ignored.
            battleCmdInfo.Clear();
            if(m_NoUseBattleCmdInfoList != null)
                m_NoUseBattleCmdInfoList.Add(battleCmdInfo);
        }

        /// <summary>
        /// A pooled CBattleAction keeps its cleared target list and dictionary, so BuildPart
        /// allocates those only for a freshly made object.
        /// </summary>
        public CBattleAction GetBattleAction()
        {
            CBattleAction retBattleAction = null;
            if(m_NoUseBattleActionList != null &&
               m_NoUseBattleActionList.Count > 0)
            {
                retBattleAction = m_NoUseBattleActionList[0];
                m_NoUseBattleActionList.RemoveAt(0);
            }
            else
            {
                retBattleAction = new CBattleAction();
            }
            return retBattleAction;
        }

        public void InsertBattleAction(CBattleAction battleAction)
        {
            if(battleAction == null)
                return;
            // Clearing an action first sends each of its BattleCmdInfo entries to the command
            // pool, so this call also refills that pool.
            battleAction.Clear();
            if(m_NoUseBattleActionList != null)
                m_NoUseBattleActionList.Add(battleAction);
        }

        public ActionReport GetActionReport()
        {
            ActionReport retActionReport = null;
            if(m_NoUseActionReportList != null &&
               m_NoUseActionReportList.Count > 0)
            {
                retActionReport = m_NoUseActionReportList[0];
                m_NoUseActionReportList.RemoveAt(0);
            }
            else
            {
                retActionReport = new ActionReport();
            }
            return retActionReport;
        }

        public void InsertActionReport(ActionReport actionReport)
        {
            if(actionReport == null)
                return;
            // ActionReport.Clear passes its actions to InsertBattleAction, so one call here
            // recycles the report, its actions and their commands.
            actionReport.Clear();
            if(m_NoUseActionReportList != null)
                m_NoUseActionReportList.Add(actionReport);
        }

        /// <summary>
        /// Drops all pooled objects. Objects already handed out are unaffected and can still be
        /// inserted later.
        /// </summary>
        public void ClearAllClassData()
        {
            if(m_NoUseBattleCmdInfoList != null)
                m_NoUseBattleCmdInfoList.Clear();
            if(m_NoUseBattleActionList != null)
                m_NoUseBattleActionList.Clear();
            if(m_NoUseActionReportList != null)
                m_NoUseActionReportList.Clear();
        }
    }

    /// <summary>
    /// One command unit after BuildPart has classified it. m_target and m_src hold 255 when no slot
    /// is known. BuildPart fills m_target from the unit's entity and m_src from the report's source
    /// slot.
    /// </summary>
    public class BattleCmdInfo
    {
        public BattleCmdInfoType m_type;
        public PBCmdUnit m_pbData;
        public float m_fExcuteTime;
        public float m_fMoveSpd;
        public float m_fHitFlyStartHeight;
        public byte m_target = 255;
        public byte m_src = 255;

        /// <summary>
        /// Restores the same defaults as the field initialisers, including 255 for both slots.
        /// </summary>
        public void Clear()
        {
            m_src = 255;
            m_fExcuteTime = 0.0f;
            m_fMoveSpd = 0.0f;
            m_fHitFlyStartHeight = 0.0f;
            m_target = 255;
            m_type = BattleCmdInfoType.None;
            m_pbData = null;
        }
    }

    /// <summary>
    /// Holds one command act's hit targets, plus its stored commands keyed by target slot.
    /// </summary>
    public class CBattleAction
    {
        public List<byte> m_uTargetSlots;
        public Dictionary<byte, List<BattleCmdInfo>> m_BattleCmdDict;

        /// <summary>
        /// Valid when both collections exist and at least one of them holds an entry. An act with
        /// no HIT targets but some stored commands still counts as valid.
        /// </summary>
        public bool IsValid()
        {
            if(m_uTargetSlots == null || m_BattleCmdDict == null)
                return false;
            if(m_uTargetSlots.Count == 0 && m_BattleCmdDict.Count == 0)
                return false;
            return true;
        }

        /// <summary>
        /// Returns 255 when there is no target, the same marker BuildPart uses for an unresolved
        /// slot.
        /// </summary>
        public byte GetFirstTargetSlot()
        {
            if(m_uTargetSlots == null || m_uTargetSlots.Count == 0)
                return 255;
            return m_uTargetSlots[0];
        }

        /// <summary>
        /// Commands go back to the pool before the dictionary is cleared. The list and the
        /// dictionary themselves stay allocated for reuse.
        /// </summary>
        public void Clear()
        {
            if(m_uTargetSlots != null)
                m_uTargetSlots.Clear();
            if(m_BattleCmdDict == null)
                return;
            foreach(KeyValuePair<byte, List<BattleCmdInfo>> pair in m_BattleCmdDict)
            {
                List<BattleCmdInfo> cmdList = pair.Value;
                int nCnt = cmdList.Count;
                for(int i = 0; i < nCnt; i++)
                {
                    ActionReportClassDataManager.GetInstance().InsertBattleCmdInfo(cmdList[i]);
                }
            }
            m_BattleCmdDict.Clear();
        }
    }

    /// <summary>
    /// Everything received for one report: the skill used, its source slot and dataset id, and one
    /// CBattleAction per command act that produced targets or stored commands.
    /// </summary>
    public class ActionReport
    {
        public uint m_uSrcDatasetID;
        public int m_nID;
        public int m_nLevel;
        public int m_nSkillIndex;
        public List<CBattleAction> m_Actions;
        /// <summary>
        /// Set only by a UseDelaySkill unit whose entity was found.
        /// </summary>
        private bool m_IsDelaySkill;
        /// <summary>
        /// Nonzero only after a UseBootSkill or UseDelaySkill unit with a nonzero third parameter.
        /// IsContinueSkill and GetSkillUnitData key on it.
        /// </summary>
        private int m_nBootSkillLogicID;
        /// <summary>
        /// Zero means unset. BuildPart stamps it once, with realtimeSinceStartup, on the first
        /// non-empty act.
        /// </summary>
        public float m_fOccurTime;
        private bool m_IsTotem;
        private string m_SheetName;
        /// <summary>
        /// The three cached lookups below are filled by their getters, which keep a non-null result
        /// until Clear.
        /// </summary>
        private SkillCfgData _SkillCfgData;
        private SkillUnitData _SkillUnitData;
        private SkillExpression _SkillExpression;
        public byte m_uSrcSlot = 255;

        /// <summary>
        /// Reads one command act into a new CBattleAction and updates the report's skill fields.
        /// Units are handled in list order, and the order matters. A logic command takes m_src from
        /// m_uSrcSlot and its move values from GetSkillExpression, so both reflect only the skill
        /// units seen earlier in the list. The expression cache also keeps the first non-null
        /// result it finds. A null or empty act changes nothing, not even m_fOccurTime.
        /// </summary>
        public void BuildPart(PBCmdAct cmdAct)
        {
            if(cmdAct == null)
                return;
            List<PBCmdUnit> cmdUnitList = cmdAct.cmd_list;
            if(cmdUnitList == null || cmdUnitList.Count == 0)
                return;
            if(m_fOccurTime == 0.0f)
                m_fOccurTime = Time.realtimeSinceStartup;
            if(m_Actions == null)
                m_Actions = new List<CBattleAction>();

            CBattleAction battleAction = ActionReportClassDataManager.GetInstance().GetBattleAction();
            if(battleAction.m_uTargetSlots == null)
                battleAction.m_uTargetSlots = new List<byte>();
            if(battleAction.m_BattleCmdDict == null)
                battleAction.m_BattleCmdDict = new Dictionary<byte, List<BattleCmdInfo>>();

            for(int i = 0; i < cmdUnitList.Count; i++)
            {
                PBCmdUnit cmdUnit = cmdUnitList[i];
                if(cmdUnit == null)
                    continue;
                BattleCmdInfo battleCmd = ActionReportClassDataManager.GetInstance().GetBattleCmdInfo();
                EntityCL entity = null;
                // A dataset id of zero skips the entity lookup and leaves m_target at 255. An id
                // with no matching entity has the same result.
                if(cmdUnit.datasetID != 0)
                {
                    entity = EntityManager.GetInstance().GetEntityByDatasetId(cmdUnit.datasetID);
                    if(entity != null)
                        battleCmd.m_target = entity.GetSlot();
                }

                switch(cmdUnit.ActionID)
                {
                case EFightAction.UseSkill:
                    // The source slot is the slot of the skill unit's own entity, or 255 if that
                    // entity wasn't found. Parameters map by position: Param {1001, 3} gives ID
                    // 1001, level 3 and skill index 0.
                    m_uSrcSlot = battleCmd.m_target;
                    m_uSrcDatasetID = cmdUnit.datasetID;
                    m_nID = cmdUnit.Param.Count > 0 ? cmdUnit.Param[0] : 0;
                    m_nLevel = cmdUnit.Param.Count > 1 ? cmdUnit.Param[1] : 0;
                    m_nSkillIndex = cmdUnit.Param.Count > 2 ? cmdUnit.Param[2] : 0;
                    SetSrcEntityFlags(entity);
                    break;
                case EFightAction.UseBootSkill:
                case EFightAction.UseDelaySkill:
                    m_uSrcSlot = battleCmd.m_target;
                    m_uSrcDatasetID = cmdUnit.datasetID;
                    // Only the third parameter is read here. The entity flags are set only when
                    // the entity was found.
                    m_nBootSkillLogicID = cmdUnit.Param.Count > 2 ? cmdUnit.Param[2] : 0;
                    if(entity == null)
                        break;
                    SetSrcEntityFlags(entity);
                    if(cmdUnit.ActionID == EFightAction.UseDelaySkill)
                        m_IsDelaySkill = true;
                    break;
                case EFightAction.HIT:
                    // HIT only collects distinct resolved targets. The command gets no pb data, so
                    // AddbattleCmdToManager does not store it.
                    if(battleCmd.m_target != 255 && !battleAction.m_uTargetSlots.Contains(battleCmd.m_target))
                        battleAction.m_uTargetSlots.Add(battleCmd.m_target);
                    break;
                case EFightAction.Hurt:
                case EFightAction.Cure:
                case EFightAction.AbSorbHp:
                case EFightAction.Dodge:
                case EFightAction.PoDun:
                case EFightAction.CureMp:
                    // Show commands keep the unit for later display. Only these cases and the
                    // Logic group set m_pbData, so only they end up in the dictionary.
                    battleCmd.m_type = BattleCmdInfoType.Show;
                    battleCmd.m_pbData = cmdUnit;
                    break;
                case EFightAction.AddBuff:
                case EFightAction.RemoveBuff:
                case EFightAction.BeatBack:
                case EFightAction.Assault:
                case EFightAction.BeTaunt:
                case EFightAction.BeginBoot:
                case EFightAction.EndBoot:
                case EFightAction.WinkMove:
                case EFightAction.FlushBuff:
                    // Logic commands record the report's current source slot before BuildLogicCmd
                    // picks a move speed or height from the skill expression.
                    battleCmd.m_type = BattleCmdInfoType.Logic;
                    battleCmd.m_pbData = cmdUnit;
                    battleCmd.m_src = m_uSrcSlot;
                    BuildLogicCmd(battleCmd, cmdUnit.ActionID);
                    break;
                case EFightAction.Dead:
                    // Dead runs at once. AddbattleCmdToManager then leaves it out of the
                    // dictionary through its ExcuteAtOnce check.
                    battleCmd.m_type = BattleCmdInfoType.ExcuteAtOnce;
                    battleCmd.m_pbData = cmdUnit;
                    CharacterEntity.ExcuteBattleCmdReally(battleCmd);
                    break;
                default:
                    break;
                }
                AddbattleCmdToManager(battleCmd, battleAction.m_BattleCmdDict);
                // Called for every non-null unit, with the source slot and dataset id as they
                // stand so far.
                PetAIController.GetInstance().FlushPetHateValue(m_uSrcSlot, m_uSrcDatasetID, cmdUnit);
            }
            // An act with no targets and no stored commands is not added to m_Actions.
            if(battleAction.IsValid())
                m_Actions.Add(battleAction);
        }

        /// <summary>
        /// An Fx entity marks the report as a totem skill, which switches GetSkillExpression to the
        /// totem expression. A pet records its sheet name for GetSkillUnitData.
        /// </summary>
        private void SetSrcEntityFlags(EntityCL entity)
        {
            if(entity == null)
                return;
            if(entity.IsFxEntity())
                m_IsTotem = true;
            if(entity.IsPet())
                m_SheetName = entity.GetEntitySheetName();
        }

        /// <summary>
        /// Move speeds come from the expression: hit-back speed for BeatBack, and charge speed for
        /// Assault and WinkMove. With no expression the speed keeps its current value, which is 0
        /// on a pooled command. Those three actions then call into CharacterEntity with false.
        /// AddBuff and FlushBuff only take the hit-fly start height, which is 0 without an
        /// expression. Other logic actions get nothing here.
        /// </summary>
        private void BuildLogicCmd(BattleCmdInfo battleCmd, EFightAction actionID)
        {
            SkillExpression skillExpression = GetSkillExpression();
            switch(actionID)
            {
            case EFightAction.BeatBack:
                if(skillExpression != null)
                    battleCmd.m_fMoveSpd = skillExpression.m_fHitBackSpd;
                CharacterEntity.PushCharacterEntity(battleCmd, false);
                break;
            case EFightAction.Assault:
                if(skillExpression != null)
                    battleCmd.m_fMoveSpd = skillExpression.m_fChargeSpd;
                CharacterEntity.Charge(battleCmd, false);
                break;
            case EFightAction.WinkMove:
                if(skillExpression != null)
                    battleCmd.m_fMoveSpd = skillExpression.m_fChargeSpd;
                CharacterEntity.FlashMove(battleCmd, false);
                break;
            case EFightAction.AddBuff:
            case EFightAction.FlushBuff:
                battleCmd.m_fHitFlyStartHeight = (skillExpression != null) ? skillExpression.m_fHitFlyStartHeight : 0.0f;
                break;
            }
        }

        /// <summary>
        /// Groups commands by m_target and creates a list for each new slot, so all commands
        /// without a target share key 255. Commands without pb data, or marked ExcuteAtOnce, are
        /// skipped.
        /// </summary>
        private void AddbattleCmdToManager(BattleCmdInfo battleCmd, Dictionary<byte, List<BattleCmdInfo>> dict)
        {
            if(dict == null || battleCmd == null || battleCmd.m_pbData == null)
                return;
            if(battleCmd.m_type == BattleCmdInfoType.ExcuteAtOnce)
                return;
            List<BattleCmdInfo> cmdList = null;
            if(!dict.TryGetValue(battleCmd.m_target, out cmdList))
            {
                cmdList = new List<BattleCmdInfo>();
                dict.Add(battleCmd.m_target, cmdList);
            }
            cmdList.Add(battleCmd);
        }

        /// <summary>
        /// Returns every action, and through it every command, to the pools. Resets all fields but
        /// keeps the m_Actions list object.
        /// </summary>
        public void Clear()
        {
            m_uSrcSlot = 255;
            m_uSrcDatasetID = 0;
            m_nID = 0;
            m_nLevel = 0;
            m_nSkillIndex = 0;
            if(m_Actions != null)
            {
                int nCnt = m_Actions.Count;
                for(int i = 0; i < nCnt; i++)
                {
                    ActionReportClassDataManager.GetInstance().InsertBattleAction(m_Actions[i]);
                }
                m_Actions.Clear();
            }
            m_IsDelaySkill = false;
            m_nBootSkillLogicID = 0;
            m_fOccurTime = 0.0f;
            m_IsTotem = false;
            m_SheetName = null;
            _SkillCfgData = null;
            _SkillUnitData = null;
            _SkillExpression = null;
        }

        /// <summary>
        /// Returns null when the entity at m_uSrcSlot is missing or is not a CharacterEntity.
        /// </summary>
        public CharacterEntity GetSrcEntity()
        {
            return EntityManager.GetInstance().GetEntity(m_uSrcSlot) as CharacterEntity;
        }

        /// <summary>
        /// Uses the first target of the first action only, or 255.
        /// </summary>
        public byte GetFirstTargetSlot()
        {
            if(m_Actions == null || m_Actions.Count == 0)
                return 255;
            return m_Actions[0].GetFirstTargetSlot();
        }

        /// <summary>
        /// Looked up by m_nID and m_nLevel, so it depends on a UseSkill unit having set them. A
        /// null result is not cached and is looked up again on the next call.
        /// </summary>
        public SkillCfgData GetSkillCfgData()
        {
            if(_SkillCfgData == null)
                _SkillCfgData = BattleDataManager.GetInstance().GetSkillCfgData(m_nID, m_nLevel);
            return _SkillCfgData;
        }

        public SkillUnitData GetSkillUnitData()
        {
            // Lookup order: boot skill logic id if nonzero, then the pet sheet name, then the unit
            // at m_nSkillIndex. The result is cached until Clear.
            if(_SkillUnitData != null)
                return _SkillUnitData;
            // A boot skill logic id reads the SkillUnit config directly with level 0, without
            // using the skill config or the sheet name.
            if(m_nBootSkillLogicID != 0)
            {
                _SkillUnitData = BattleDataManager.GetInstance().GetConfigData(BattleCfgType.SkillUnit, m_nBootSkillLogicID, 0) as SkillUnitData;
                return _SkillUnitData;
            }
            SkillCfgData skillCfgData = GetSkillCfgData();
            if(skillCfgData == null)
                return null;
            if(!string.IsNullOrEmpty(m_SheetName))
                _SkillUnitData = skillCfgData.GetSkillUnitData(m_SheetName);
            // Reached when there is no sheet name, or when the sheet name lookup found nothing.
            if(_SkillUnitData == null)
                _SkillUnitData = skillCfgData.GetSkillUnitDataByIndex(m_nSkillIndex);
            return _SkillUnitData;
        }

        /// <summary>
        /// Totem reports switch to the expression's totem variant, which may be null. Only a
        /// non-null result stays cached, so a null one is looked up again on the next call.
        /// </summary>
        public SkillExpression GetSkillExpression()
        {
            if(_SkillExpression != null)
                return _SkillExpression;
            SkillUnitData skillUnitData = GetSkillUnitData();
            if(skillUnitData == null)
                return null;
            _SkillExpression = skillUnitData.m_ExpressionData;
            if(m_IsTotem && _SkillExpression != null)
                _SkillExpression = _SkillExpression.m_TotemExpressionData;
            return _SkillExpression;
        }

        public bool IsDelaySkill()
        {
            return m_IsDelaySkill;
        }

        public bool IsTotemSkill()
        {
            return m_IsTotem;
        }

        /// <summary>
        /// A boot or delay skill counts as continuing when its third parameter was nonzero.
        /// </summary>
        public bool IsContinueSkill()
        {
            return m_nBootSkillLogicID != 0;
        }
    }
}
