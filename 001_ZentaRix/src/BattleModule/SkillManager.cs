/*
 * Holds the player's learned skill data from server messages and turns it into one runtime list of
 * SingleSkillLogic entries: player bar skills, the normal attack, battle pet skills and the magic
 * weapon skill. A cast runs UseSkill(slot, entityIndex), which picks a UseSkillMainBody (index 0
 * is the user), advances its combo stage and checks readiness. SetMousePosition then fixes the aim
 * point and selection, ComputeTargets fills the shared static target buffers, and SendFightRequest
 * sends the request before client CD and local effects start. Update ticks every skill and the
 * per-body client CD; when the user's CD runs out, OnUserActionEnd retries a queued or auto slot.
 * FlushPlayerSkillList and OnFlushBattlePetSkillList each replace m_SkillList wholesale and copy
 * the other owner's entries back in, so neither rebuild drops the other's skills.
 */
using System;
using System.Collections.Generic;
using ZentaRix;
using Common;
using UnityEngine;
using T3GameClient;
using BellaZo;
using LorvoNor;


namespace BattleModule
{
    /// <summary>
    /// One shared instance through Singleton; apart from the static target buffers and pre-show
    /// data, all state below lives on that instance and is read across calls.
    /// </summary>
    public class SkillManager : T3GameClient.Singleton<SkillManager>
    {
        /// <summary>
        /// Each Add is preceded by a Remove of the same handler on the same event, so constructing
        /// again does not stack a second registration of a method.
        /// </summary>
        public SkillManager()
        {
            // 宠物技能变更
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEBattlePetRefresh, OnFlushBattlePetSkillList);
            // Pet refresh rebuilds the pet part of m_SkillList through OnFlushBattlePetSkillList.
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEBattlePetRefresh, OnFlushBattlePetSkillList);
            // 宠物血量、蓝量变更时，刷新宠物技能消耗是否足够
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEBattlePetHPChanged, FlushPetSkillCostIfEnough);
            // HP and MP changes both route to FlushPetSkillCostIfEnough, which rereads the pet's
            // bars and rechecks cost only for BattlePet skills.
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEBattlePetHPChanged, FlushPetSkillCostIfEnough);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEBattlePetMPChanged, FlushPetSkillCostIfEnough);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEBattlePetMPChanged, FlushPetSkillCostIfEnough);

            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEMagicWeaponAdorn, FlushMagicWeaponSkill);
            // Adorning a magic weapon rebuilds or removes the MagicWeapon slot entry.
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEMagicWeaponAdorn, FlushMagicWeaponSkill);

            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUSEITEMEX, UseItem);
            // The item-use event carries a sheet ID and a buy flag, read by the
            // UseItem(ClientEvent) overload.
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUSEITEMEX, UseItem);
        }

        /// <summary>
        /// Player bar size: when fewer than this many skills are learned, GeneratePlayerSkillList
        /// pads the list with unlearned skills up to this count.
        /// </summary>
        public const int C_SKILL_SLOT_CNT = 4;
        /// <summary>
        /// Upper bound on area targets gathered by GetValidTargetList; also the starting capacity
        /// of mTargetIDSet.
        /// </summary>
        const int C_MAX_TARGET_CNT = 10;
        const float C_USE_MEDICINE_INTERVAL = 6f;
        /// <summary>
        /// Seconds put on a body by StartClientCDTime after each successful cast; while above zero,
        /// UseSkill only queues the slot.
        /// </summary>
        const float C_CLIENT_CD_TIME = 0.5f;
        /// <summary>
        /// Compared against the Time.time gap between uses of the same slot in
        /// GetCurrentSkillStage.
        /// </summary>
        const float C_CONTINUE_INTERVAL_TIME = 1.5f;//1.5秒内用连续施法
        /// <summary>
        /// Byte value used in Selection to mean no target is chosen.
        /// </summary>
        const byte C_TARGET_NONE = 255;
        /// <summary>
        /// Dataset IDs of the targets of the current cast; static and reused, cleared at the start
        /// of each ComputeTargets and sent with the fight request.
        /// </summary>
        static QuickList<uint> mTargetIDSet = new QuickList<uint>(C_MAX_TARGET_CNT);
        /// <summary>
        /// Entity slots kept parallel to mTargetIDSet; ShowExpression uses them to spawn local
        /// bullets.
        /// </summary>
        static List<byte> mTargetSlotList = new List<byte>();

        /// <summary>
        /// Unit data ID of the last expression shown locally, -1 until the first cast.
        /// </summary>
        public static int m_nPreShowExpressionSkillLogicId = -1;
        /// <summary>
        /// Slots that received locally generated bullets on the last cast; queried by
        /// IfPreShowExpression.
        /// </summary>
        public static List<byte> mPreShowExpressionTargetSlots = new List<byte>();
        /// <summary>
        /// Number of pet skills added on the last pet rebuild, reset to zero before counting.
        /// </summary>
        public static int s_nPetSkillCnt = 0;

        public float mfCanUseMedicineTime = 0;

        #region Prompt Property
        /// <summary>
        /// When true, PromptFindNoTarget shows a message if target search ends with no selection.
        /// </summary>
        bool mNeedPromptNoTarget = false;
        public bool NeedPromptNoTarget { get { return mNeedPromptNoTarget; } set { mNeedPromptNoTarget = value; } }
        /// <summary>
        /// When true, PromptTargetBySpecialBattleStatus explains why a chosen hostile target cannot
        /// be hit.
        /// </summary>
        bool mNeedPromptSpecialBattleStatus;
        public bool NeedPromptSpecialBattleStatus { get { return mNeedPromptSpecialBattleStatus; } set { mNeedPromptSpecialBattleStatus = value; } }
        #endregion

        #region SkillData
        /// <summary>
        /// One entry per active skill ID of the user's school, level 0 meaning not learned; list
        /// order is the learn order used for slot filling and GetSingleSkillLogicByLearnSort.
        /// </summary>
        public List<PBSkillInfo> m_InitiativeSkillList = new List<PBSkillInfo>();
        /// <summary>
        /// Passive counterpart of the initiative list, built the same way in Init.
        /// </summary>
        public List<PBSkillInfo> m_PassiviteSkillList = new List<PBSkillInfo>();
        /// <summary>
        /// Server-sent slot assignments, searched by skill ID in GetPlayerSlot.
        /// </summary>
        public List<PBSkillEquip> m_SkillEquipList = new List<PBSkillEquip>();

        /// <summary>
        /// While true, every player skill built or walked has MasterFlag cleared, so UseSkill
        /// refuses them.
        /// </summary>
        public bool m_bFirstFBTeach = false;
        public bool FirstFBTeachFlag { get { return m_bFirstFBTeach; } }

        /// <summary>
        /// Runtime skills of all owners; slot and ID lookups are linear and return the first match.
        /// </summary>
        private List<SingleSkillLogic> m_SkillList = new List<SingleSkillLogic>();
        #endregion

        #region logic property
        /// <summary>
        /// User entity captured in Init or UserCreatedSuccessed; its attack mode and target type
        /// drive target search.
        /// </summary>
        UserEntity mUser = null;
        /// <summary>
        /// Set at the start of each UseSkill call and read by the helper methods of that cast; it
        /// keeps its last value afterwards.
        /// </summary>
        CharacterEntity mCurrentUser = null;
        /// <summary>
        /// Body of the caster for the current cast, holding combo stage, queued slot and auto
        /// state.
        /// </summary>
        UseSkillMainBody mCurrentMainBody = null;
        /// <summary>
        /// Pet AI passed into UseSkill, kept only for that call so ValidRange can ask it to close
        /// distance.
        /// </summary>
        PetAttackAI m_TempPetAttackAI = null;
        /// <summary>
        /// Bodies indexed by entity index; only indices 0 and 1 exist.
        /// </summary>
        UseSkillMainBody[] mUseSkillMainBody = new UseSkillMainBody[2];
        /// <summary>
        /// Remaining client CD per entity index, counted down in ClientCDTimeUpdate.
        /// </summary>
        float[] m_fClientCDTime = new float[2] { 0, 0 };
        #endregion

        /// <summary>
        /// True when the skill ID is listed as an initiative skill at any level, level 0 included;
        /// info must not be null.
        /// </summary>
        public bool IsCanInitiativeSkil(PBSkillInfo info)
        {
            bool bFind = false;
            for (int i = 0; i < m_InitiativeSkillList.Count; i++)
            {
                if (m_InitiativeSkillList[i] == null)
                {
                    continue;
                }
                if (m_InitiativeSkillList[i].skill_secial_id == info.skill_secial_id)
                {
                    bFind = true;
                    break;
                }
            }
            return bFind;
        }

        #region MsgData
        public void Init(PBSkillInfoNotice response)
        {
            // Returns without touching any list when the response or its skill block is null.
            if (response == null || response.skills == null)
            {
                return;
            }

            // The school field, cast to ERole, selects which learn table defines the skill IDs.
            LearnSkillData learnSkill = Singleton<BattleDataManager>.GetInstance().GetLearnSkillData((ERole)response.school);
            // With no learn table nothing is rebuilt, not even the equip list or mUser.
            if (learnSkill == null)
            {
                return;
            }

            if (learnSkill.m_InitiativeID != null && learnSkill.m_InitiativeID.Length > 0)
            {
                // The list is cleared only when the learn table has initiative IDs, so an empty ID
                // array keeps the previous list.
                m_InitiativeSkillList.Clear();
                for (int i=0;i< learnSkill.m_InitiativeID.Length;i++)
                {
                    // Every learnable skill starts at level 0; server data then raises the levels
                    // it knows.
                    PBSkillInfo info = new PBSkillInfo();
                    info.skill_secial_id = learnSkill.m_InitiativeID[i];
                    info.level = 0;
                    m_InitiativeSkillList.Add(info);
                }

                if (response.skills.initiative != null)
                {
                    for (int index = 0; index < response.skills.initiative.Count; index++)
                    {
                        var info = response.skills.initiative[index];
                        if (info == null)
                        {
                            continue;
                        }
                        // Only IDs already present take a level; a server skill missing from the
                        // learn table is dropped.
                        UpdateSkillInfo(m_InitiativeSkillList, info);
                    }
                }
            }

            if (learnSkill.m_PassiveID != null && learnSkill.m_PassiveID.Length > 0)
            {
                // Same rule as initiative: cleared only when passive IDs exist.
                m_PassiviteSkillList.Clear();
                for (int i = 0; i < learnSkill.m_PassiveID.Length; i++)
                {
                    PBSkillInfo info = new PBSkillInfo();
                    info.skill_secial_id = learnSkill.m_PassiveID[i];
                    info.level = 0;
                    m_PassiviteSkillList.Add(info);
                }
                if (response.skills.passive != null)
                {
                    for (int index = 0; index < response.skills.passive.Count; index++)
                    {
                        var info = response.skills.passive[index];
                        if (info == null)
                        {
                            continue;
                        }
                        UpdateSkillInfo(m_PassiviteSkillList, info);
                    }
                }
            }

            // Equip assignments are replaced only when the response has at least one; an empty
            // list keeps the old ones.
            if (response.skills.equips != null && response.skills.equips.Count > 0)
            {
                m_SkillEquipList.Clear();
                for (int index = 0; index < response.skills.equips.Count; index++)
                {
                    var info = response.skills.equips[index];
                    if (info == null)
                    {
                        continue;
                    }
                    m_SkillEquipList.Add(info);
                }
            }

            UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
            // mUser is set before the flush so later target searches see this user.
            mUser = user;
            // Builds the player part of m_SkillList from the lists just filled.
            FlushPlayerSkillList();
            // Passing null is accepted because the event argument is not read.
            FlushMagicWeaponSkill(null);
            if (user == null)
                return;
            // Registers the user as body 0 only when an entity exists; UserCreatedSuccessed covers
            // a user created later.
            AddSkillMainBody(user, 0);
        }
        public void UserCreatedSuccessed()
        {
            UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
            // Same user as before means the body and normal skill are already in place.
            if (user == mUser)
            {
                return;
            }
            mUser = user;
            AddSkillMainBody(user, 0);
            FlushNormalSkill();
        }
        /// <summary>
        /// Adds the normal attack entry only when no entry with its ID exists; an existing one is
        /// left as is.
        /// </summary>
        void FlushNormalSkill()
        {
            int nNormalSkillId = Singleton<BattleDataManager>.GetInstance().GetNormalSkillID();
            if (nNormalSkillId <= 0)
            {
                return;
            }
            SingleSkillLogic singleSkillLogic = GetSingleSkillLogicBySkillID(nNormalSkillId);
            if (singleSkillLogic == null)
            {
                singleSkillLogic = new SingleSkillLogic();
                singleSkillLogic.MasterFlag = true;
                singleSkillLogic.SetInfo(nNormalSkillId, 1, (int)EmSkillSlot.Normal);
                if (m_SkillList != null)
                {
                    m_SkillList.Add(singleSkillLogic);
                    // The shortcut event is raised only when an entry was actually added.
                    Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEShortcutDBInitFinish);
                }
            }
        }

        /// <summary>
        /// Copies the level of info onto the first entry with the same ID; returns false on null
        /// input or no match and adds nothing.
        /// </summary>
        public bool UpdateSkillInfo(List<PBSkillInfo> List, PBSkillInfo info)
        {
            bool bFind = false;
            if (List == null || info == null)
            {
                return false;
            }
            for (int i=0;i<List.Count;i++)
            {
                if (List[i] == null)
                {
                    continue;
                }
                if (List[i].skill_secial_id == info.skill_secial_id)
                {
                    List[i].level = info.level;
                    bFind = true;
                    break;
                }
            }
            return bFind;
        }

        public void UpSkillLevel(PBMsgSkillLvUpResponse response)
        {
            if (response == null)
            {
                return;
            }

            // The ID is applied to both lists since a skill belongs to only one; a null info makes
            // both calls return false.
            UpdateSkillInfo(m_InitiativeSkillList, response.info);
            UpdateSkillInfo(m_PassiviteSkillList, response.info);

            // AddEvent returns the queued event, so the response is attached after queuing; a null
            // return skips the parameter.
            ClientEvent ce = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GESkillUp);
            if (ce != null)
            {
                ce.AddParameter(response);
            }
            FlushPlayerSkillList();
            // Level changes can change what is upgradable, so the help hint is recomputed after
            // the list rebuild.
            CheckIfHasSkillCanLevelUp();
        }

        public void SkillEquip(PBMsgSkillEquipResponse response)
        {
            if (response == null)
            {
                return;
            }
            // Assignments are replaced wholesale, so a slot missing from the response loses its
            // skill; equips must not be null.
            m_SkillEquipList.Clear();
            for (int i=0;i<response.equips.Count;i++)
            {
                if (response.equips[i] == null)
                {
                    continue;
                }
                m_SkillEquipList.Add(response.equips[i]);
            }
            FlushPlayerSkillList();
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GESkillEquip);
        }
        /// <summary>
        /// Returns the initiative entry with the equip's ID, or null for a null equip, a negative
        /// ID or no match.
        /// </summary>
        PBSkillInfo GetPBSkillInfo(PBSkillEquip skillEquip)
        {
            if (skillEquip == null || skillEquip.skill_secial_id < 0)
            {
                return null;
            }
            PBSkillInfo selectedSkillInfo = null;
            for (int i=0;i< m_InitiativeSkillList.Count;i++)
            {
                if (m_InitiativeSkillList[i] == null)
                {
                    continue;
                }
                if (m_InitiativeSkillList[i].skill_secial_id == skillEquip.skill_secial_id)
                {
                    selectedSkillInfo = m_InitiativeSkillList[i];
                    break;
                }
            }
            return selectedSkillInfo;
        }

        #endregion

        #region Use Skill
        // 使用技能
        public void AddSkillMainBody(CharacterEntity charEntity, int entityIndex)
        {
            // Out-of-range indices and null characters are ignored.
            if (charEntity == null || mUseSkillMainBody == null || entityIndex < 0 || entityIndex >= mUseSkillMainBody.Length)
            {
                return;
            }
            UseSkillMainBody skillMainBody = mUseSkillMainBody[entityIndex];
            // A body is rebuilt only for an empty index or a different character, so re-adding the
            // same character keeps its combo stage, queued slot and auto state.
            if (skillMainBody == null || skillMainBody.mCharacter != charEntity)
            {
                skillMainBody = new UseSkillMainBody(charEntity, entityIndex);
                mUseSkillMainBody[entityIndex] = skillMainBody;

                if (charEntity.IsUser())
                {
                    // User bodies fall back to the normal attack when auto casting runs.
                    skillMainBody.m_nAutoSkillSlot = (int)EmSkillSlot.Normal;
                }
            }
        }
        
        // 怪物死亡时，需要调用
        // [AutoAtt_5.6.0]
        public void RemoveSkillMainBody(int entityIndex)
        {
            // Clears the body so casts for this index return early until a new body is added.
            if (mUseSkillMainBody == null || entityIndex < 0 || entityIndex >= mUseSkillMainBody.Length)
            {
                return;
            }
            mUseSkillMainBody[entityIndex] = null;
        }

        public UseSkillMainBody GetUseSkillMainBody(int entityIndex)
        {
            // Returns null for an out-of-range index or an empty entry.
            if (mUseSkillMainBody == null)
            {
                return null;
            }
            if (entityIndex < 0 || entityIndex >= mUseSkillMainBody.Length)
            {
                return null;
            }
            return mUseSkillMainBody[entityIndex];
        }
        // AutoAtt_5.6.0
        public bool UseSkill(int slot, int entityIndex = (int)UseSkillMainBody.EUseSkillEntityIndex.EUSEI_User, PetAttackAI petAttackAI = null)
        {
            // These early exits return true, which OnUserActionEnd reads as done and clears the
            // queued slot, so nothing is retried for a missing body or a caster that cannot PK.
            if (mUseSkillMainBody == null)
            {
                return true;
            }
            if (entityIndex < 0 || entityIndex >= mUseSkillMainBody.Length)
            {
                return true;
            }
            // These fields stay set after return and are what every helper of this cast reads.
            mCurrentMainBody = mUseSkillMainBody[entityIndex];
            if (mCurrentMainBody == null)
            {
                return true;
            }
            mCurrentUser = mCurrentMainBody.mCharacter;
            if (mCurrentUser == null || mCurrentUser.IsCannotPK())
            {
                return true;
            }

            // False when no entry sits in the slot or the skill is not mastered.
            SingleSkillLogic singleSkill = GetSingleSkillLogic(slot);
            if (singleSkill == null || !singleSkill.MasterFlag)
            {
                return false;
            }

            // 滑步或跳跃过程中，不能释放技能。
            if (!mCurrentUser.IfPlayerCanUserSkill() || IfHasClientCDTime((int)singleSkill.UserEntity))
            {
                // While the caster cannot act or still has client CD, a skill that is off CD is
                // queued for OnUserActionEnd; the CD index comes from the skill's owner, not
                // entityIndex.
                if (!singleSkill.IsCD())
                {
                    mCurrentMainBody.m_nWantUseSkillSlot = slot;
                }
                return false;
            }

            // A skill with zero stages has nothing to cast.
            int skillStageNum = singleSkill.GetSkillStageNum();
            if (skillStageNum == 0)
            {
                return false;
            }

            // Saves the previous stage state and advances it before checks, since readiness and
            // aiming both read the current stage.
            GetCurrentSkillStage(slot, skillStageNum);
            // Kept only for this cast so ValidRange can move the pet toward an out-of-range
            // target.
            m_TempPetAttackAI = petAttackAI;
            bool bUseSkill = JudgeSkillIfCanUse(singleSkill);
            // JudgeSkillIfCanUse short-circuits the cast; on either failure the stage state goes
            // back, so a failed press does not advance the combo.
            if (!bUseSkill || !UseSkill(singleSkill))
            {
                RevertCurrentSkillStage();
                bUseSkill = false;
            }
            m_TempPetAttackAI = null;
            return bUseSkill;

        }

        // 取消使用技能
        public void CancelUseSkill(int entityIndex = (int)UseSkillMainBody.EUseSkillEntityIndex.EUSEI_User)
        {
            // Clears auto state and the queued slot without touching the character's animation.
            if (mUseSkillMainBody == null)
            {
                return;
            }
            if (entityIndex < 0 || entityIndex >= mUseSkillMainBody.Length)
            {
                return;
            }

            UseSkillMainBody skillMainBody = mUseSkillMainBody[entityIndex];
            if (skillMainBody != null)
            {
                skillMainBody.m_bAutoState = false;
                skillMainBody.m_nWantUseSkillSlot = -1;
            }
        }

        // 强制停止使用技能
        public void ForceStopUseSkill(int entityIndex = (int)UseSkillMainBody.EUseSkillEntityIndex.EUSEI_User)
        {
            if (mUseSkillMainBody == null)
            {
                return;
            }
            if (entityIndex < 0 || entityIndex >= mUseSkillMainBody.Length)
            {
                return;
            }

            UseSkillMainBody skillMainBody = mUseSkillMainBody[entityIndex];
            if (skillMainBody != null)
            {
                // Unlike CancelUseSkill, also puts the character back to Stand1 unless
                // CurAnimationIsBrk reports true.
                if (skillMainBody.mCharacter != null && !skillMainBody.mCharacter.CurAnimationIsBrk())
                {
                    skillMainBody.mCharacter.SetAnimation(TAnimStateStateId.Stand1, WrapMode.Default);
                }
                skillMainBody.m_bAutoState = false;
                skillMainBody.m_nWantUseSkillSlot = -1;
            }
        }

        public void CancelAllUseSkill()
        {
            // Stops all character animations, runs every pending action report, then stops the AI.
            CancelAllEntitiesAnimation();
            ActionReportManager actionReportMgr = Singleton<ActionReportManager>.GetInstance();
            actionReportMgr.DoAllActionReport();
            AIController.GetInstance().Stop();
        }

        public void DoSomethingAfterStory()
        {
            // Same reset as CancelAllUseSkill except the AI controller keeps running.
            CancelAllEntitiesAnimation();
            ActionReportManager actionReportMgr = Singleton<ActionReportManager>.GetInstance();
            actionReportMgr.DoAllActionReport();
        }
        // 取消所有玩家和怪物动作
        void CancelAllEntitiesAnimation()
        {
            // Each character in the entity table is forced to Stand; non-characters are skipped.
            EntityCL[] entityList = Singleton<T3GameClient.EntityManager>.GetInstance().entityList;
            if (entityList == null)
            {
                return;
            }
            ExStaticWeapon weapon = null;
            MountEntity mountEntity = null;
            CharacterEntity player = null;
            for (int i = 0; i < entityList.Length; i++)
            {
                player = entityList[i] as CharacterEntity;
                if (player == null)
                {
                    continue;
                }
                player.SetCurAnimationStop();
                player.SetAnimation(TAnimStateStateId.Stand, WrapMode.Default);

                weapon = player.GetWeapon();
                if (weapon != null)
                {
                    // After the animation reset the weapon particles are replayed and mount
                    // effects reset, for each character that has them.
                    weapon.RePlayStaticWeaponParticles();
                }

                mountEntity = player.GetMountEntity();
                if (mountEntity != null)
                {
                    mountEntity.ResetStaticFX();
                }
            }
        }
        #endregion

        public void Update()
        {
            // Skills tick first; the CD countdown after it may start a queued cast in the same
            // frame.
            SingleSkillsUpdate();
            ClientCDTimeUpdate();
        }

        #region Client & Server CD
        // 客户端CD
        public bool IfHasClientCDTime(int entityIndex)
        {
            // Only indices 0 and 1 are tracked; any other index reports no CD.
            if (entityIndex < 0 || entityIndex >= 2)
            {
                return false;
            }
            return m_fClientCDTime[entityIndex] > 0;
        }

        /// <summary>
        /// 判断技能是否可以使用（CD、掌握、消耗、地图限制）
        /// </summary>
        public static bool IfSingleSkillReady(SingleSkillLogic singleSkill)
        {
            // Checks run in order CD, mastery, real cost, then map restriction; the first failure
            // returns false.
            if (singleSkill == null || singleSkill.IsCD() || !singleSkill.MasterFlag)
            {
                return false;
            }
            // 真实血量、蓝量、愤怒不足时，返回false
            if (!singleSkill.IfCostEnough())
            {
                return false;
            }
            // 在帮战场景中，练功标志位开启时、赛马时、镇妖禁止使用技能
            if (!singleSkill.CanUseInMap())
            {
                return false;
            }
            return true;
        }

        public SingleSkillLogic GetSingleSkillLogic(int skillSlot)
        {
            // Returns the first entry whose slot matches, or null.
            if (m_SkillList == null)
            {
                return null;
            }
            for (int i = 0; i < m_SkillList.Count; i++)
            {
                if (skillSlot == m_SkillList[i].GetSlot())
                {
                    return m_SkillList[i];
                }
            }
            return null;
        }

        public SingleSkillLogic GetSingleSkillLogicBySkillID(int skillID)
        {
            // Returns the first entry whose skill ID matches, or null.
            if (m_SkillList == null)
            {
                return null;
            }
            for (int i = 0; i < m_SkillList.Count; i++)
            {
                if (skillID == m_SkillList[i].GetSkillID())
                {
                    return m_SkillList[i];
                }
            }
            return null;
        }

        // 按学习顺序取已学会的主动技能
        public SingleSkillLogic GetSingleSkillLogicByLearnSort(int index)
        {
            // Counts only learned entries in list order; with levels [0,3,2], index 0 maps to the
            // second entry, index 1 to the third and index 2 returns null.
            int need = 0;
            PBSkillInfo sPBSkillInfo = null;
            for (int i = 0; i < m_InitiativeSkillList.Count; i++)
            {
                sPBSkillInfo = m_InitiativeSkillList[i];
                if (sPBSkillInfo == null || sPBSkillInfo.level == 0)
                {
                    continue;
                }
                if (need == index)
                {
                    return GetSingleSkillLogicBySkillID(sPBSkillInfo.skill_secial_id);
                }
                need++;
            }
            return null;
        }

        // 刷新单个技能时间，完成了两件事： 1， 设置技能的服务器CD；2， 修正技能使用状态
        public void FlushSingleSkillCDInfo(int skillID, float cdTime, float maxTime)
        {
            // Applies a server CD to the first entry with this ID and clears the owner body's
            // queued slot if it was waiting on that skill.
            if (m_SkillList == null)
            {
                return;
            }
            SingleSkillLogic skillLogic = null;
            for (int i = 0; i < m_SkillList.Count; i++)
            {
                if (skillID == m_SkillList[i].GetSkillID())
                {
                    skillLogic = m_SkillList[i];
                    break;
                }
            }
            if (skillLogic == null)
            {
                return;
            }

            skillLogic.SetCDTimeByServe(cdTime, maxTime);

            // Entries whose owner index is 2 or more have no body, so only the CD is applied.
            if (mUseSkillMainBody == null || (int)skillLogic.UserEntity >= 2)
            {
                return;
            }
            UseSkillMainBody skillBody = mUseSkillMainBody[(int)skillLogic.UserEntity];
            if (skillBody == null || skillBody.m_nWantUseSkillSlot != skillLogic.GetSlot())
            {
                return;
            }
            skillBody.m_nWantUseSkillSlot = -1;
        }
        #endregion

        public void SpecialDoingForTeach(bool bTeach)
        {
            // Runs only when the flag changes, so repeated calls with the same value do nothing.
            if (m_bFirstFBTeach == bTeach)
            {
                return;
            }
            m_bFirstFBTeach = bTeach;

            SingleSkillLogic skillLogic = null;

            // Walks Skill0 through Skill3 and returns at the first missing slot, in which case
            // later slots and the event are skipped.
            for (int i = (int)EmSkillSlot.Skill0; i <= (int)EmSkillSlot.Skill3; i++)
            {
                skillLogic = GetSingleSkillLogic(i);
                if (skillLogic == null)
                {
                    return;
                }

                if (bTeach)
                {
                    // 开启教程时，清除掌握标志位
                    if (skillLogic.MasterFlag)
                        skillLogic.MasterFlag = false;
                }
                else
                {
                    // 关闭教程时，恢复掌握标志位
                    if (skillLogic.ActualLevel > 0)
                        skillLogic.MasterFlag = true;
                }

            }
            // Tells the shortcut bar to redraw after mastery changed.
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEShortcutDBInitFinish);
        }

        // Use in Ui
        public int GetLearnSkillCnt()
        {
            // Number of initiative skills with level above zero; FlushPlayerSkillList uses it to
            // choose padding mode.
            int need = 0;
            PBSkillInfo sPBSkillInfo = null;
            for (int i = 0; i < m_InitiativeSkillList.Count; i++)
            {
                sPBSkillInfo = m_InitiativeSkillList[i];
                if (sPBSkillInfo == null || sPBSkillInfo.level == 0)
                {
                    continue;
                }
                need++;
            }
            return need;
        }

        #region Player Skill
        // 生成玩家技能列表
        void FlushPlayerSkillList()
        {
            // Builds a fresh list and swaps it in only when something changed, so unchanged calls
            // keep the current m_SkillList.
            List<SingleSkillLogic> playerList = new List<SingleSkillLogic>();
            int newLearnSkillCnt = 0;
            int newLearnSkillCntTmp = 0;
            // Below C_SKILL_SLOT_CNT learned skills, the list is padded and slots are forced, see
            // GeneratePlayerSkillList and UpdatePlayerSkillSlotInfo.
            int totalSkillCnt = GetLearnSkillCnt();
            bool newSkillInfo = GeneratePlayerSkillList(playerList, totalSkillCnt, out newLearnSkillCntTmp);
            // newLearnSkillCnt starts at zero, so this leaves it equal to the count just produced.
            if (newLearnSkillCntTmp > newLearnSkillCnt)
            {
                newLearnSkillCnt = newLearnSkillCntTmp;
            }
            bool slotInfoNew = UpdatePlayerSkillSlotInfo(playerList, totalSkillCnt);
            bool normalSkillNew = AddNormalSkill(playerList);

            // Expression resources are preloaded on every flush, changed or not.
            Singleton<PreLoadResources>.GetInstance().PreLoadSkillExpressionResources();

            // Any new entry, moved slot or new normal attack triggers a full swap.
            if (newSkillInfo || slotInfoNew || normalSkillNew)
            {
                // 添加宠物技能
                AddSkillList(playerList, EmUseSkillEntity.BattlePet);
                // 添加魔器技能
                EmSkillSlot magicSlot = EmSkillSlot.MagicWeapon;
                // The magic weapon entry is carried over from the old list into the new one.
                SingleSkillLogic magicWeaponLogic = GetSingleSkillLogic((int)magicSlot);
                if (magicWeaponLogic != null)
                {
                    playerList.Add(magicWeaponLogic);
                }

                // From here on, lookups see the new list.
                m_SkillList = playerList;

                // Flush HP And MP
                FlushPlayerSkillCostIfEnough();

                // Auto battle settings are rebuilt from the new list.
                InitAutoUseSkillStrageryData();
                Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEShortcutDBInitFinish);
            }
            else
            {
                // With no structural change, a skill that has just turned learned still needs the
                // bar redrawn.
                if (newLearnSkillCnt > 0)
                {
                    Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEShortcutDBInitFinish);
                }
            }
        }

        int GetPlayerSlot(int skillID)
        {
            // Returns the slot of the first equip with this ID; unequipped skills go to Slot8.
            PBSkillEquip equip = null;
            for (int i = 0; i < m_SkillEquipList.Count; i++)
            {
                equip = m_SkillEquipList[i];
                if (equip == null || equip.skill_secial_id != skillID)
                {
                    continue;
                }
                return equip.slot_idx;
            }
            // 没有装备，放在技能面板里
            return (int)EmSkillSlot.Slot8;
        }

        // 生产玩家技能列表
        // 返回该玩家技能列表是否与上一次不一致
        bool GeneratePlayerSkillList(List<SingleSkillLogic> playerList, int totalSkillCnt, out int newLearnSkillCnt)
        {
            if (playerList == null)
            {
                playerList = new List<SingleSkillLogic>();
            }
            int skillID = 0;
            int skillLevel = 0;
            int slot = 0;
            bool isEquip = true;
            bool newSkillInfo = false;

            PBSkillInfo sPBSkillInfo = null;
            SingleSkillLogic singleSkillLogic = null;
            // Padding mode: with fewer than four learned, unlearned skills are included too and
            // the counter stops at four entries; with four or more, only learned skills are added
            // and the counter never moves, so there is no cap.
            bool isTempList = totalSkillCnt < C_SKILL_SLOT_CNT;
            newLearnSkillCnt = 0;
            for (int i = 0; i < m_InitiativeSkillList.Count; i++)
            {
                if (slot >= C_SKILL_SLOT_CNT)
                {
                    break;
                }
                sPBSkillInfo = m_InitiativeSkillList[i];
                if (sPBSkillInfo == null)
                {
                    continue;
                }

                if (!isTempList && sPBSkillInfo.level == 0)
                {
                    continue;
                }
                isEquip = true;
                skillID = sPBSkillInfo.skill_secial_id;
                // Unlearned entries use level 1 so their config data can still be read.
                skillLevel = sPBSkillInfo.level > 0 ? sPBSkillInfo.level : 1;
                singleSkillLogic = GetSingleSkillLogicBySkillID(skillID);
                // A new entry is marked as a change and starts in Slot8; UpdatePlayerSkillSlotInfo
                // then gives it its real slot.
                if (singleSkillLogic == null)
                {
                    singleSkillLogic = new SingleSkillLogic();
                    newSkillInfo = true;
                    isEquip = false;
                }
                // Existing entries keep the slot they already had.
                singleSkillLogic.SetInfo(skillID, skillLevel, isEquip ? singleSkillLogic.GetSlot() : (int)EmSkillSlot.Slot8);
                // 真实等级。用于模拟临时技能表(3技能面板)
                singleSkillLogic.ActualLevel = sPBSkillInfo.level;
                // 判断技能是否刚学习
                if (isEquip && !singleSkillLogic.MasterFlag)
                {
                    // Counts as just learned only for an existing entry that was not mastered and
                    // now has a level, e.g. level 0 last flush and 1 now; new entries never count.
                    singleSkillLogic.JustLearnFlag = sPBSkillInfo.level > 0;
                    if (singleSkillLogic.JustLearnFlag)
                    {
                        newLearnSkillCnt++;
                    }
                }
                // Mastery follows the real level, then the teaching flag overrides it to false.
                singleSkillLogic.MasterFlag = sPBSkillInfo.level > 0;
                if (m_bFirstFBTeach)
                {
                    singleSkillLogic.MasterFlag = false;
                }

                if (isTempList)
                {
                    // Example: two learned out of six in list order; the first four entries are
                    // added, learned or not.
                    slot++;
                }

                playerList.Add(singleSkillLogic);
            }
            return newSkillInfo;
        }

        // 更新技能logic的栏位信息
        // 返回值：栏位的配置是否改变了
        bool UpdatePlayerSkillSlotInfo(List<SingleSkillLogic> playerList, int totalSkillCnt)
        {
            // Gives each entry its equip slot, except that in padding mode entries at index
            // totalSkillCnt or above are forced onto Slot0 plus their index.
            if (playerList == null)
            {
                return false;
            }
            bool isNew = false;
            int slot = 0;
            SingleSkillLogic skillLogic = null;
            for (int i = 0; i < playerList.Count; i++)
            {
                skillLogic = playerList[i];
                if (skillLogic == null)
                {
                    continue;
                }
                slot = GetPlayerSlot(skillLogic.GetSkillID());
                // Example: totalSkillCnt 2 with four entries; indexes 2 and 3 get Slot0+2 and
                // Slot0+3, while indexes 0 and 1 take their equip slot or Slot8.
                if (totalSkillCnt < C_SKILL_SLOT_CNT && i >= totalSkillCnt)
                {
                    slot = (int)EmSkillSlot.Slot0 + i;
                }
                // Unchanged slots do not count; any moved slot makes the method return true.
                if (slot == skillLogic.GetSlot())
                {
                    continue;
                }
                isNew = true;
                skillLogic.SetSlot(slot);
            }
            return isNew;
        }

        bool AddNormalSkill(List<SingleSkillLogic> playerList)
        {
            // Always appends the normal attack entry when its ID is positive; the return says only
            // whether a new one had to be created.
            if (playerList == null)
            {
                return false;
            }
            bool isNew = false;
            int nNormalSkillId = Singleton<BattleDataManager>.GetInstance().GetNormalSkillID();
            if (nNormalSkillId <= 0)
            {
                return false;
            }
            SingleSkillLogic singleSkillLogic = GetSingleSkillLogicBySkillID(nNormalSkillId);
            // An existing entry with the ID is reused, so its runtime state carries over.
            if (singleSkillLogic == null || singleSkillLogic.GetSkillID() != nNormalSkillId)
            {
                isNew = true;
                singleSkillLogic = new SingleSkillLogic();
                singleSkillLogic.MasterFlag = true;
                singleSkillLogic.SetInfo(nNormalSkillId, 1, (int)EmSkillSlot.Normal);
            }
            playerList.Add(singleSkillLogic);
            return isNew;
        }
        #endregion

        #region BattlePet Skill
        // 生成宠物技能列表 OnFlushBattlePetSkillList() 和 Init() 执行的逻辑有关
        public void OnFlushBattlePetSkillList(ClientEvent eve)
        {
            // Without an active pet, m_SkillList is left unchanged.
            if (Singleton<PetManager>.GetInstance().m_PetActiveId == 0)
            {
                return;
            }
            List<PetManager.PetInitiativeSkill> sPetSkillList = Singleton<PetManager>.GetInstance().GetPetSkillList();
            if (sPetSkillList == null)
            {
                return;
            }

            List<SingleSkillLogic> battlePetList = new List<SingleSkillLogic>();
            bool newSkillInfo = false;
            int skillID = 0;
            int skillLevel = 0;
            // Pet slots start at EmSkillSlot.Init and advance on every index, null entries
            // included, so a pet skill keeps the slot of its list position.
            int slot = (int)EmSkillSlot.Init;

            SingleSkillLogic singleSkillLogic = null;
            PetManager.PetInitiativeSkill sPBSkillInfo = null;
            s_nPetSkillCnt = 0;
            for (int i = 0; i < sPetSkillList.Count; i++, slot++)
            {
                sPBSkillInfo = sPetSkillList[i];
                if (sPBSkillInfo == null)
                {
                    continue;
                }
                skillID = sPBSkillInfo.m_skill_Id;
                skillLevel = sPBSkillInfo.m_level;
                singleSkillLogic = GetSingleSkillLogicBySkillID(skillID);
                // An existing entry is reused only if both ID and level match; a level change
                // builds a new entry, dropping the old CD state.
                if (singleSkillLogic == null || singleSkillLogic.GetSkillID() != skillID || singleSkillLogic.GetSkillLevel() != skillLevel)
                {
                    singleSkillLogic = new SingleSkillLogic();
                    singleSkillLogic.UserEntity = EmUseSkillEntity.BattlePet;
                    singleSkillLogic.MasterFlag = true;
                    newSkillInfo = true;
                }
                singleSkillLogic.SetInfo(skillID, skillLevel, slot);
                s_nPetSkillCnt++;
                battlePetList.Add(singleSkillLogic);
            }
            // User-owned entries, which include the normal attack and the magic weapon, are copied
            // from the old list before the swap.
            AddSkillList(battlePetList, EmUseSkillEntity.User);
            m_SkillList = battlePetList;

            if (newSkillInfo)
            {
                // Only new pet entries need their cost state refreshed from the pet's bars.
                FlushPetSkillCostIfEnough(null);
            }
        }

        void AddSkillList(List<SingleSkillLogic> list, EmUseSkillEntity useSkillEntity)
        {
            // Appends, in order, the current entries owned by the given entity; m_SkillList
            // entries are read without a null check.
            if (list == null || m_SkillList == null)
            {
                return;
            }
            for (int i = 0; i < m_SkillList.Count; i++)
            {
                if (useSkillEntity == m_SkillList[i].UserEntity)
                {
                    list.Add(m_SkillList[i]);
                }
            }
        }
        #endregion

        void InitAutoUseSkillStrageryData()
        {
            if (m_SkillList == null)
            {
                return;
            }
            // The shared setting list is created if missing and then cleared, so it holds only
            // this flush's skills.
            if (xyjClient.Setting.AutoBattleSkillList == null)
            {
                xyjClient.Setting.AutoBattleSkillList = new List<GameSetting.AutoBattleSkill>();
            }
            xyjClient.Setting.AutoBattleSkillList.Clear();
            SkillCfgData skillCfgData = null;
            SingleSkillLogic skillLogic = null;
            for (int i = 0; i < m_SkillList.Count; i++)
            {
                skillLogic = m_SkillList[i];
                // Pet skills and skills whose auto type is Normal are left out of the auto list.
                if (skillLogic == null || skillLogic.UserEntity == EmUseSkillEntity.BattlePet)
                {
                    continue;
                }
                skillCfgData = skillLogic.GetSkillCfgData();
                if (skillCfgData == null || skillCfgData.m_nAutoType == AutoBattleType.Normal)
                {
                    continue;
                }
                GameSetting.AutoBattleSkill autoSkill = new GameSetting.AutoBattleSkill();
                autoSkill.AutoType = (int)skillCfgData.m_nAutoType;
                autoSkill.AutoParam = skillCfgData.m_nAutoParam;
                autoSkill.SkillID = skillLogic.GetSkillID();
                xyjClient.Setting.AutoBattleSkillList.Add(autoSkill);
            }
        }

        #region Update
        void SingleSkillsUpdate()
        {
            // Every non-null entry gets its per-frame update.
            for (int i = 0; i < m_SkillList.Count; i++)
            {
                if (m_SkillList[i] == null)
                {
                    continue;
                }
                m_SkillList[i].Update();
            }
        }


        void ClientCDTimeUpdate()
        {
            for (int i = 0; i < m_fClientCDTime.Length; i++)
            {
                // Expired timers are skipped, so the user callback fires once when the timer
                // crosses zero.
                if (m_fClientCDTime[i] <= 0)
                {
                    continue;
                }
                m_fClientCDTime[i] -= ClientTime.GetInstance().DeltaTime;
                if (i == (int)UseSkillMainBody.EUseSkillEntityIndex.EUSEI_User && m_fClientCDTime[i] <= 0)
                {
                    // Example: 0.5 with 0.2s frames gives 0.3, 0.1, then -0.1, and only that third
                    // frame calls OnUserActionEnd; the pet timer just expires.
                    OnUserActionEnd();
                }
            }
        }

        public void OnUserActionEnd()
        {
            // Always uses the user's body, index 0.
            OnUserActionEnd(mUseSkillMainBody[(int)UseSkillMainBody.EUseSkillEntityIndex.EUSEI_User]);
        }

        public void ChangeTargetUseSkill()
        {
            if (mUser != null)
            {
                // Clearing the selection makes the retried cast search for a new target.
                mUser.Selection = C_TARGET_NONE;
            }
            OnUserActionEnd();
        }

        #endregion

        /// <summary>
        /// 目的之一是为了实现技能的连续施放功能
        /// </summary>
        void OnUserActionEnd(UseSkillMainBody skillMainBody)
        {
            // Without a body or character nothing is retried.
            if (skillMainBody == null || skillMainBody.mCharacter == null)
            {
                return;
            }
            // 先判断连续释放技能
            if (skillMainBody.m_nWantUseSkillSlot >= 0)
            {
                // A queued press has priority; it is cleared only when UseSkill returns true, so a
                // refused attempt stays queued.
                if (UseSkill(skillMainBody.m_nWantUseSkillSlot, skillMainBody.m_nEntityIndex))
                {
                    skillMainBody.m_nWantUseSkillSlot = -1;
                }
            }
            else if (skillMainBody.m_bAutoState && skillMainBody.m_nAutoSkillSlot >= 0)
            {
                // Auto casting clears the queue whatever the cast result.
                UseSkill(skillMainBody.m_nAutoSkillSlot, skillMainBody.m_nEntityIndex);
                skillMainBody.m_nWantUseSkillSlot = -1;
            }
        }

        #region UseSkillUpdate

        bool JudgeSkillIfCanUse(SingleSkillLogic singleSkill)
        {
            // 判断除了动作是否可以释放技能外的所有条件
            if (!IfSingleSkillReady(singleSkill))
            {
                // Static readiness first, then the character's own check for the current stage.
                return false;
            }

            // 在镇妖中，站上封印点时禁止使用技能, 
            if (mCurrentUser == null || !mCurrentUser.JudgeSkillIfCanUse(singleSkill,mCurrentMainBody.m_nCurSkillStage))
            {
                return false;
            }

            return true;
        }

        // 技能使用成功之后，做的事情
        void DoSomethingAfterUseSkill(SingleSkillLogic singleSkill)
        {
            // Runs only after a cast request was sent.
            if (singleSkill == null)
            {
                return;
            }
            if (singleSkill.UserEntity == EmUseSkillEntity.User)
            {
                // A user cast stops AI movement, keeps the skill in use, and cancels any
                // collection in progress.
                AIController.GetInstance().StopButUseSkill();
                Singleton<QuestMgrEx>.GetInstance().InitiativeCancelCollection();
            }
            // Client CD is keyed by the skill's owner, so pet and user casts lock separately.
            StartClientCDTime((int)singleSkill.UserEntity);
            SkillCfgData skillCfgData = singleSkill.GetSkillCfgData();
            if (skillCfgData == null)
            {
                return;
            }
            // A skill flagged for auto becomes the slot OnUserActionEnd repeats.
            if (skillCfgData.m_bAutoSkill)
            {
                mCurrentMainBody.m_nAutoSkillSlot = singleSkill.GetSlot();
            }
            // The start flag is checked last, so when both flags are set, auto state ends up on.
            if (skillCfgData.m_bStopAutoState)
            {
                mCurrentMainBody.m_bAutoState = false;
            }
            if (skillCfgData.m_bStartAutoState)
            {
                mCurrentMainBody.m_bAutoState = true;
            }
        }

        /// <summary>
        /// AutoAtt_5.6.1
        /// Use For  AI
        /// </summary>
        bool UseSkill(SingleSkillLogic singleSkill)
        {
            // Steps run in order: send position, aim, compute targets, send request, then
            // after-effects and local expression; any failure before sending returns false.
            if (mCurrentUser == null || singleSkill == null || mCurrentMainBody == null)
            {
                return false;
            }

            mCurrentUser.SendUseSkillPos();

            bool bRes = SetMousePosition(singleSkill);

            // 这里只有两个可能性: 1 目标已死，Selection == C_TARGET_NONE; 2 位置受阻
            if (mCurrentMainBody.m_bAutoState && mCurrentUser.Selection == C_TARGET_NONE)
            {
                mCurrentMainBody.m_bAutoState = false;
            }
            if (!bRes)
            {
                return false;
            }

            bRes = ComputeTargets(singleSkill);
            if (!bRes)
            {
                return false;
            }

            SendFightRequest(singleSkill);
            DoSomethingAfterUseSkill(singleSkill);
            ShowExpression(mCurrentUser, singleSkill);// [ShowExpression_5.6.0]
            return true;
        }
        #endregion
        // [ShowExpression_5.6.0]
        void ShowExpression(CharacterEntity chartacter, SingleSkillLogic singleSkill)
        {
            // Shows local effects only for the entity in slot 0, using the current stage's unit
            // data.
            if (chartacter == null || chartacter.GetSlot() != 0 || singleSkill == null || mCurrentMainBody == null)
            {
                return;
            }
            SkillUnitData unitData = singleSkill.GetSkillUnitData(mCurrentMainBody.m_nCurSkillStage);
            if (unitData == null || unitData.m_ExpressionData == null)
            {
                return;
            }
            SkillExpression skillExpression = unitData.m_ExpressionData;
            // A running animation is cut when the hard-straight period has ended and the current
            // animation is not a break.
            if (chartacter.IfHardStraightOver() && !chartacter.CurAnimationIsBrk())
            {
                chartacter.SetCurAnimationStop();
            }
            chartacter.ShowSkillEffect(skillExpression, chartacter.Selection);
            chartacter.SetHardStraight(unitData.m_fHardStraight);
            chartacter.AttackWalkFront(skillExpression);
            m_nPreShowExpressionSkillLogicId = unitData.m_nID;
            mPreShowExpressionTargetSlots.Clear();
            // Bullets are generated locally only for non-chain projectiles with no delay;
            // otherwise the shared slot list is emptied so no slot counts as pre-shown.
            if (skillExpression.m_ProjectileMode != ESpellMode.Chain && unitData.m_fDelay <= 0)
            {
                chartacter.GenerateBullets(skillExpression, mTargetSlotList, 0, true);
            }
            else
            {
                mTargetSlotList.Clear();
            }
            // Copies the slots after bullets are generated, so IfPreShowExpression answers for
            // this cast only.
            mPreShowExpressionTargetSlots.AddRange(mTargetSlotList);
        }

        public static bool IfPreShowExpression(byte slot)
        {
            // True when the slot got a locally generated bullet on the last cast.
            if (mPreShowExpressionTargetSlots.Contains(slot))
            {
                return true;
            }
            return false;
        }

        bool SetMousePosition(SingleSkillLogic singleSkill)
        {
            // Sets Selection and mouse position by the stage's target type; false stops the cast.
            if (singleSkill == null || mCurrentUser == null)
            {
                return false;
            }

            SkillUnitData skillUnitData = singleSkill.GetSkillUnitData(mCurrentMainBody.m_nCurSkillStage);
            if (skillUnitData == null)
            {
                return false;
            }
            TTargetType targetType = singleSkill.GetTargetType(mCurrentMainBody.m_nCurSkillStage);
            switch (targetType)
            {
                case TTargetType.Self:
                    // Self skills select the caster and aim at its own position.
                    mCurrentUser.Selection = (byte)(mCurrentUser.GetSlot());

                    Vector3 curEntityPosition = mCurrentUser.GetPosition();
                    mCurrentUser.SetMousePos(curEntityPosition.x, curEntityPosition.y, curEntityPosition.z);
                    break;
                case TTargetType.MouseDir:
                    Vector3 secondPoint = Vector3.zero;
                    
                    // 自动战斗时寻找最近的可攻击目标
                    if (AutoBattleManager.IsAutoBattle)
                    {
                        CharacterEntity character = AttackModeManager.GetNearestCanAttackEntity(
                        mCurrentUser, (TAttactMode)(mUser.GetAttackMode()), (TAttactTargetType)(mUser.GetAttackTargetType()), 25);
                        mCurrentUser.Selection = character != null ? character.GetSlot() : C_TARGET_NONE;
                        if (character != null)
                        {
                            // 每次遇到可攻击对象时，判断距离
                            if (!ValidRange(singleSkill.GetSlot(), skillUnitData.m_fMaxRange, character))
                            {
                                CancelUseSkill(mCurrentMainBody.m_nEntityIndex);
                                return false;
                            }
                            secondPoint = character.GetPosition();
                        }
                        else
                        {
                            // With no target, or outside auto battle, the aim point comes from
                            // GetFinalPos along the caster's facing at max range.
                            secondPoint = Singleton<SimpleWorld>.GetInstance().GetFinalPos(
                            mCurrentUser.GetPosition(), mCurrentUser.GetPosInstance().GetTransform().forward, skillUnitData.m_fMaxRange, 0.5f);
                        }
                    }
                    else
                    {
                        secondPoint = Singleton<SimpleWorld>.GetInstance().GetFinalPos(
                            mCurrentUser.GetPosition(), mCurrentUser.GetPosInstance().GetTransform().forward, skillUnitData.m_fMaxRange, 0.5f);                        
                    }

                    mCurrentUser.SetMousePos(secondPoint.x, secondPoint.y, secondPoint.z);
                    break;
                case TTargetType.Target:
                    // 如果技能是治疗系的，可能自己也是目标，
                    // 因為如果自己不是治療的對象，而使用治療系的技能會失敗

                    CharacterEntity character1 = GetValidTarget(
                        skillUnitData, mCurrentUser.Selection, 0);
                    // 如果目標已死，技能將不會被施放
                    if (character1 == null || character1.EntityIsDead())
                    {
                        // A missing or dead target clears the selection and stops the cast.
                        mCurrentUser.Selection = C_TARGET_NONE;
                        return false;
                    }

                    if (!ValidRange(singleSkill.GetSlot(), skillUnitData.m_fMaxRange, character1))
                    {
                        CancelUseSkill(mCurrentMainBody.m_nEntityIndex);
                        return false;
                    }

                    Vector3 pos;
                    if (character1 == null)
                    {
                        pos = mCurrentUser.GetPosition() + mCurrentUser.GetPosInstance().GetTransform().forward * skillUnitData.m_fMaxRange;
                    }
                    else
                    {
                        // Aim at max range in the horizontal direction of the target, e.g. target
                        // 3 units east and max range 8 gives a point 8 units east.
                        Vector3 dirToTarget = (character1.GetPosition() - mCurrentUser.GetPosition()); dirToTarget.y = 0; dirToTarget = dirToTarget.normalized;
                        pos = mCurrentUser.GetPosition() + dirToTarget * skillUnitData.m_fMaxRange;
                    }

                    mCurrentUser.SetMousePos(pos.x, pos.y, pos.z);
                    break;
                default:
                    // 默认为施法者前方最远位置
                    Vector3 edPoint = mCurrentUser.GetPosition() + mCurrentUser.GetPosInstance().GetTransform().forward * skillUnitData.m_fMaxRange;
                    mCurrentUser.SetMousePos(edPoint.x, edPoint.y, edPoint.z);
                    break;
            }
            return true;
        }

        // [AutoAtt_5.6.0]
        bool ComputeTargets(SingleSkillLogic singleSkill)
        {
            // Buffers are cleared even when the method returns early, so stale targets never reach
            // the request.
            mTargetIDSet.Clear();
            mTargetSlotList.Clear();

            if (singleSkill == null)
            {
                // With no skill or no select data the cast proceeds with an empty target set.
                return true;
            }
            SkillTargetSelectData targetSelectData = singleSkill.GetTargetSelectData(mCurrentMainBody.m_nCurSkillStage);
            if (targetSelectData == null)
            {
                return true;
            }
            //// 选出符合条件的目标
            TTargetType targetType = singleSkill.GetTargetType(mCurrentMainBody.m_nCurSkillStage);
            // A front rectangle collects area targets; other area types take only the single
            // selected target.
            if (targetSelectData.m_AoeType == TAreaType.TAreaType_RECT_C)
            {
                // 如果目标是当前正在施法单位的前方区域
                GetValidTargetList(ref mTargetIDSet, ref mTargetSlotList, targetSelectData);
                if (mTargetIDSet.Count == 0)
                {
                    // 如果選不出目標，那將目標加至暫存目標。目的是为了钓鱼、挖矿有个固定目标来判断“技能是否可施放”
                    AddTarget(targetType, ref mTargetIDSet, ref mTargetSlotList);
                }
            }
            else
            {
                AddTarget(targetType, ref mTargetIDSet, ref mTargetSlotList);
            }
            //// 如果目標还是找不到自己，将自己添加至mTargetIDSet 目的为了【Try to add friendly at least】
            if (targetType == TTargetType.Self && mTargetIDSet.Count == 0)
            {
                // Self skills with no target at least send the caster's own ID.
                mTargetIDSet.Add(mCurrentUser.GetDatasetId());
            }
            // 目標選不出來
            if (targetType != TTargetType.MouseDir && mTargetIDSet.Count == 0)
            {
                return false;
            }
            return true;
        }

        void SendFightRequest(SingleSkillLogic singleSkill)
        {
            if (singleSkill == null || mTargetIDSet == null || mCurrentUser == null)
            {
                return;
            }

            Vector3 pos = mCurrentUser.GetMousePos();
            int x = 0; int y = 0; int z = 0;
            // The mouse position is converted to server coordinates before sending.
            GameClient.ClientPosToServerPos(pos.x, pos.y, pos.z, ref x, ref y, ref z);
            // Three request kinds: magic weapon requests carry only targets and position, while
            // pet and player requests also carry skill ID and stage.
            if (singleSkill.GetSlot() == (int)EmSkillSlot.MagicWeapon)
            {
                MsgBattle.SendMagicWeaponFightRequest(
                    mTargetIDSet.ToArray(), 1, x, y, z);
            }
            else if(mCurrentUser.IsPet())
            {
                MsgBattle.SendPetFightRequest(
                    singleSkill.GetSkillID(), mCurrentMainBody.m_nCurSkillStage, mTargetIDSet.ToArray(),1, x, y, z);
            }
            else
            {
                MsgBattle.SendPlayerFightRequest(
                    singleSkill.GetSkillID(), mCurrentMainBody.m_nCurSkillStage, mTargetIDSet.ToArray(), 1, x, y, z);
            }
        }
        // AutoAtt_5.6.0
        CharacterEntity GetValidTarget(SkillUnitData unitData, byte slot, int actionIndex)
        {
            // Returns a target for single-target aiming and updates Selection as it goes; a main
            // city scene yields null.
            if (unitData == null || mCurrentUser == null || mUser == null)
            {
                return null;
            }
            // 主城场景不可进行攻击性操作
            PBEScenePlayType playType = Singleton<CMapManager>.GetInstance().CurScenePlayType;
            if (playType == PBEScenePlayType.eSPT_MainCity)
            {
                return null;
            }
            SkillTargetSelectData targetSelectData = unitData.GetTargetSelectData();
            if (targetSelectData == null)
            {
                return null;
            }
            TTargetType TargetType = targetSelectData.m_TargetType;
            TSkillType Nature = targetSelectData.m_SkillType;
            CharacterEntity entity = Singleton<EntityManager>.GetInstance().GetEntity(slot) as CharacterEntity;

            #region Check If Select Target By Client or Force
            switch (TargetType)
            {
                case TTargetType.Self:
                    // Self skills resolve to the caster whatever is selected.
                    mCurrentUser.Selection = (byte)(mCurrentUser.GetSlot());
                    return mCurrentUser;
                case TTargetType.Target:
                    // 只是寻找治疗对象，而不是人工智能情况下寻找对象
                    if (Nature == TSkillType.Curative)
                    {
                        // Curative skills fall back to the caster when nothing is selected or the
                        // selection is not friendly.
                        if (entity == null)
                        {
                            mCurrentUser.Selection = (byte)(mCurrentUser.GetSlot());
                            return mCurrentUser;
                        }
                        else
                        {
                            if (SkillManager.IsFriend(mCurrentUser, entity) == EmFriendShipType.EmFriendly)
                            {
                                return entity;
                            }
                            else
                            {
                                mCurrentUser.Selection = (byte)(mCurrentUser.GetSlot());
                                return mCurrentUser;
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
            #endregion

            // 选择攻击目标
            TAttactTargetType attackTargetType = (TAttactTargetType)(mUser.GetAttackTargetType());
            // 玩家只是简单的攻击
            if (entity != null)
            {
                // 这里只是做无法攻击提示
                PromptTargetBySpecialBattleStatus(mUser, entity, attackTargetType);

                // A selected entity that cannot be attacked is dropped and nearest-target search
                // takes over.
                bool bAttackable = AttackModeManager.EntityCanBeAttacked(mUser, entity);
                if (!bAttackable)
                {
                    entity = null;
                }
                else
                {
                    if (AutoBattleManager.IsAutoBattle)
                    {
                        // Auto battle keeps the selected target without a distance check and
                        // leaves Selection as is.
                        return entity;
                    }
                    // Manual attack keeps the selection only within DistanceForce, 10 when
                    // settings are null.
                    float fDistance = BattleAsset.GetDistanceProx(mCurrentUser, entity);
                    float maxDistance = 10.0f;

                    if (xyjClient.Setting != null)
                        maxDistance = xyjClient.Setting.DistanceForce;

                    if (fDistance <= maxDistance)
                    {
                        mCurrentUser.Selection = entity.GetSlot();
                        return entity;
                    }
                }
            }
            // 尝试寻找周围可攻击的目标
            entity = AttackModeManager.GetNearestCanAttackEntity(
                mCurrentUser, (TAttactMode)(mUser.GetAttackMode()), attackTargetType, xyjClient.Setting.FindDistance);
            // Falls back to the nearest attackable entity within FindDistance, or none.
            mCurrentUser.Selection = entity != null ? entity.GetSlot() : C_TARGET_NONE;
            PromptFindNoTarget(attackTargetType);
            return entity;
        }

        // [AutoAtt_5.6.0]
        void PromptTargetBySpecialBattleStatus(CharacterEntity attacker, CharacterEntity target, TAttactTargetType attackTargetType)
        {
            // Monster-attack mode shows nothing; pets are resolved to their owner players before
            // the check.
            if (attacker == null || target == null || !NeedPromptSpecialBattleStatus)
            {
                return;
            }
            if (attackTargetType == TAttactTargetType.AttactMonster)
            {
                return;
            }
            attacker = AttackModeManager.GetPlayerEntity(attacker);
            target = AttackModeManager.GetPlayerEntity(target);
            if (attacker == null || target == null)
            {
                return;
            }

            // 不敌对时不弹出
            EmFriendShipType friendShipType = IsFriend(attacker, target);
            // Only non-friendly pairs get a message, and just the first matching reason is shown.
            if (friendShipType == EmFriendShipType.EmFriendly)
            {
                return;
            }

            if (attacker.IsInSafeMap())
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("SELF_IN_SAFE_PLACE");
            }
            else if (target.IsInSafeMap())
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("TARGET_IN_SAFE_PLACE");
            }
            else if (target.IsCannotPK())
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("TARGET_CANNOT_PK");
            }
        }

        void PromptFindNoTarget(TAttactTargetType attackTargetType)
        {
            // Shows nothing while a target is still selected.
            if (!NeedPromptNoTarget || mCurrentUser == null)
            {
                return;
            }
            if (mCurrentUser.Selection != C_TARGET_NONE)
            {
                return;
            }
            switch (attackTargetType)
            {
                case TAttactTargetType.AttactMonster:
                    Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("NoMonsterCanAttack");
                    break;
                case TAttactTargetType.AttactPlayers:
                    // In a safe map, failing to find a player is expected, so no message is shown.
                    if (!mCurrentUser.IsInSafeMap())
                    {
                        Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("NoPlayerCanAttack");
                    }
                    break;
                default:
                    Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("NoTargetCanAttack");
                    break;
            }
        }

        bool ValidRange(int skillSlot, float range, EntityCL target)
        {
            // A null target passes; distance is measured on the horizontal plane only.
            if (target == null)
            {
                return true;
            }
            Vector3 fDis = mCurrentUser.GetPosition() - target.GetPosition();
            fDis.y = 0;
            float dis = fDis.magnitude;
            // A user whose mount case blocks attacking is asked to dismount and move, and the cast
            // stops.
            if(mCurrentUser.IsUser() && !AIController.GetInstance().IfCanAttackCheckMountCase(mCurrentUser,false))
            {
                // Moves take squared range, e.g. a range of 5 is passed as 25.
                AIController.GetInstance().DownMountMoveToAttack(skillSlot, range*range);
                return false;
            }
            if (dis > range)
            {
                // Out of range, the target is selected and the caster moves to attack: slot 0
                // through AIController, otherwise through the pet AI given to UseSkill.
                mCurrentUser.Selection = (byte)(target.GetSlot());
                if (mCurrentUser.GetSlot() == 0)
                {
                    AIController.GetInstance().MoveToAttack(skillSlot, range*range);
                }
                else if(m_TempPetAttackAI!= null)
                {
                    m_TempPetAttackAI.MoveToAttack(skillSlot, range*range);
                }
                return false;
            }
            return true;
        }

        // 将目标添加至暂时目标内
        void AddTarget(TTargetType targetType ,ref QuickList<uint> targetsList, ref List<byte> list)
        {
            // 只处理单体目标的情况，其它情况这里不加目标
            if (targetType != TTargetType.Target)
            {
                return;
            }
            // Adds only the selected entity and only for single-target skills.
            CharacterEntity character = Singleton<EntityManager>.GetInstance().GetEntity(mCurrentUser.Selection) as CharacterEntity;
            if (character != null)
            {
                targetsList.Add(character.GetDatasetId());
                list.Add(character.GetSlot());
            }
        }


        void GetValidTargetList(ref QuickList<uint> targetIDSet, ref List<byte> list, SkillTargetSelectData targetSelectData)
        {
            if (targetSelectData == null)
            {
                return;
            }

            // Scans the entity table for visible characters that pass the nature rule and the area
            // test.
            EntityCL[] entityList = Singleton<EntityManager>.GetInstance().entityList;

            // 目标方向
            Vector3 dirToTarget = Vector3.zero;
            TTargetType targetType = targetSelectData.m_TargetType;
            if (targetType == TTargetType.Target)
            {
                // For an NPC selection, the rectangle is turned toward it; otherwise dirToTarget
                // stays zero and the caster's facing is used.
                CharacterEntity character = Singleton<EntityManager>.GetInstance().GetEntity(mCurrentUser.Selection) as CharacterEntity;
                if (character != null)
                {
                    NPCEntity character1 = character as NPCEntity;
                    if (character1 != null)
                    {
                        // 对于NPC来说如果不及时更改目标位置，它会出现选中了一个目标，但当距离目标很近时，却不攻击的现象。
                        dirToTarget = (character.GetPosition() - mCurrentUser.GetPosition());
                        dirToTarget.y = 0;
                        dirToTarget = dirToTarget.normalized;
                    }
                }
            }

            // 从1开始，跳过第0位
            for (int i = 1; i < entityList.Length; i++)
            {
                // Index 0 is not scanned, so the entity in slot 0 is never an area target.
                CharacterEntity character = entityList[i] as CharacterEntity;
                if (character == null || !character.IsVisible)
                {
                    continue;
                }

                // 按技能类型对目标筛选
                if (!getRuleByNatureAndTargetType(targetSelectData,character))
                {
                    continue;
                }

                // 满足AOE条件处理
                if (!GetTargetListByAOEFormulas(targetSelectData, character, dirToTarget))
                {
                    continue;
                }

                // 超出最大目标数量时停止选取
                if (targetIDSet.Count < C_MAX_TARGET_CNT)
                {
                    targetIDSet.Add(character.GetDatasetId());
                    list.Add(character.GetSlot());
                }
                else
                {
                    // Stops once C_MAX_TARGET_CNT targets are gathered.
                    break;
                }
            }
        }

        bool getRuleByNatureAndTargetType(SkillTargetSelectData targetSelectData, CharacterEntity target)
        {
            // Self skills never take area targets and Neutral ones take anyone; Atk skips friends,
            // Curative and Respawn need friends, and other types pass.
            if (targetSelectData == null)
            {
                return false;
            }
            TSkillType skillType = TSkillType.Undefine;
            skillType = targetSelectData.m_SkillType;
            TTargetType targetType = TTargetType.Undefine;
            targetType = targetSelectData.m_TargetType;
            if (targetType == TTargetType.Self)
            {
                return false;
            }
            if (skillType == TSkillType.Neutral)
            {
                return true;
            }
            bool isFriend = IsFriend(mCurrentUser, target) == EmFriendShipType.EmFriendly;
            if (skillType == TSkillType.Atk && isFriend)
            {
                return false;
            }
            // single selection by checking the friends before using curative skill
            if (skillType == TSkillType.Curative && !isFriend)
            {
                return false;
            }
            // respawn check rule
            if (skillType == TSkillType.Respawn && !isFriend)
            {
                return false;
            }
            return true;
        }

        bool GetTargetListByAOEFormulas(SkillTargetSelectData targetSelectData,CharacterEntity target, Vector3 dirToTarget)
        {
            if (targetSelectData == null)
            {
                return false;
            }

            TAreaType aoeType = targetSelectData.m_AoeType;
            AOEInfo area;

            // Only the front rectangle type is tested; all others match nothing.
            switch (aoeType)
            {
                case TAreaType.TAreaType_RECT_C:
                    // 用矩形AOE的方式瞄准目标
                    area = targetSelectData.GetAoeInfo();
                    return ImpAREA_RECT_C(target, ref area, dirToTarget);
                default:
                    return false;
            }
        }

        // 判断目标是否在施法者前方的矩形AOE内
        bool ImpAREA_RECT_C(CharacterEntity target, ref AOEInfo aoeInfo, Vector3 dirToTarget)
        {
            // Builds four points on the caster's transform around its position and tests the
            // target with cross products on the XZ plane.
            if (target == null)
            {
                return false;
            }

            // Rectangle sizes come from these AOE fields; the angle is used in degrees, as
            // RotateAround takes it.
            float width1 = aoeInfo._Other01;
            float length = aoeInfo._Other03;
            float angl11 = aoeInfo._Other05;

            Transform trans = mCurrentUser.GetPosInstance().GetTransform();
            Vector3 tPos = target.GetPosition();

            Vector3 cPos = mCurrentUser.GetPosition();
            Vector3 cUp = trans.up; // 人物的上
            Vector3 cFd = trans.forward; // 人物的前

            if (dirToTarget != Vector3.zero)
            {
                // Turns the transform toward an NPC target so the rectangle faces it; the saved
                // forward is restored later.
                trans.forward = dirToTarget;
            }

            //从当前方向旋转angl11的角度
            trans.RotateAround(cPos, cUp, -angl11);
            // 算出矩形的四个顶点
            Vector3 pntA = cPos + trans.forward * width1;

            trans.RotateAround(cPos, cUp, angl11);

            trans.RotateAround(cPos, cUp, -90);
            Vector3 pntB = cPos + trans.forward * length;

            trans.RotateAround(cPos, cUp, 90);

            trans.RotateAround(cPos, cUp, angl11);
            Vector3 pntC = cPos + trans.forward * width1;

            trans.RotateAround(cPos, cUp, -angl11);

            trans.RotateAround(cPos, cUp, 90);
            Vector3 pntD = cPos + trans.forward * length;

            trans.RotateAround(cPos, cUp, -90);

            // 恢复当前方向
            trans.forward = cFd;

            // 矩形各边的方向向量
            Vector3 dirBA = pntA - pntB;
            Vector3 dirDC = pntC - pntD;
            Vector3 dirCA = pntA - pntC;
            Vector3 dirAB = pntB - pntA;
            Vector3 dirCB = dirCA + dirAB;
            Vector3 dirCD = pntD - pntC;
            Vector3 dirDB = dirCB - dirCD;

            // 顶点到目标的向量
            Vector3 dirBT = tPos - pntB;
            Vector3 dirDT = tPos - pntD;
            Vector3 dirCT = tPos - pntC;

            // 通过叉乘判断目标是否位于两组对边之间
            float zValue1 = BattleAsset.CrossVector3ByXZ(dirDT, dirDB);
            float zValue2 = BattleAsset.CrossVector3ByXZ(dirCT, dirCA);
            float zValue3 = BattleAsset.CrossVector3ByXZ(dirBT, dirBA);
            float zValue4 = BattleAsset.CrossVector3ByXZ(dirDT, dirDC);

            if (zValue1 * zValue2 <= 0 && zValue3 * zValue4 <= 0)
            {
                return true;
            }
            return false;
        }
        #region Design Logic

        void StartClientCDTime(int entityIndex)
        {
            // Only indices 0 and 1 get a client CD.
            if (entityIndex < 0 || entityIndex >= 2)
            {
                return;
            }
            m_fClientCDTime[entityIndex] = C_CLIENT_CD_TIME;
        }

        // 连续释放技能的功能实现
        void GetCurrentSkillStage(int slot, int skillStageNum)
        {
            // Saves the previous stage, time and slot first so RevertCurrentSkillStage can undo
            // this call.
            if (mCurrentMainBody == null)
            {
                return;
            }
            mCurrentMainBody.m_nOldSkillStage = mCurrentMainBody.m_nCurSkillStage;
            mCurrentMainBody.m_fOldLastUseSkillTime = mCurrentMainBody.m_fLastUseSkillTime;
            mCurrentMainBody.m_nOldLastSkillSlot = mCurrentMainBody.m_nLastSkillSlot;

            // 如果是第一次释放技能，或者释放不同的技能，那么重新使用当前技能的开始阶段
            if (mCurrentMainBody.m_nLastSkillSlot == -1 || mCurrentMainBody.m_nLastSkillSlot != slot)
            {
                mCurrentMainBody.m_nLastSkillSlot = slot;
                mCurrentMainBody.m_fLastUseSkillTime = Time.time;
                mCurrentMainBody.m_nCurSkillStage = 0;
                return;
            }

            // 如果在连续释放技能的间隔为C_CONTINUE_INTERVAL_TIME秒内，那么为连续释放同一技能；否则重新使用当前技能的开始阶段
            if ((Time.time - mCurrentMainBody.m_fLastUseSkillTime) < C_CONTINUE_INTERVAL_TIME)
            {
                mCurrentMainBody.m_nCurSkillStage++;
                mCurrentMainBody.m_nCurSkillStage = mCurrentMainBody.m_nCurSkillStage % skillStageNum;
            }
            else
            {
                mCurrentMainBody.m_nCurSkillStage = 0;
            }
            // The time is refreshed on each call, so the window counts from the last press.
            mCurrentMainBody.m_fLastUseSkillTime = Time.time;
        }

        void RevertCurrentSkillStage()
        {
            if (mCurrentMainBody == null)
            {
                return;
            }
            // Restores exactly the three values saved by GetCurrentSkillStage.
            mCurrentMainBody.m_nCurSkillStage = mCurrentMainBody.m_nOldSkillStage;
            mCurrentMainBody.m_fLastUseSkillTime = mCurrentMainBody.m_fOldLastUseSkillTime;
            mCurrentMainBody.m_nLastSkillSlot = mCurrentMainBody.m_nOldLastSkillSlot;
        }

        public void FlushPlayerSkillCostIfEnough()
        {
            // Reads current HP, MP and AP from the user's scores.
            int nHP = Singleton<ScoresManager>.GetInstance().GetScore(ScoresType.HP).GetScoresInfo().Current;
            int nMP = Singleton<ScoresManager>.GetInstance().GetScore(ScoresType.MP).GetScoresInfo().Current;
            int nAP = Singleton<ScoresManager>.GetInstance().GetScore(ScoresType.AP).GetScoresInfo().Current;

            FlushSkillCostIfEnough(EmUseSkillEntity.User, nHP, nMP, nAP);
        }

        void FlushPetSkillCostIfEnough(ClientEvent eve)
        {
            // Pet costs use its bars, with AP set to zero; without a pet entity nothing changes.
            PetEntity sPetEntity = Singleton<PetAIController>.GetInstance().GetMyPetEntity();
            if (sPetEntity == null)
            {
                return;
            }
            int nHP = sPetEntity.GetBars().mCurHP;
            int nMP = sPetEntity.GetBars().mCurMP;
            int nAP = 0;
            FlushSkillCostIfEnough(EmUseSkillEntity.BattlePet, nHP, nMP, nAP);
        }
        #endregion

        void FlushMagicWeaponSkill(ClientEvent eve)
        {
            // Redraws shortcuts only when the weapon entry was added, replaced or removed.
            if (FlushMagicWeaponSkill())
            {
                Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEShortcutDBInitFinish);
            }
        }

        bool FlushMagicWeaponSkill()
        {
            float cdLeftTime = 0;
            MagicWeaponSheet sMagicWeaponSheet = null;
            // Without an active weapon the sheet stays null and the entry is removed below.
            MagicWeapon magicWeapon = Singleton<MagicWeaponManager>.GetInstance().GetActiveMagicWeapon();
            if (magicWeapon != null)
            {
                sMagicWeaponSheet = Singleton<SheetManager>.GetInstance().GetSheetByID(
                    magicWeapon.GetSheetID()) as MagicWeaponSheet;
                cdLeftTime = magicWeapon.GetSkillReadyLeftTime();
            }

            EmSkillSlot slot = EmSkillSlot.MagicWeapon;
            SingleSkillLogic magicWeaponLogic = GetSingleSkillLogic((int)slot);
            if (sMagicWeaponSheet != null)
            {
                int skillID = sMagicWeaponSheet.GetSkillID();
                int skillLv = sMagicWeaponSheet.GetSkillLv();
                // The entry is rebuilt when the skill ID or level differs; a new one gets the
                // weapon's remaining ready time as its CD.
                if (magicWeaponLogic == null || magicWeaponLogic.GetSkillID() != skillID || magicWeaponLogic.GetSkillLevel() != skillLv)
                {
                    if (magicWeaponLogic != null)
                    {
                        m_SkillList.Remove(magicWeaponLogic);
                    }
                    magicWeaponLogic = new SingleSkillLogic();
                    magicWeaponLogic.MasterFlag = true;
                    magicWeaponLogic.SetInfo(skillID, skillLv, (int)slot);
                    magicWeaponLogic.SetCDTimeByServe(cdLeftTime, magicWeaponLogic.GetMaxCDTime());
                    m_SkillList.Add(magicWeaponLogic);
                    return true;
                }
            }
            else if (magicWeaponLogic != null)
            {
                // No active weapon sheet but an existing entry: the entry is dropped.
                m_SkillList.Remove(magicWeaponLogic);
                return true;
            }

            return false;
        }

        void FlushSkillCostIfEnough(EmUseSkillEntity entityIndex, int hp, int mp, int ap)
        {
            if (m_SkillList == null)
            {
                return;
            }
            SingleSkillLogic skillLogic = null;
            for (int i = 0; i < m_SkillList.Count; i++)
            {
                skillLogic = m_SkillList[i];
                // Updates cost state only for entries owned by the given entity.
                if (skillLogic == null || skillLogic.UserEntity != entityIndex)
                    continue;
                skillLogic.FlushCostEnoughStatus(hp, mp, ap, 0);
            }
        }

        
        /// <summary>
        /// 判斷entity和player是否為同一陣線，有可能是敵人或友軍(皆為玩家)
        /// 友軍：同一個隊伍或擁有者相同的寵物
        /// 若雙方為同陣營(包含NPC和怪物)，那是友軍
        /// 
        /// 選取目標時會使用
        /// </summary>
        /// <returns>敌对、友好、中立或无关系</returns>
        static public EmFriendShipType IsFriend(CharacterEntity userEntity, CharacterEntity target)
        {
            // Combines both rules with priority Enemy, then Friendly, then Neutral, then None;
            // e.g. a teammate in single PvP is Friendly in FriendEx but Enemy in FriendEx2, so
            // Enemy.
            EmFriendShipType friend1 = FriendEx(userEntity, target);
            EmFriendShipType friend2 = FriendEx2(userEntity, target, friend1);
            if (friend1 == EmFriendShipType.EmEnemy || friend2 == EmFriendShipType.EmEnemy)
            {
                return EmFriendShipType.EmEnemy;
            }
            else if (friend1 == EmFriendShipType.EmFriendly || friend2 == EmFriendShipType.EmFriendly)
            {
                return EmFriendShipType.EmFriendly;
            }
            else if (friend1 == EmFriendShipType.EmNeutral || friend2 == EmFriendShipType.EmNeutral)
            {
                return EmFriendShipType.EmNeutral;
            }
            else
            {
                return EmFriendShipType.EmNone;
            }
        }

        static public EmFriendShipType FriendEx(CharacterEntity userEntity, CharacterEntity target)
        {
            // Null or dead targets are None; the user and its own pet are Friendly.
            if (userEntity == null || target == null || target.EntityIsDead())
            {
                return EmFriendShipType.EmNone;
            }

            // 如果是自己或宠物，为友軍
            if (target.IsUser() || target.IsMyPet())
            {
                return EmFriendShipType.EmFriendly;
            }

            // 如果是宠物，则找到其主人
            CharacterEntity day2;
            if (target.IsPet())
            {
                // A pet is judged by its owner when one is found.
                day2 = AttackModeManager.GetPlayerEntity(target);
                target = day2 != null ? day2 : target;
            }

            // 是否為同隊
            bool isTeammate = Singleton<TeamManager>.GetInstance().IsTeammate(target.mEntityID);
            if (isTeammate)
            {
                return EmFriendShipType.EmFriendly;
            }

            uint userDungeonId = userEntity.mDungeomId, userPvpClamp = userEntity.mPvpClamp;
            uint dungeonId = target.mDungeomId, pvpClamp = target.mPvpClamp;
            // A target in a different non-zero dungeon is None; a target dungeon of zero passes
            // on.
            if (userDungeonId != dungeonId && dungeonId != 0)
            {
                return EmFriendShipType.EmNone;
            }
            else
            {
                if (target.IsNPC() || target.IsMonster())
                {
                    // NPCs and monsters with camp zero are Neutral, the same camp is Friendly and
                    // another camp is Enemy; players fall to Neutral.
                    if (pvpClamp == 0)
                    {
                        return EmFriendShipType.EmNeutral;
                    }
                    if (pvpClamp == userPvpClamp)
                    {
                        return EmFriendShipType.EmFriendly;
                    }
                    else
                    {
                        return EmFriendShipType.EmEnemy;
                    }
                }
            }
            // 默认为中立
            return EmFriendShipType.EmNeutral;
        }

        // [AutoAtt_5.6.0]
        static public EmFriendShipType FriendEx2(CharacterEntity userEntity, CharacterEntity target, EmFriendShipType friendShipType)
        {
            if (userEntity == null || target == null || target.EntityIsDead())
            {
                // Null or dead targets keep the result passed in from FriendEx.
                return friendShipType;
            }
            if (target.IsUser() || target.IsMyPet())
            {
                return EmFriendShipType.EmFriendly;
            }
            // 如果是宠物，则找到其主人
            CharacterEntity day2;
            if (target.IsPet())
            {
                day2 = AttackModeManager.GetPlayerEntity(target);
                target = day2 != null ? day2 : target;
            }
            // After owner lookup, only pets and players get scene rules; anything else keeps the
            // passed result.
            if (!target.IsPet() && !target.IsPlayer())
                return friendShipType;

            PBEScenePlayType playType = Singleton<CMapManager>.GetInstance().CurScenePlayType;
            // These PvP scene types make every other player an enemy.
            if (playType == PBEScenePlayType.eSPT_ChallengePvP ||
                playType == PBEScenePlayType.eSPT_SinglePvP ||
                playType == PBEScenePlayType.eSPT_CangQiongPK)
            {
                return EmFriendShipType.EmEnemy;
            }
            else if (playType == PBEScenePlayType.eSPT_GuildBattle ||
                    playType == PBEScenePlayType.eSPT_GuildBoss)
            {
                // In guild scenes a user with guild zero treats everyone as enemy; otherwise only
                // the same guild is friendly.
                if (userEntity.GuildId == 0 || target.GuildId != userEntity.GuildId)
                {
                    return EmFriendShipType.EmEnemy;
                }
                else
                {
                    return EmFriendShipType.EmFriendly;
                }
            }
            else if (playType == PBEScenePlayType.eSPT_Battlefield)
            {
                // Battlefield compares the PvP camp only.
                if (userEntity.mPvpClamp == target.mPvpClamp)
                {
                    return EmFriendShipType.EmFriendly;
                }
                else
                {
                    return EmFriendShipType.EmEnemy;
                }
            }
            else if (playType == PBEScenePlayType.eSPT_TeamPvE)
            {
                // Team PvE: teammates friendly, others enemy.
                bool isTeammate = Singleton<TeamManager>.GetInstance().IsTeammate(target.mEntityID);
                return isTeammate ? EmFriendShipType.EmFriendly : EmFriendShipType.EmEnemy;
            }

            // Other scenes are Neutral, which loses to any Friendly or Enemy from FriendEx.
            return EmFriendShipType.EmNeutral;
        }


        void UseItem(ClientEvent eve)
        {
            // Needs at least two parameters: index 0 the sheet ID, index 1 the buy flag.
            if (eve == null || eve.GetParametersCout() < 2)
            {
                return;
            }
            uint sheetID = 0;
            bool buyIfNotHave = false;
            eve.GetParameter<uint>(ref sheetID, 0);
            eve.GetParameter<bool>(ref buyIfNotHave,1);

            UseItem(sheetID, buyIfNotHave);
        }
        /// <summary>
        /// 钓鱼等需要使用技能,如果包裹没有则自动购买对应道具 [fishing_5.7]
        /// </summary>
        public void UseItem(uint sheetID, bool buyIfNotHave)
        {
            bool hasItem = Singleton<PlayerInvManager>.GetInstance().UseItemBySheet(sheetID);
            if (!hasItem && buyIfNotHave)
            {
                // Buys only when using the item failed and the caller asked for it.
                Singleton<MedicineManager>.GetInstance().BuyMedicine(sheetID);
            }
        }

        /// <summary>
        /// Cached result of the last upgrade check, also sent with the help event.
        /// </summary>
        public bool m_CanLearnSkill = false;
        public void CheckIfHasSkillCanLevelUp()
        {
            // Recomputes the flag, attaches the help type and the flag to the help event, then
            // signals an item change.
            m_CanLearnSkill = IfHasSkillCanLevelUp();
            ClientEvent ce = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshHelpInfo);
            if (ce != null)
            {
                ce.SetID(GameEventID.GERefreshHelpInfo);
                ce.AddParameter(HelperManager.EDynamicHelpType.eDHT_SkillUp);
                ce.AddParameter(m_CanLearnSkill);
            }
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GESKILLITEMCHANGE);
        }
        public bool IfHasSkillCanLevelUp(int skillType, int index)
        {
            // Type 0 checks the initiative entry at index, type 1 the passive entry; other types,
            // negative indexes or no user return false.
            if (index < 0)
            {
                return false;
            }
            UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (user == null)
            {
                return false;
            }
            bool result = false;
            PBSkillInfo pbSkillInfo = null;
            if (skillType == 0)
            {
                if (m_InitiativeSkillList == null || index >= m_InitiativeSkillList.Count)
                {
                    return false;
                }
                pbSkillInfo = m_InitiativeSkillList[index];
                if (pbSkillInfo == null)
                {
                    return false;
                }
                result = Singleton<BattleDataManager>.GetInstance().IfCanLearnNextSkill(
                pbSkillInfo.skill_secial_id, pbSkillInfo.level, user.GetLevelValue());
                return result;
            }
            else if (skillType == 1)
            {
                if (m_PassiviteSkillList == null || index >= m_PassiviteSkillList.Count)
                {
                    return false;
                }
                pbSkillInfo = m_PassiviteSkillList[index];
                if (pbSkillInfo == null)
                {
                    return false;
                }
                result = Singleton<BattleDataManager>.GetInstance().IfCanLearnNextSkill(
                pbSkillInfo.skill_secial_id, pbSkillInfo.level, user.GetLevelValue());
                return result;
            }
            return false;
        }

        private bool IfHasSkillCanLevelUp()
        {
            // Returns true at the first initiative, then passive, skill the battle data says can
            // take its next level at the user's level.
            UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (user == null || m_InitiativeSkillList == null)
            {
                return false;
            }

            bool result = false;
            PBSkillInfo pbSkillInfo = null;
            if (m_InitiativeSkillList == null)
            {
                return false;
            }

            for (int i = 0; i < m_InitiativeSkillList.Count; i++)
            {
                pbSkillInfo = m_InitiativeSkillList[i];
                if (pbSkillInfo == null)
                {
                    continue;
                }
                result = Singleton<BattleDataManager>.GetInstance().IfCanLearnNextSkill(
                pbSkillInfo.skill_secial_id, pbSkillInfo.level, user.GetLevelValue());
                if (result)
                {
                    return true;
                }
            }

            if (m_PassiviteSkillList == null)
            {
                return false;
            }

            for (int i = 0; i < m_PassiviteSkillList.Count; i++)
            {
                pbSkillInfo = m_PassiviteSkillList[i];
                if (pbSkillInfo == null)
                {
                    continue;
                }
                result = Singleton<BattleDataManager>.GetInstance().IfCanLearnNextSkill(
                pbSkillInfo.skill_secial_id, pbSkillInfo.level, user.GetLevelValue());
                if (result)
                {
                    return true;
                }
            }
            return false;
        }

        public bool IfHasInitiativeSkillCanLevelUp()
        {
            // Checks initiative skills only.
            UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (user == null || m_InitiativeSkillList == null)
            {
                return false;
            }

            bool result = false;
            PBSkillInfo pbSkillInfo = null;

            for (int i = 0; i < m_InitiativeSkillList.Count; i++)
            {
                pbSkillInfo = m_InitiativeSkillList[i];
                if (pbSkillInfo == null)
                {
                    continue;
                }
                result = Singleton<BattleDataManager>.GetInstance().IfCanLearnNextSkill(
                pbSkillInfo.skill_secial_id, pbSkillInfo.level, user.GetLevelValue());
                if (result)
                {
                    return true;
                }
            }
            return false;
        }

        public bool IfHasPassiviteSkillCanLevelUp()
        {
            // Checks passive skills only, after the same user check.
            UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (user == null || m_InitiativeSkillList == null)
            {
                return false;
            }

            bool result = false;
            PBSkillInfo pbSkillInfo = null;
            if (m_PassiviteSkillList == null)
            {
                return false;
            }

            for (int i = 0; i < m_PassiviteSkillList.Count; i++)
            {
                pbSkillInfo = m_PassiviteSkillList[i];
                if (pbSkillInfo == null)
                {
                    continue;
                }
                result = Singleton<BattleDataManager>.GetInstance().IfCanLearnNextSkill(
                pbSkillInfo.skill_secial_id, pbSkillInfo.level, user.GetLevelValue());
                if (result)
                {
                    return true;
                }
            }
            return false;

        }
    }
}
