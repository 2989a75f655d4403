/*
 * Drives a client-side NPC or monster on top of CharacterEntity. BuildEntity runs the logic setup
 * from an NpcSheet and then EngineBuild, which fills model, animation, clothing and weapon data
 * and derives the manager key. OnCharacterGenerate uses that key to find or start loading spawn
 * data, and OnCharacterCreated finishes the visible object. Display work covers the styled name
 * and title built from the sheet's '$'-split show name, quest head effects, the talk-button prompt
 * and enemy recoloring in PvP. Three timed material effects (hit flash, burning disappear, alpha
 * fade) share one countdown handle, one duration field and one busy flag, so only one of them runs
 * at a time. Death takes two steps: OnEntityDestroy queues a delete event and raises mCanDeath,
 * and OnUpdate calls the base destroy once the death animation has ended.
 */
using System;
using UnityEngine;
using Common;
using BellaZo;
using ZenraLix;
using BattleModule;
namespace T3GameClient
{
  
    /// <summary>
    /// NPC-specific layer over CharacterEntity; most getters read from mSheet cast to NpcSheet and
    /// fall back to a fixed default (empty string, 0, 1, false, null) when the sheet is not an
    /// NpcSheet.
    /// </summary>
    public class NPCEntity : CharacterEntity
    {
        private const int mEnmityDirFixRecycle = 15;
        private NPCType mNpcType;
        public bool mCanHitRun;

        /// <summary>
        /// Colour written into the material's _AddColor on every frame of the hit flash; set by
        /// PlayBeHitEffect.
        /// </summary>
        private Color mHitColor = new Color();
        /// <summary>
        /// Duration of the running material effect, used by the per-frame callbacks. The alpha fade
        /// stores it negated to mark a fade-out, so its sign carries the direction.
        /// </summary>
        private float mSharderEffectParam = 0f;
        /// <summary>
        /// Busy flag shared by the hit flash, the burning disappear and the alpha fade; each
        /// starter returns early while it is set, and each finish callback clears it.
        /// </summary>
        private bool mIsPlayingSharderEffect = false;
        /// <summary>
        /// Copy of the material's _Cutoff taken when an alpha fade starts; each frame writes the
        /// current alpha multiplied by this value back into _Cutoff.
        /// </summary>
        private float mCutoff = 0f;
        public int mDeathFlyStage;                  // 死亡击飞阶段，1为出现Chiock效果
        /// <summary>
        /// Handle of the running countdown; the finish callbacks null it, and LogicRemove cancels
        /// it if the entity is removed mid-effect.
        /// </summary>
        private CountDownManager.CountDonwRegisterInfo mSharderCountDownInfo = null;
        public int mLevel = 0;
        private int mEnmityDirFixTick = 0;
        /// <summary>
        /// Raised by OnEntityDestroy and consumed by OnUpdate in DEATH mode, which waits for the
        /// animation to end before running the base destroy.
        /// </summary>
        private bool mCanDeath = false;
        public bool mCanCollection = false;//Npc是否可采集
        /// <summary>
        /// Also makes the talk-button event fire once per change: CheckTalkBtnEffectIfShow stops
        /// early while it is true, and CloseTalkBtnEffect sends its "hide" event only when it is
        /// true.
        /// </summary>
        public bool mIfCollectionPrompt = false;//主玩家是否正在试图攻击可采集npc，确定npc是否正在显示选择图标

        public NPCEntity()
        {
        }


        /// <summary>
        /// Puts the per-spawn flags back to their starting values: hit-run allowed, death-fly stage
        /// 1, no material effect running, no pending death, not collectable.
        /// </summary>
        public void Init(NPCType type)
        {         
            mCanHitRun = true;
            mDeathFlyStage = 1;
            mIsPlayingSharderEffect = false;
            mCanDeath = false;
            mCanCollection = false;
        }

        /// <summary>
        /// Returns a pooled entity to a blank state: the NPC type goes back to Unkown and the
        /// countdown handle reference is dropped. Level and manager keys are left as they were.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            this.mCanHitRun = true;
            this.mDeathFlyStage = 1;
            this.mNpcType = NPCType.Unkown;
            this.mIsPlayingSharderEffect = false;
            this.mSharderCountDownInfo = null;
            // The spawn object is only reset on the main client, and only if one was attached.
            if (Global.IsMainClient() && mCharacterSpawn != null)
                this.mCharacterSpawn.Reset();
            this.mCanDeath = false;
            this.mCanCollection = false;
            this.mIfCollectionPrompt = false;
        }

        override public EntityType GetEntityType()
        {
            return EntityType.NPC;
        }

        override public NPCType GetNPCType()
        {
            return mNpcType;
        }

        /// <summary>
        /// Keeps the spawn object's type in step with the entity; a spawn that is not an NPCSpawn
        /// is left untouched.
        /// </summary>
        override public void SetNPCType(NPCType type)
        {
            mNpcType = type;
            NPCSpawn npcSpawn = mCharacterSpawn as NPCSpawn;
            if (npcSpawn != null)
                npcSpawn.SetNPCType(type);
        }

        //NPC Name的渲染
        public string GetNameStyle(NpcSheet sheet)
        {
            // Picks the style key that SetShowName wraps around the name as "<S=key>...</S>". The
            // sheet's NpcType string is checked first and the office level is used only for any
            // other value. For example, an Elite monster gets "NameMonsterElite", and an office
            // value outside the enum falls to the default "NameMonster".
            UserEntity player = EntityManager.GetInstance().GetUserEntity();
            string resultStr = string.Empty;
            switch (sheet.NpcType)
            {
                case "NPC":
                    resultStr = "NameNPC";
                    break;
                case "EnterDgTp":    // npc功能
                    resultStr = "NameDgTp";
                    break;
                default:
                    // The sheet stores the office level as a number; the cast maps it onto
                    // TOfficeLvl without range checking, so unknown values reach the default
                    // branch.
                    TOfficeLvl officeLvl = (TOfficeLvl)(sheet.mOfficeLvl);
                    switch (officeLvl)
                    {
                        case TOfficeLvl.Normal:
                            if (sheet.mMonsterType == TMonsterType.Predator)
                                resultStr = "NameMonster";  //野怪和普通怪的名字颜色是一样的
                            else
                                resultStr = "NameMonster";
                            break;
                        case TOfficeLvl.Elite:
                            resultStr = "NameMonsterElite";
                            break;
                        case TOfficeLvl.Capital:
                            resultStr = "NameMonsterCapital";
                            break;
                        case TOfficeLvl.Boss:
                            // A boss counted as friendly gets "MyNameBOSS"; otherwise it gets
                            // "NameBOSS".
                            bool isFriendly = AttackModeManager.IsFriendlyWithUserByPvpCamp(player, this);
                            if (!isFriendly)
                                resultStr = "NameBOSS";
                            else
                                resultStr = "MyNameBOSS";
                            break;
                        default:
                            resultStr = "NameMonster";
                            break;
                    }
                    break;

            }
            return resultStr;
        }


        /// <summary>
        /// Expects entitySheet to be an NpcSheet: any other type makes the cast yield null and the
        /// next line throws. LogicBuild runs before any sheet field is copied.
        /// </summary>
        public override bool BuildEntity(byte slot, EntitySheet entitySheet)
        {
            LogicBuild(slot, entitySheet);

            NpcSheet sheet = entitySheet as NpcSheet;
            mCanHitRun = sheet.CanHitRun;
            mDeathFlyStage = sheet.DeathFlyStage;

            //是否渲染野怪雷达信息
            mDisplayInRadar = sheet.mDisplayInRadar;

            // Only the exact string "NPC" makes a function NPC. Every other value, including the
            // "EnterDgTp" that GetNameStyle styles separately, becomes an attackable Monster.
            if (sheet.NpcType.Equals("NPC"))
                SetNPCType(NPCType.FuncNpc);
            else
            {
                SetNPCType(NPCType.Monster);
                mAttackable = true;
            }

            // Adds one reference to the auto-battle collect counter; LogicRemove subtracts it
            // again when the same question returns true at removal.
            bool isAutoCollectNpc = Singleton<QuestMgrEx>.GetInstance().IsAutoCollectNpc(this);
            if (isAutoCollectNpc)
            {
                AutoBattleManager.GetInstance().AddCollectNpcRef();
            }

            //采集物、传送门、传送点等对象不应该显示怪物等级
            if (mNpcType == NPCType.Monster)
            {
                long leaf = DBRoot.GetInstance().GetChildLeaf(mDBEntry, 58);            // Npc_Visual.Lvl
                if (DBRoot.CheckLeafNode(leaf))
                    mLevel = (byte)DBRoot.GetInstance().GetValue64(leaf);
            }
            else
                mLevel = sheet.mLevel;

            // Robot clients stop after the logic build and report success without building any
            // visuals.
            if (Global.IsRobot())
            {
                return true;
            }

            return EngineBuild();
        }

        // 怪物升级转身会换模型
        public override void UpdateVisualLevel(uint gameCycle, long prop)
        {
            // Same 8-bit truncation as in BuildEntity.
            mLevel = (byte)prop;

            // 刷新目标上的信息显示
            UserEntity user = EntityManager.GetInstance().GetUserEntity();
            // The level-change event is only raised when this entity is the user's current
            // selection, so the target panel refreshes.
            if (user == null || mSlot != user.Selection)
                return;
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEMonsterLevelChange);
        }

        public override string GetHalfAtlas()
        {
            NpcSheet sheet = mSheet as NpcSheet;
            if (sheet == null)
                return string.Empty;
            
            return sheet.mHalfAtals;
        }

        public override string GetHalfIcon()
        {
            NpcSheet sheet = mSheet as NpcSheet;
            if (sheet == null)
                return string.Empty;

            return sheet.mHalfIcon;
        }

        /// <summary>
        /// When the sheet gives no colour names, only the base build runs (from the SpawnGroup
        /// asset path); that path skips the monster visibility registration and UpdateShowInfo done
        /// at the end.
        /// </summary>
        public override bool EngineBuild()
        {      
            bool isSuccess = false;
            NpcSheet sheet = mSheet as NpcSheet;
            if (sheet == null)
                return false;

            //如果没有特别指定，则使用SpawnGroup表中的spawnAssetPath
            if (sheet.mColorName == null)
            {
                isSuccess = base.EngineBuild();
                if (!isSuccess)
                    return false;

                return true;
            }
   
            mModelName = sheet.mShowName;
            mResourceName = sheet.mMeshName;
            mAssetPath = sheet.mAssetPath;
            mAnimConfig = sheet.mAnimConfig;   
            // The harvestable flag is passed along so the animation sheet can be chosen for
            // collectable objects.
            mAnimationSheet = GetAnimationSheet(mAnimConfig, sheet.mHarvestable);
            mOrg = 0.0f;
            mWalkSpeed = (float)sheet.WalkSpeed;
            mRunSpeed = (float)sheet.RunSpeed;
            SetShowName(sheet);
            mCanTurn = sheet.mTurn;
            mSelectable = sheet.mSelectable;
            mChargeable = sheet.mChargeable;
            mCanCollection = sheet.mHarvestable;
            //npc没有默认换装
            if (sheet.mColorName != null)
            {
                // Manager key is "mesh-firstColour", for example mesh "m01" with colours ["c2"]
                // gives "m01-c2". An empty colour array would throw at index 0 here.
                mVpInfo.SetDefaultClothe(sheet.mMeshName, sheet.mColorName);
                // The shared string buffer is emptied before each reuse; otherwise the second
                // format would append to the key text.
                mTmpStringBuffer.Remove(0, mTmpStringBuffer.Length); ;
                mTmpStringBuffer.AppendFormat("{0}-{1}", sheet.mMeshName, sheet.mColorName[0]);
                mManagerKey = mTmpStringBuffer.ToString();
            }
            mTmpStringBuffer.Remove(0, mTmpStringBuffer.Length); ;
            // Bone name follows the pattern "<mesh>_characterbase".
            mTmpStringBuffer.AppendFormat("{0}_characterbase", sheet.mMeshName);
            mBoneName = mTmpStringBuffer.ToString();

            
            if (sheet.mWeapons != null)
            {
                //npc没有默认武器
                int countWeapon = sheet.mWeapons.Length;
                // Each non-empty weapon name that resolves to an item sheet is handed to
                // SetDefaultWeapon in array order; unknown names are skipped without logging.
                for (int i = 0; i < countWeapon; i++)
                {
                    if (sheet.mWeapons[i] != null && sheet.mWeapons[i] != string.Empty)
                    {
                        ItemSheet itemSheet = SheetManager.GetInstance().GetItemSheet(sheet.mWeapons[i]);
                        if (itemSheet == null)
                            continue;
                        mVpInfo.SetDefaultWeapon(itemSheet);
                    }
                }
            }

            // The base build runs only after every field above is set. On failure, the visibility
            // registration and show-info update below are skipped.
            isSuccess = base.EngineBuild();
            if (!isSuccess)
                return false;

            if (GetNPCType() == NPCType.Monster)
                EntityVisibilityManager.GetInstance().OnAddMonsterEntity(this);
            UpdateShowInfo();

            return true;
        }

        /// <summary>
        /// Rebuilds the styled name from the sheet and pushes it to the head panel through
        /// OnUpdateHeadInfo.
        /// </summary>
        public void FlushShowName()
        {
            NpcSheet sheet = mSheet as NpcSheet;
            if (sheet == null)
                return;

            SetShowName(sheet);
            OnUpdateHeadInfo();
        }
        private void SetShowName(NpcSheet sheet)
        {
            if (sheet == null)
                return;

            // Splits mShowName at the first '$' into name and title. For example, "Guard$Captain"
            // with style NameMonsterElite gives real name "Guard" and shows
            // "<S=NameTitle>Captain</S>\n<S=NameMonsterElite>Guard</S>". A '$' at index 0 fails
            // the "> 0" test and the whole string, '$' included, is used as the name. A trailing
            // '$' as in "Guard$" leaves the title empty, and "Guard" is shown without any style
            // tag.
            string colorStyle = GetNameStyle(sheet);
            string resultStr = sheet.mShowName;
            int signIdx = resultStr.IndexOf('$');
            string leftStr = string.Empty;

            string rightStr = string.Empty;
            if (signIdx > 0)
            {
                leftStr = resultStr.Substring(0, signIdx);
                mBars.SetRealName(leftStr);
                if (signIdx + 1 < resultStr.Length)
                {
                    rightStr = resultStr.Substring(signIdx + 1);
                }
                if (!string.IsNullOrEmpty(rightStr))
                {
                    //头衔# 名字
                    leftStr = string.Format("<S=NameTitle>{0}</S>\n<S={1}>{2}</S>", rightStr, colorStyle, leftStr);
                }
            }
            else
            {
                mBars.SetRealName(resultStr);
                leftStr = string.Format("<S={0}>{1}</S>", colorStyle, resultStr);
            }
            //头衔＋名字
            mBars.SetShowName(leftStr);
            
        }

        /// <summary>
        /// The head bar's quest icon value is reinterpreted directly as a mission-giver state.
        /// </summary>
        public TNPCMissionGiverState GetNpcMissionGiverState()
        {
            return (TNPCMissionGiverState)mBars.mQuestStateIcon;
        }

        protected override void RebuildManagerKey()
        {
            // Points the manager key at the per-type default resource, as "mesh-firstMaterial". It
            // returns with nothing changed when there is no default asset or it lists no material.
            DefaultResource.DefaultAsset assetData = xyjClient.GetDefaultNPCReSource(mNpcType);
            if (assetData == null || assetData.DefaultMat == null || assetData.DefaultMat.Count < 1)
                return;

            // Avatar slots get the "EmptyAvatar" key and are force-hidden instead of using the
            // default mesh.
            if (mSlotType == ESlotType.NpcAvatar)
            {
                mForceHide = true;
                mManagerKey = "EmptyAvatar";
            }
            else
                mManagerKey = string.Format("{0}-{1}", assetData.DefaultMesh, assetData.DefaultMat[0]);


            // Marks the spawn as using default resources; OnMiniComplete later switches it to the
            // sheet's own mesh and colour.
            mCharacterSpawn.isDefaultRes = true;
            mCharacterSpawn.defaultMgrKey = mManagerKey;
        }

        /// <summary>
        /// CG换装Mini加载结束后调用
        /// </summary>
        protected override void OnMiniComplete(params object[] objs)
        {
            base.OnMiniComplete(objs);

            // Lifts the force-hide set for avatar slots in RebuildManagerKey.
            mForceHide = false;
            NpcSheet sheet = mSheet as NpcSheet;
            if (sheet != null && sheet.mColorName != null && sheet.mColorName.Length > 0)
            {
                // The default key is kept in mDefaultManagerKey so OnCharacterCreated can briefly
                // restore it and remove the default-resource object.
                mDefaultManagerKey = mManagerKey;
                mManagerKey = string.Format("{0}-{1}", sheet.mMeshName, sheet.mColorName[0]);

                mCharacterSpawn.isDefaultRes = false;
                mCharacterSpawn.defaultMgrKey = mManagerKey;
            }

            // Runs the spawn lookup again with the new key.
            OnCharacterGenerate();
        }

        override protected EResType GetResType()
        {
            return (GetNPCType() == NPCType.FuncNpc) ? EResType.NpcCharacter : EResType.MonsterCharacter;
        }

        /// <summary>
        /// Finds the shared spawn data for mManagerKey and either starts a load (EMPTY) or joins
        /// one that is LOADING or READY. In both cases this entity is added as a requester so it is
        /// notified.
        /// </summary>
        override public void OnCharacterGenerate()
        {
            mCharacterSpawn.SetDataseID(GetDatasetId());

            if (MiniClientControl.GetInstance().bMiniClient)
                CheckRes(true);

            SpawnData data = CharacterSpawnManager.GetInstance().GetNpcSpawnData(mManagerKey);
            // No spawn data registered for this key means nothing is created.
            if (data == null)
            {
                return;
            }
            // Data marked READY whose asset object is gone is treated as EMPTY, with its use count
            // zeroed, so the load below starts again.
            if (SpawnData.SpawnStatus.READY == data.GetSpawnStatus() && (null == data.mCharacterAssetSO))
            {
                data.SetSpawnStatus(SpawnData.SpawnStatus.EMPTY);
                data.mUseCount = 0;
            }

            if (data.GetSpawnStatus() == SpawnData.SpawnStatus.EMPTY)
            {
                EntitySpawnData entityData;
                // Identifies this entity (slot type, dataset id, current map) for the spawn data's
                // requester list.
                entityData.mEntityType = mSlotType;
                entityData.mEntityId = GetDatasetId();
                entityData.mMapID = GameClient.GetInstance().MapID;

                data.AddRequestEntityUID(entityData);
                // Marked LOADING before creation starts, so later requesters take the join branch
                // instead of loading a second time.
                data.SetSpawnStatus(SpawnData.SpawnStatus.LOADING);

                /* NPC实体创建*/
                //多数据版本的Character配置接口
                if (mAnimationSheet != null)
                {                  
                    mCharacterSpawn.CreateOgreWithConfig(mModelName, mVpInfo);
                }
                else
                {
                    mCharacterSpawn.CreateOgreWithConfig(mModelName, mVpInfo);
                }
            }
            else
            {
                EntitySpawnData entityData;
                entityData.mEntityType = mSlotType;
                entityData.mEntityId = GetDatasetId();
                // Joining requesters set their manager key on the spawn object and queue the data
                // with SpawnDataManager rather than creating a model.
                mCharacterSpawn.SetManagerKey(this.mManagerKey);         
                
                entityData.mMapID = GameClient.GetInstance().MapID;
                data.AddRequestEntityUID(entityData);
                SpawnDataManager.GetInstance().AddSpawnData(data);
            }
        }

        override public bool OnUnvisbleUpdate(float deltaTime)
        {
            return base.OnUnvisbleUpdate(deltaTime);
        }

        override public bool OnHideObjUpdate(float deltaTime)
        {
            return base.OnHideObjUpdate(deltaTime);
        }

        public override bool OnUpdate(float deltaTime)
        {
            // In DEATH mode the base destroy is delayed until OnEntityDestroy has run and the
            // death animation has ended. Clearing mCanDeath makes it run once. The call goes to
            // the base version, so this class's OnEntityDestroy is not re-entered.
            if (mMode == MBEHAV.EMode.COMBAT)
            {
            }
            else if (mMode == MBEHAV.EMode.DEATH)
            {
                if (mCanDeath == true)
                {
                    if (mAnimationManager.AnimIsEnd() == true)
                    {
                        base.OnEntityDestroy();
                        mCanDeath = false;
                    }
                }
            }
            return base.OnUpdate(deltaTime);
        }

        public override void OnUpdateCommon()
        {
            // The talk prompt is evaluated every common update while alive and withdrawn as soon
            // as the entity is in DEATH mode.
            if (mMode != MBEHAV.EMode.DEATH)
            {
                CheckTalkBtnEffectIfShow();
            }
            else
            {
                CloseTalkBtnEffect();
            }
            base.OnUpdateCommon();
        }

        /// <summary>
        /// Decides once per approach whether to light the talk button. Enemies return without
        /// touching the prompt. Leaving CollectionPromptDis closes it. Otherwise the flag is set
        /// after one evaluation whether or not "show" was sent, so leaving range, death or removal
        /// must close it before it is evaluated again.
        /// </summary>
        private void CheckTalkBtnEffectIfShow()
        {
            UserEntity player = EntityManager.GetInstance().GetUserEntity();
            if (player == null)
                return;

            bool isEnemy = AttackModeManager.IsEnemyWithUserByPvpCamp(player, this);
            if (isEnemy)
                return;

            float distance = UserController.GetInstance().GetDistanceProx(this);

            if (distance > xyjClient.Setting.CollectionPromptDis)
            {
                CloseTalkBtnEffect();
                return;
            }

            if (mIfCollectionPrompt) return;

            bool showCollEffect = false;
            // Collectables ask whether they can be picked; other NPCs ask whether a quest can be
            // handed in to them.
            if (IsHarvestMaterial() || IsCollection())
            {
                if (Singleton<QuestMgrEx>.GetInstance().IsCanPick(this))
                {
                    showCollEffect = true;
                }
            }
            else
            {
                if (Singleton<QuestMgrEx>.GetInstance().IsQuestCanCommit(this))
                {
                    showCollEffect = true;
                }
            }

            if (showCollEffect)
            {
                ClientEvent ctlEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GETalkBtnEffectShowFlag);
                if (ctlEvent != null)
                    ctlEvent.AddParameter(true);
            }
            // Set even when no "show" event went out, so a later CloseTalkBtnEffect still sends
            // "hide".
            mIfCollectionPrompt = true;
        }

        private void CloseTalkBtnEffect()
        {
            if (!mIfCollectionPrompt) return;

            ClientEvent ctlEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GETalkBtnEffectShowFlag);
            if (ctlEvent != null)
                ctlEvent.AddParameter(false);

            mIfCollectionPrompt = false;
        }

        /// <summary>
        /// Chooses the quest icon effect over a non-monster's head. Nothing is done when there is
        /// no model transform, no user, or the user's camp differs from the current player camp.
        /// </summary>
        private void UpdateQuestFx()
        {            
            if (this.GetNPCType() == NPCType.Monster)
                return;

            if (GetInstance() == null || GetInstance().GetTransform() == null)
                return;

            UserEntity user = EntityManager.GetInstance().GetUserEntity();
            if (user == null)
                return;
           
            if (user.mSSCampType != AIController.GetInstance().GetCurPlayrCamp())
                return;
            
            string headfxName = string.Empty;
            // Can-not-commit, can-accept and can-commit states map to the matching setting names;
            // any other state, or an empty setting, leaves the name empty and leads to deletion.
            switch (Singleton<QuestMgrEx>.GetInstance().GetNPCIconState(GetNpcAlias()))
            {
                case Common.enQuestState.enCannotCommit:
                    headfxName = xyjClient.Setting.CanNotCommitFx;
                    break;
                case Common.enQuestState.enCanAcc:
                    headfxName = xyjClient.Setting.CanAccFx;
                    break;
                case Common.enQuestState.enCanCommit:
                    headfxName = xyjClient.Setting.CanCommitFx;
                    break;
                default:
                  break;
            }
            
            ClientEvent ctlEvent = null;
            if (string.IsNullOrEmpty(headfxName))
            {
                ctlEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEDELETEHEADFX);
                if (ctlEvent != null)
                {
                    ctlEvent.AddParameter(mSlot);
                    // Both events are activated immediately rather than waiting in the event
                    // queue.
                    Singleton<ClientEventManager>.GetInstance().ImmediatelyActiveEvent(ctlEvent);
                }
            }
            else
            {
                ctlEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEADDHEADFX);
                if (ctlEvent != null)
                {
                    ctlEvent.AddParameter(this.mSlot);
                    ctlEvent.AddParameter(headfxName);
                    Singleton<ClientEventManager>.GetInstance().ImmediatelyActiveEvent(ctlEvent);
                }
            }
        }


        /// <summary>
        /// The base runs first; the title defaults to the stored show name and the quest effect is
        /// refreshed before any override.
        /// </summary>
        public override void OnUpdateHeadInfo()
        {
            base.OnUpdateHeadInfo();
            string title = mBars.mShowName;
            UpdateQuestFx();

            CharacterEntity player = EntityManager.GetInstance().GetUserEntity();
            if (player != null)
            {
                bool isEnemy = AttackModeManager.IsEnemyWithUserByPvpCamp(player, this);
                // Recolours only a non-monster that is hostile while the player has a PvP camp.
                // The '$' split repeats SetShowName's rules with "TitleNPCEnimy" and
                // "NameNPCEnimy" styles. For example, "Guard$Captain" becomes
                // "<S=TitleNPCEnimy>Captain</S>\n<S=NameNPCEnimy>Guard</S>", and a trailing '$'
                // keeps the default title.
                if (player.mPvpClamp != 0
                    && isEnemy && this.IsMonster() == false)
                {
		            string colorStyle = "NameNPCEnimy";
                    string npcName = GetRealName();
		            int signIdx = npcName.IndexOf('$');
		            string leftStr = string.Empty;

		            string rightStr = string.Empty;
		            if (signIdx > 0)
		            {
			            leftStr = npcName.Substring(0, signIdx);
			            if (signIdx + 1 < npcName.Length)
			            {
				            rightStr = npcName.Substring(signIdx+1);
			            }
			            if (!string.IsNullOrEmpty(rightStr))
			            {
				            //头衔# 名字
				             title = string.Format("<S=TitleNPCEnimy>{0}</S>\n<S={1}>{2}</S>", rightStr, colorStyle, leftStr);
			            }
		            }
		            else
		            {
			            title = string.Format("<S={0}>{1}</S>", colorStyle, npcName);
		            }
                }
            }
            SetHeadInfo(title);
            
        }

        public override void SetEntityComponent()
        {
            base.SetEntityComponent();
        }

        /// <summary>
        /// Every exception in this setup is caught and logged as a warning, so a failure part way
        /// leaves the remaining steps undone.
        /// </summary>
        public override void OnCharacterCreated()
        {
            try
            {

                // In the mini client, once the real model has replaced the default one: play the
                // change effect, then restore the default key for a moment so RemoveGameObject
                // takes away the default-resource object. The real key is put back afterwards.
                if (MiniClientControl.GetInstance().bMiniClient && GetInstance() != null && GetInstance().isDefault && mMiniComplete)
                {
                    try
                    {
                        ParticleInstance particleInstance = FxManager.GetInstance().CreateParticleInstance(xyjClient.mDefResource.ChangeFx, mPosition);
                        if (particleInstance != null)
                        {
                            particleInstance.Play();
                            FxManager.GetInstance().AddFX(particleInstance, 1f);
                        }

                        string defKey = mManagerKey;
                        mManagerKey = mDefaultManagerKey;
                        this.RemoveGameObject();

                        mManagerKey = defKey;
                    }
                    catch (Exception e)
                    {
                        DebugLog.LogWarning(e.ToString());
                    }

                }

                SetEntityComponent();
                
                if (MiniClientControl.GetInstance().bMiniClient)
                    GetInstance().isDefault = mUseDefault;

                // Without an instance object the base setup, layer, weapons and effects below are
                // all skipped.
                if (GetInstance().InstanceObject == null)
                {

                    Debug.LogWarning("OnCharacterCreated InstanceObject + SLOT" + mSlot);
                    return;
                }

                if (GetInstance().InstanceObject != null && GetInstance().InstanceObject.renderer != null)
                {
                    // Keeps the renderer's current shader in mSrcShader before the base setup
                    // runs.
                    mSrcShader = GetInstance().InstanceObject.renderer.material.shader;          
                }

                base.OnCharacterCreated();

                // Every NPC, function NPCs included, is put on the "Monster" layer.
                GetInstance().InstanceObject.layer = LayerMask.NameToLayer("Monster");

                // Weapons and static effects are attached after the base setup, which has created
                // the model.
                this.OnChangeWeaponInfo(mVpInfo.AttachWeaponSheet, mVpInfo.WeaponFX);
                this.InitStaticFx();

                if (IsBoss())
                {
                    LookAtTarget();
                }

                if (IsNPC())
                {
                    Singleton<CDialogBtnShowController>.GetInstance().FlushStatus(true);
                }
                
            }
            catch (Exception e)
            {
                Debug.LogWarning("OnCharcterCrated Exception: " + e.ToString());
            }

        }


        private void CameraMoveBack(object obj)
        {
            try
            {
                CloseUpCameraMove.GetInstance().MoveBack();
            }
            catch (Exception e)
            {
                Debug.LogError(e.StackTrace);
            }
        }

        public override void OnBlackShadow(string fxName)
        {
            // Skips the shadow effect for collectables.
            if (IsCollection() == true) return;//采集物不显示阴影
            
            base.OnBlackShadow(fxName);
        }

        /// <summary>
        /// Plays the hurt animation only on a living, ordinary monster. NPCs and bosses, the Death,
        /// Chongfeng and Borm move states, a nonzero mRoAngle and a current animation that cannot
        /// be broken all return first. Either invincibility check also prevents it.
        /// </summary>
        public override void PlayHit(EntityCL caster, Vector3 hitPos)
        {
            if (mMode == MBEHAV.EMode.DEATH)
                return;

            // 受伤的是NPC
            if (this.IsNPC() || this.IsBoss())
                return;

            TAnimStateStateId animStatus = GetAnimState(TAnimationType.MOVE);
            if (animStatus == TAnimStateStateId.Death || animStatus == TAnimStateStateId.Chongfeng || animStatus == TAnimStateStateId.Borm || mRoAngle != 0)
                return;

            if (!CurAnimationIsBrk())
            {
                return;
            }

            ///播放受伤状态
            if (!CanBeInvincibleNoWord() && !CanBeInvincible())
            {
                // With mCanHitRun set, the current animation is stopped first so the hurt
                // animation replaces it.
                if (mCanHitRun)
                {
                    SetCurAnimationStop();
                }
                SetAnimation(TAnimStateStateId.GetHit, UnityEngine.WrapMode.Default, EAnimCrossFadeType.Default);
            }

        }

        // 指定创建时的时间
        override public void SetCreateTickTime(uint cTime)
        {
            base.SetCreateTickTime(cTime);
        }

        /// <summary>
        /// 设置朝向
        /// </summary>
        /// <param name="destDir"></param>
        override public void Dir(Vector3 destDir)
        {
            base.Dir(destDir);
        }

        public override void UpdateVisualPropertyOrient(uint gameCycle, long prop)
        {
            base.UpdateVisualPropertyOrient(gameCycle, prop);
        }
        public override void AddHeadBar()
        {
            //添加NPC标题面板
            PushHeadPanelEvent(GameEventID.GEUIAddHeadPanel, true);
            // Refreshed right away so the newly added panel receives the title and quest effect.
            OnUpdateHeadInfo();
        }
        public override bool OnEntityShow()
        {
            bool ret = base.OnEntityShow();
            // The head bar is added only when the base show succeeded.
            if (ret)
                this.AddHeadBar();
            return ret;
        }
        /// <summary>
        /// 收到服务器名称
        /// </summary>
        /// <param name="stringId"></param>
        /// <param name="value"></param>
        public override void onStringAvailable(uint stringId, ref string value)
        {
            // The literal text "NULL" is ignored and the current name is kept.
            if (value == "NULL") return;
            int signIdx = value.IndexOf('$');
            string leftStr = string.Empty;
            string rightStr = string.Empty;
            if (signIdx > 0)
            {
                leftStr = value.Substring(0, signIdx);
                // The title is the text after '$' without its last character. For example,
                // "Ab$Cde" (length 6, '$' at 2) takes 6-2-2 = 2 characters from index 3, so the
                // title is "Cd" and the result is "Ab\n<S=NameTitle>Cd</S>". Unlike SetShowName,
                // the name comes first and the real name is not updated.
                if ((value.Length - signIdx - 2) > 0)
                {
                    rightStr = value.Substring(signIdx + 1,value.Length - signIdx - 2);
                }
            }
            else
            {
                leftStr = value;
            }

            if (!string.IsNullOrEmpty(rightStr))
            {
                //头衔# 名字
                leftStr = string.Format("{0}\n<S=NameTitle>{1}</S>", leftStr,rightStr);
            }

            mBars.SetShowName(leftStr);
            OnUpdateHeadInfo();
        }        

        ///自动对话，只有npc有效 检查npc是否有主线任务，是否有对话
        public void TalkToPlayer()
        {
            // Does nothing while this NPC has a PvP camp. The user entity must exist, since it is
            // used without a null check.
            if (mPvpClamp != 0) return;//上古神迹中不允许对话

            UserEntity player = EntityManager.GetInstance().GetUserEntity();
            
            if (this.CanTurn())
            {
                // Direction is flattened to the XZ plane, so the NPC turns without tilting.
                mDeltaPos.Set(player.GetPosition().x - GetPosition().x, 0, player.GetPosition().z - GetPosition().z);
                Dir(mDeltaPos);
            }
            SetAnimation(TAnimStateStateId.Idle, UnityEngine.WrapMode.Default, EAnimCrossFadeType.Default);
            // The player is turned toward the NPC whether or not the NPC itself can turn.
            player.Dir(this.GetPosition() - player.GetPosition());
        }

        public override int GetBoneIDByName(EStickBone logicboneName)
        {
            NpcSheet npcSheet = this.mSheet as NpcSheet;
            // Returns 255 when there is no NPC sheet, and also when the model lookup throws, after
            // logging the slot, sheet and logical bone.
            if (npcSheet == null)
                return 255;

            string bonename = npcSheet.GetBoneName(logicboneName);
          
            int boneid = 255;
            try
            {
                boneid = GetInstance().GetBoneIDByName(bonename);
            }
            catch (Exception e)
            {
                Debug.LogError(string.Format("Get NPC Slot:{0}, Sheet:{1}, Bone:{2} ERROR", mSlot, mSheet.sheetID.GetSheetID(), logicboneName) + e.ToString());
            }

            return boneid;
        }

        public override Transform GetBoneByName(EStickBone logicBoneName)
        {
            NpcSheet npcSheet = this.mSheet as NpcSheet;
            if (npcSheet == null)
                return null;

            // Maps the logical bone to the sheet's bone name; unlike GetBoneIDByName, a lookup
            // failure is not caught here.
            string bonename = npcSheet.GetBoneName(logicBoneName);

            return GetInstance().GetBoneByName(bonename);
        }

        public override Vector3 GetVisualBoneOffset(EStickBone boneName, NpcSheet.VisualBones.VisualBoneType visualBoneType)
        {
            var npcSheet = this.mSheet as NpcSheet;
            if (npcSheet != null)
            {
                return npcSheet.GetVisualBoneOffset(boneName, visualBoneType);
            }

            return NpcSheet.VisualBones.DefaultBone;
        }

        public override float GetScaleRef()
        {
            NpcSheet npcSheet = this.mSheet as NpcSheet;
            if (npcSheet == null)
                return 1f;

            return npcSheet.Scale;
        }

        public override float GetHeadOffSetRef()
        {
            NpcSheet npcSheet = this.mSheet as NpcSheet;
            if (npcSheet == null)
                return 0f;

            return npcSheet.CreatureOffset;
        }

        //npc静态特效
        public void InitStaticFx()
        {
            // Reads the sheet's static effect name, turns it into a string id and looks up its
            // effect-set config; a missing name or config quietly skips playback.
            NpcSheet npcSheet = this.mSheet as NpcSheet;
            if (npcSheet == null)
                return;

            //pvp阵法的特效
            if (String.IsNullOrEmpty(npcSheet.mStaticFx))
                return;
            int mStrID = BattleAsset.GetStringID(npcSheet.mStaticFx);
            AnimationFxSetData animationFxSetData = BattleDataManager.GetInstance().GetConfigData(BattleCfgType.BCT_FX_SET, mStrID) as AnimationFxSetData;
            if (null == animationFxSetData)
                return;
            this.PlayCharacterStaticFx(animationFxSetData);
        }

        override public bool CanSelect()
        {
            return mSelectable;
        }
        // 是否可采集
        public bool CanHarvest()
        {
            return mCanCollection;
        }
        // 是否马后可采集材料
        public bool IsHarvestMaterial()
        {
            NpcSheet npcSheet = this.mSheet as NpcSheet;
            if (npcSheet == null)
                return false;

            return npcSheet.mHarvestMaterial;
        }

        // 采集时间，以秒为单位
        public int CollectTime()
        {
            NpcSheet npcSheet = this.mSheet as NpcSheet;
            if (npcSheet == null)
                return 0;

            return npcSheet.mCollectTime;
        }

        //是否为收集物
        public bool IsCollection()
        {
            NpcSheet npcSheet = this.mSheet as NpcSheet;
            if (npcSheet == null)
                return false;

            return npcSheet.mHarvestable;
        }

        public override void OnRemoveOldEntity()
        {
            // The talk prompt is withdrawn first, so the UI is not left showing it for a removed
            // entity.
            CloseTalkBtnEffect();
            // For collectables, every bone named "H_FixedBone" is moved back to local zero before
            // the object is released.
            if (GetInstance().InstanceObject != null && IsCollection())
            {
                Transform[] boneArr = GetInstance().Bones;
                if (boneArr != null)
                {
                    foreach (Transform item in boneArr)
                    {
                        if (item != null && item.name == "H_FixedBone")
                        {
                            item.transform.localPosition = Vector3.zero;
                        }
                    }
                }
            }
            // Monsters leave the visibility manager (told whether the scene is changing) and drop
            // their attached gifts; other NPCs remove their head teleport effect instead.
            if (GetNPCType() == NPCType.Monster)
            {
                EntityVisibilityManager.GetInstance().OnRemoveMonsterEntity(this, UserController.ScenceChanging);
                EntityManager.GetInstance().DropAllAttachedGifts(GetDatasetId());
            }
            else
            {
                //移除headpanel上的副本传送特效
                PushHeadPanelEvent(GameEventID.GEDELETEHEADFX, true);
            }
            // The base removal runs only on the main client.
            if (Global.IsMainClient())
            {
                base.OnRemoveOldEntity();
            }
        }

        override public float GetSpeedModifer()
        {
            return 1.0f;
        }

        public override bool IsDelayRemove()
        {
            // Removal is delayed only for a monster that is dead and still visible.
            if (IsMonster() && EntityIsDead() && IsVisible)
                return true;
            else
                return false;
        }

        public override void LogicRemove()
        {
            // A material effect still running is cancelled so its callbacks do not reach a removed
            // entity.
            if (this.mIsPlayingSharderEffect && mSharderCountDownInfo != null)
            {
                CountDownManager.GetInstance().CancleCountDown(ref mSharderCountDownInfo);
                mSharderCountDownInfo = null;
            }

            // Mirrors the increment in BuildEntity; the counter stays balanced only if
            // IsAutoCollectNpc answers the same way here.
            bool isAutoCollectNpc = Singleton<QuestMgrEx>.GetInstance().IsAutoCollectNpc(this);
            if (isAutoCollectNpc)
            {
                AutoBattleManager.GetInstance().ReduceCollectNpcRef();
            }

            base.LogicRemove();
        }

        /// <summary>
        /// 纠正BOSS面向主角
        /// </summary>
        private void LookAtTarget()
        {

            // Treats the entity in slot 0 as the user and uses it without a null check; only this
            // model's objects are checked.
            UserEntity player = EntityManager.GetInstance().GetEntity(0) as UserEntity;
            if (GetInstance() == null || GetInstance().InstanceObject == null)
                return;
            if (player.GetInstance().InstanceObject != null && GetInstance().InstanceObject != null)
            {
                // Turns the boss toward the player along the world-space difference of their
                // positions.
                Vector3 v = player.GetInstance().InstanceObject.transform.position - GetInstance().InstanceObject.transform.position;
                this.Dir(v);
            }
        }

        public override void OnShowObj()
        {
            mIsHided = false;

            // Attached effects are removed before the placeholder "TemObj" is swapped back to the
            // real object; InityNewObject runs only if the swap happened.
            RemoveAllAttachedFX();
            if (ChangeObject("TemObj", mManagerKey, false))
            {
                InityNewObject();
            }

            if (GetInstance().InstanceObject != null)
                GetInstance().InstanceObject.layer = LayerMask.NameToLayer("Monster");

            UserEntity player = EntityManager.GetInstance().GetEntity(0) as UserEntity;
            // If the player has this entity selected, the selection effect is removed and added
            // again so it attaches to the object now in use.
            if(player != null && player.Selection == mSlot)
            {
                player.RemoveSelectionEffect(this);
                player.AddSelectionEffect(this);
            }
               
            base.OnShowObj();
        }

        public override void OnHideObj()
        {
            // Reverse of OnShowObj: the real object is swapped out for the "TemObj" placeholder
            // and the selection effect is rebuilt the same way.
            mIsHided = true;

            RemoveAllAttachedFX();
            ChangeObject(mManagerKey, "TemObj", false);

            UserEntity player = EntityManager.GetInstance().GetEntity(0) as UserEntity;
            if (player != null && player.Selection == mSlot)
            {
                player.RemoveSelectionEffect(this);
                player.AddSelectionEffect(this);
            }

            base.OnHideObj();
        }
        
        ///是否为bOSS，用来决定血条样式
        public bool IsBoss()
        {
            EntitySheet entitySheet = GetEntitySheet();
            if (entitySheet == null)
            {
                return false;
            }
            
            NpcSheet npcSheet = entitySheet as NpcSheet;
            if (npcSheet == null)
                return false;

            // Compares the sheet's office level, the same field that GetNameStyle uses for boss
            // name styles.
            return npcSheet.mOfficeLvl == TOfficeLvl.Boss;
        }

        // 模型受击闪白
        public void PlayBeHitEffect(float time, Color hitColor)
        {
            // Nothing starts for a non-positive time, a hidden entity or while another material
            // effect runs.
            if (time <= 0f)
            {
                return;
            }
            if (this.mIsHided) return;
            if (this.mIsPlayingSharderEffect) return;

            Instance instance = GetInstance();
            if (instance == null)
            {
                return;
            }

            if (instance.InstanceObject == null)
            {
                UnityEngine.Debug.LogError("GetInstance().InstanceObject == null");
                return;
            }
            if (instance.InstanceObject.renderer == null)
            {
                UnityEngine.Debug.LogError("GetInstance().InstanceObject.renderer == null");
                return;
            }
            UnityEngine.Material material = instance.InstanceObject.renderer.material;
            if (material == null)
            {
                UnityEngine.Debug.LogError("GetInstance().InstanceObject.renderer.material == null");
                return;
            }

            // Existing object effects are cleared before the _Emission check, so a material
            // without _Emission ends up cleared with no flash started.
            ClearObjectEffect();

            bool isHasEffect = material.HasProperty("_Emission");
            if (!isHasEffect)
            {
                return;
            }

            this.mSharderEffectParam = time;
            this.mHitColor = hitColor;
            // Counts down in Unity time and calls back every frame; OnBeHitTimeChanged keeps
            // _AddColor at the hit colour and OnBeHitFinished resets it.
            mSharderCountDownInfo = CountDownManager.GetInstance().RegisterCountDown(time, OnBeHitTimeChanged, OnBeHitFinished, CountDownManager.TimeChangeType.EveryFrame, 0f, CountDownManager.TimeType.UnityEngineTime, CountDownManager.TimeTrendType.Down);
            mIsPlayingSharderEffect = true;
        }
        protected void OnBeHitTimeChanged(float remainTime)
        {
            Instance instance = GetInstance();
            if (instance == null)
            {
                return;
            }

            if (instance.InstanceObject == null)
            {
                UnityEngine.Debug.LogError("GetInstance().InstanceObject == null");
                return;
            }
            if (instance.InstanceObject.renderer == null)
            {
                UnityEngine.Debug.LogError("GetInstance().InstanceObject.renderer == null");
                return;
            }
            UnityEngine.Material material = instance.InstanceObject.renderer.material;
            if (material == null)
            {
                UnityEngine.Debug.LogError("GetInstance().InstanceObject.renderer.material == null");
                return;
            }
            bool isHasEffect = material.HasProperty("_AddColor");
            if (!isHasEffect)
            {
                return;
            }
            // A remaining time of exactly 0, as passed by OnBeHitFinished, writes black to end the
            // flash; any other value writes the hit colour.
            material.SetColor("_AddColor", remainTime == 0 ? Color.black : mHitColor);
        }
        protected void OnBeHitFinished()
        {
            // The final colour is written before the busy flag drops, so the next effect starts
            // from a reset material.
            OnBeHitTimeChanged(0);
            mSharderCountDownInfo = null;
            mIsPlayingSharderEffect = false;
        }

        //模型燃烧消失
        public void PlayBurningDisappear(float time)
        {
            if (time <= 0f)
            {
                return;
            }
            if (this.mIsHided) return;
            if (this.mIsPlayingSharderEffect) return;

            Instance instance = GetInstance();
            if (instance == null)
            {
                return;
            }

            if (instance.InstanceObject == null)
            {
                UnityEngine.Debug.LogError("GetInstance().InstanceObject == null");
                return;
            }
            if (instance.InstanceObject.renderer == null)
            {
                UnityEngine.Debug.LogError("GetInstance().InstanceObject.renderer == null");
                return;
            }
            if (instance.InstanceObject.renderer.material == null)
            {
                UnityEngine.Debug.LogError("GetInstance().InstanceObject.renderer.material == null");
                return;
            }

            NpcSheet sheet = this.mSheet as NpcSheet;
            if (sheet == null)
                return;

            ClearObjectEffect();
            // The renderer's shader is replaced by the shared burning shader; _Amount then drives
            // the effect.
            instance.InstanceObject.renderer.material.shader = UserController.BurningShader;
            this.mSharderEffectParam = time;

            this.mSharderCountDownInfo = CountDownManager.GetInstance().RegisterCountDown(time, OnBrunDisappearTimeChanged, OnBrunDisappearFinished, CountDownManager.TimeChangeType.EveryFrame, 0f, CountDownManager.TimeType.UnityEngineTime, CountDownManager.TimeTrendType.Down);
            mIsPlayingSharderEffect = true;
        }
        protected void OnBrunDisappearTimeChanged(float remainTime)
        {
            Instance instance = GetInstance();
            if (instance == null)
            {
                return;
            }

            if (instance.InstanceObject == null)
            {
                UnityEngine.Debug.LogError("GetInstance().InstanceObject == null");
                return;
            }
            if (instance.InstanceObject.renderer == null)
            {
                UnityEngine.Debug.LogError("GetInstance().InstanceObject.renderer == null");
                return;
            }
            if (instance.InstanceObject.renderer.material == null)
            {
                UnityEngine.Debug.LogError("GetInstance().InstanceObject.renderer.material == null");
                return;
            }
            // _Amount rises from 0 to 1 as the time runs out. For example, with a 2 s duration and
            // 1.5 s remaining it is 1 - 1.5/2 = 0.25, and the finish call with 0 sets 1.
            instance.InstanceObject.renderer.material.SetFloat("_Amount", 1 - remainTime / mSharderEffectParam);
        }
        protected void OnBrunDisappearFinished()
        {
            OnBrunDisappearTimeChanged(0);
            mSharderCountDownInfo = null;
            mIsPlayingSharderEffect = false;
        }

        /// <summary>
        /// 设置对象的样式
        /// </summary>
        /// <param name="newColor">新颜色</param>
        public bool SetObjectMainColor(Color newColor)
        {
            // Returns false without logging when there is no instance, and false with a logged
            // error when the object, renderer or material is missing.
            Instance instance = GetInstance();
            if (instance == null)
            {
                return false;
            }
            if (instance.InstanceObject == null)
            {
                UnityEngine.Debug.LogError("GetInstance().InstanceObject == null");
                return false;
            }
            if (instance.InstanceObject.renderer == null)
            {
                UnityEngine.Debug.LogError("GetInstance().InstanceObject.renderer == null");
                return false;
            }
            if (instance.InstanceObject.renderer.material == null)
            {
                UnityEngine.Debug.LogError("GetInstance().InstanceObject.renderer.material == null");
                return false;
            }
            instance.InstanceObject.renderer.material.SetColor("_Color", newColor);
            return true;
        }

        

        public void PlayAlphaAppear(float time, float mFrom, float mTo)
        {
            if (mIsHided)
                return;

            //制作者应该能播放一些透明度的变化
            if (time <= 0f)
            {
                return;
            }
            if (mIsPlayingSharderEffect)
            {
                return;
            }

            Instance instance = GetInstance();
            if (instance == null)
            {
                return;
            }

            if (instance.InstanceObject == null)
            {
                UnityEngine.Debug.LogError("GetInstance().InstanceObject == null");
                return;
            }
            if (instance.InstanceObject.renderer == null)
            {
                UnityEngine.Debug.LogError("GetInstance().InstanceObject.renderer == null");
                return;
            }
            UnityEngine.Material material = instance.InstanceObject.renderer.material;
            if (material == null)
            {
                UnityEngine.Debug.LogError("GetInstance().InstanceObject.renderer.material == null");
                return;
            }
            // The starting colour is the material colour with alpha replaced by mFrom.
            mOldColor = material.color;
            mOldColor.a = mFrom; //给定原始实体透明度
            
            //鱼鳞特效有alpha通道，不能用cutoff，而且不需要淡出效果
            bool isHasEffect = material.HasProperty("_Cutoff");
            // Materials without _Cutoff return here, after mOldColor has already been changed but
            // before anything is applied.
            if (!isHasEffect)
            {
                return;
            }

            //备份原始参数
            mCutoff = material.GetFloat("_Cutoff");

            SetObjectMainColor(mOldColor);  

            // Only the comparison of mFrom and mTo matters after this point. The per-frame alpha
            // always runs 0→1 (fade in) or 1→0 (fade out), whatever their actual values.
            if (mFrom < mTo)
                this.mSharderEffectParam = time;
            else
                mSharderEffectParam = -time;
            mSharderCountDownInfo = CountDownManager.GetInstance().RegisterCountDown(time, OnAlplaAppearTimeChanged, OnAlphaAppearFinished, CountDownManager.TimeChangeType.EveryFrame, 0f, CountDownManager.TimeType.UnityEngineTime, CountDownManager.TimeTrendType.Down);
            mIsPlayingSharderEffect = true;
        }

        private void OnAlplaAppearTimeChanged(float remainTime)
        {
            // Fade-in stores +T and gives (T - r)/T; fade-out stores -T and gives r/T. For
            // example, with T = 2 and r = 0.5, fade-in gives 0.75 and fade-out gives 0.25.
            if (mSharderEffectParam < 0)
                mOldColor.a = 1f - (mSharderEffectParam + remainTime) / mSharderEffectParam;
            else
                mOldColor.a = (mSharderEffectParam - remainTime) / mSharderEffectParam;
            SetObjectMainColor(mOldColor);  //改变透明度

            //如果实体消失了.则播放AlapAppear无意义
            Instance instance = GetInstance();
            if (instance == null)
            {
                return;
            }
            if (instance.InstanceObject == null)
            {                
                return;
            }
            // _Cutoff scales with alpha from the value backed up at the start.
            instance.InstanceObject.renderer.material.SetFloat("_Cutoff", mOldColor.a * mCutoff);
        }
        public override void ResetObject()
        {
            // After a fade-out, alpha is put back to 1 once, before the base reset, so a reused
            // object is not left invisible.
            if (mIsReturnAlpha)
            {
                mOldColor.a = 1f;
                SetObjectMainColor(mOldColor);
                mIsReturnAlpha = false;
            }
            base.ResetObject();
        }
        private void OnAlphaAppearFinished()
        {
            // Fade-out ends at alpha 0 and marks the object for the alpha restore in ResetObject;
            // fade-in ends at 1.
            if(mSharderEffectParam < 0)
            {
                mOldColor.a = 0f;
                mIsReturnAlpha = true;
            }
            else
                 mOldColor.a = 1;

            SetObjectMainColor(mOldColor);  //还原alpha参数

            mSharderCountDownInfo = null;
            mIsPlayingSharderEffect = false;
        }


        override public void PlayAnimationAudio(AudioSheet audio, Common.TAnimStateStateId animState, bool isLoop = false)
        {
            base.PlayAnimationAudio(audio, animState, isLoop);
        }

        public override void OnEntityDestroy()
        {
            // Queues the monster-delete event with a time lock one second after the current time,
            // carrying this entity. It then raises mCanDeath so OnUpdate finishes destruction once
            // the death animation ends.
            EntityManager.GetInstance().DropAllAttachedGifts(GetDatasetId());
            ClientEvent ctlClientEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEDeleteMonsterEnity);
            if (ctlClientEvent != null)
            {
                ctlClientEvent.SetID(GameEventID.GEDeleteMonsterEnity);
                ctlClientEvent.SetTimelock(Time.time + 1.0f);
                ctlClientEvent.AddParameter(this);
            }
            mCanDeath = true;
        }

        public override void OnEntityDeath()
        {
            // After the base death handling, the death event effect plays and attached gifts are
            // dropped. Each static effect is cleared and destroyed, and the list is emptied so it
            // is not destroyed a second time.
            base.OnEntityDeath();
            PlayCharacterEventFx(TCharacterStaticFXType.Death, 5);
            EntityManager.GetInstance().DropAllAttachedGifts(GetDatasetId());
            //移除所有静态特效
            for (int i = 0; i < mStaticFx.Count; i++)
            {
                mStaticFx[i].Clear();
                Singleton<CAttachedFxManager>.GetInstance().DestroyAttachedFx(mStaticFx[i]);
            }
            mStaticFx.Clear();
        }

    };
}
