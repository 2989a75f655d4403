/*
 * Drives the client-side look of a networked character: showing and hiding its model, listing
 * assets that still need loading, attaching weapon, wing, mount and ground shadow, and easing a
 * ridden mount between rest, low flight and high flight. Server visual properties arrive through
 * the UpdateVisualProperty* overrides, and most are queued as numbered stage properties with
 * AddStage; ApplyStage later takes ids 0, 9, 7, 14, 15 and 53 off a stage and applies them. Before
 * the entity is Ready (set in OnCharacterCreated), or while mIsFirstPos holds, position and mode
 * are applied at once, and behaviour and target-list updates are dropped. The mount height fields
 * are shared by ChangeMountFlyState2, UpdateMountFly, AdjustEndHeight and ArrivalEndHeight, which
 * form a small state machine that ends in eMFS_None. Removal runs LogicRemove and, on the main
 * client, EngineRemove, which caches or destroys the model.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using BellaZo;
using Common;
using BattleModule;

namespace T3GameClient
{
    public partial class CharacterEntity : EntityCL
    {
        #region 接口实现
        /// <summary>
        /// 是否可见和做动作
        /// </summary>
        /// <returns></returns>
        public virtual bool OnEntityShow()
        {
            // Only Client and Server slot types can be shown; any other type returns false before
            // rotation or position is touched.
            if (mSlotType != ESlotType.Client && mSlotType != ESlotType.Server)
                return false;

            // The wanted facing is turned into mWantRotation before the transform is fetched, so
            // the model appears already facing the right way.
            float fOrg = GetWantOrg();
            ComputeWantRotation(fOrg);

            Transform trans = GetPosInstance().GetTransform();
            // Without a transform nothing is placed or activated, and the caller gets false.
            if (trans == null)
            {
                return false;
            }
            trans.rotation = mWantRotation;

            // After GetS2CPositon, mWantPos is snapped to the terrain height here. Clearing
            // mIsFirstPos makes later UpdateVisualPropertyPos calls queue position stages instead
            // of teleporting.
            GetS2CPositon();
            mIsFirstPos = false;
            mWantPos.y = SceneManager.GetInstance().GetHeight(mWantPos);
            SetPosition(mWantPos);

            SetActive(true);

            // The first show stamps the creation tick. Because the stamp is the current tick, the
            // check below always passes on that first show.
            if (mCreateTime == 0)
            {
                mCreateTime = ClientTime.GetInstance().SynServerTick;
            }
            // The birth effect plays only within 150 server ticks of creation. Example: created at
            // tick 1000 and shown at tick 1100 gives 1150 > 1100, so OnEntityBirth runs; shown at
            // tick 1200 it is skipped.
            if( (mCreateTime+150) > ClientTime.GetInstance().SynServerTick)
            {
                OnEntityBirth();
            }
            PlayCharacterEventFx(TCharacterStaticFXType.Normal);

            return true;
        }

        /// <summary>
        /// 增加头顶血条
        /// </summary>
        public virtual void AddHeadBar()
        {
            // Queues the UI event that adds this entity's head panel, passing false as the flag;
            // LogicRemove sends the death event through the same helper with true.
            PushHeadPanelEvent(GameEventID.GEUIAddHeadPanel, false);
        }

        /// <summary>
        /// 资源基本加载完成
        /// </summary>
        protected override void CheckResource(System.Collections.Generic.List<string> validRes)
        {
            // Adds to validRes the asset paths this character still needs and that
            // WWWLoaderManager does not yet report as present. An empty colour list skips the
            // whole check, base model and anim config included.
            if (mVpInfo.ClotheColor == null || mVpInfo.ClotheColor.Length == 0)
            {
                return;
            }

            if (mCharacterSpawn == null || validRes == null)
            {
                return;
            }

            // The base model asset is the clothe name with "_characterbase" appended, while the
            // anim config asset uses the clothe name itself. Example: Clothe "c01" looks up
            // "c01_characterbase" and "c01".
            string vClotheBaseResName = string.Format("{0}_characterbase", mVpInfo.Clothe);
            string animconfig = mVpInfo.Clothe;
            string clotheResPath = CharacterVersionManager.GetInstance().GetAssetPath(vClotheBaseResName);
            string animConfigPath = CharacterVersionManager.GetInstance().GetAssetPath(animconfig);
            
            // Paths the version manager cannot resolve (null or empty) are skipped, not added.
            if (!string.IsNullOrEmpty(clotheResPath) && !WWWLoaderManager.CheckResource(clotheResPath) )
            {
				validRes.Add(clotheResPath);
            }

			if (!string.IsNullOrEmpty(animConfigPath) && !WWWLoaderManager.CheckResource(animConfigPath))
            {
				validRes.Add(animConfigPath);
            }

            // Color
            for (int idx = 0; idx < mVpInfo.ClotheColor.Length; idx++)
            {
                // Empty colour entries are skipped, so gaps in the colour array are allowed.
                string colorRes = mVpInfo.ClotheColor[idx];
                if (string.IsNullOrEmpty(colorRes))
                    continue;

                string colorResPath = CharacterVersionManager.GetInstance().GetAssetPath(colorRes);
                if (!string.IsNullOrEmpty(colorResPath) && !WWWLoaderManager.CheckResource(colorResPath) )
                {
					validRes.Add(colorResPath);
                }
            }
        }

        /// <summary>
        /// 在生成角色gameobject后会被调用
        /// subclass must invoke
        /// </summary>
        public override void OnCharacterCreated()
        {
            // The animation manager must be bound to the new instance before the first
            // SetAnimation call below. Setting Ready afterwards switches the UpdateVisualProperty*
            // handlers from applying at once to queueing stages.
            mAnimationManager.OnInit(this, GetInstance().InstanceObject);
            SetAnimation(TAnimStateStateId.Stand, WrapMode.Default, EAnimCrossFadeType.Default);

            mEntityStatus = TEntityStatus.Ready;

            //Buff 可能在创建之前就已经有了
            mBuffFX.RefreshOtherAllFX(this);

            // Stages queued before the model existed are applied here, then OnEntityShow places,
            // rotates and activates the model.
            ApplyAllStage();
            /*override this funtion just for make sure it work!*/
            OnEntityShow();

            // Weapon, wing and mount from the visual info are attached only when the part object
            // exists and is not already equipping or riding, so a load started earlier is not
            // restarted.
            if (mVpInfo != null && mVpInfo.AttachWeaponSheet != null && mWeapon != null && !mWeapon.IsEquipingNow())
            {
                mWeapon.EquipCharacter(mVpInfo.AttachWeaponSheet, this);
            }

            if (mVpInfo != null && mVpInfo.AttachWingSheet != null && mWing != null && !mWing.IsEquipingNow())
            {
                mWing.EquipCharacter(mVpInfo.AttachWingSheet, this);
            }

            if (mVpInfo != null && mVpInfo.AttachMountSheet != null && mMountEntity != null && !mMountEntity.IsRidingNow())
            {
                mMountEntity.Flush(mVpInfo.AttachMountSheet, mVpInfo.MountFashionSlotId);
            }

            // Other entities get a projector shadow only below QualityType.ThreeLevel;
            // RemoveGameObject uses the same test when it returns that shadow to the
            // "OthersShadow" cache.
            if (!IsUser() && HardWareQuality.CurQualityLevel != (int)QualityType.ThreeLevel)
            {
                OnBlackShadow("OthersShadow");
            }
			// Child entities are attached only after the body, weapon, wing and mount steps above,
			// then the dialog button controller refreshes its state.
			CheckAllChildEntityAttach();
            CDialogBtnShowController.GetInstance().FlushStatus();
        }

        /// <summary>
        /// 角色模型重置函数
        /// </summary>
        public virtual void ResetObject()
        {
            // Puts the pooled model back into a neutral state: the death-fly effect is stopped,
            // the original scale is restored and the object is deactivated. Without an instance
            // nothing is done.
            GameObject obj = GetInstance().InstanceObject;
            if (obj == null)
            {
                return;
            }

            DieFlyEffect dieScript = obj.GetComponent<DieFlyEffect>();
            if (dieScript != null)
            {
                dieScript.Stop();
            }

            obj.transform.localScale = mOriginScale;
            obj.transform.position.Set(0, 0, 0);
            obj.SetActive(false);

            // Shader and colour restoring needs a saved source shader and a renderer with a
            // material; otherwise the method ends after deactivation.
            if (mSrcShader == null || obj.renderer == null || obj.renderer.material == null)
            {
                return;
            }

            // The saved shader comes back and the colour alpha is forced to 1, so a fade applied
            // earlier does not carry over to the next user of the pooled model.
            obj.renderer.material.shader = mSrcShader;
            mOldColor = obj.renderer.material.color;
            mOldColor.a = 1.0f;
            obj.renderer.material.SetColor("_Color", mOldColor);
        }

        /// <summary>
        /// 逻辑上退出场景
        /// </summary>
        public override void LogicRemove()
        {
            // The head panel is told about the death before the base removal runs.
            PushHeadPanelEvent(GameEventID.GEUIEntityDeath, true);
            base.LogicRemove();
        }

        /// <summary>
        /// 退出场景，但实体还存在，挂起
        /// </summary>
        public override void OnRemoveOldEntity()
        {
            // Logical removal always happens; the engine-side teardown (model, FX, attachments)
            // happens only on the main client.
            LogicRemove();

            if (Global.IsMainClient())
            {
                EngineRemove();
            }
        }

        /// <summary>
        /// 引擎退出场景
        /// </summary>
        public override void EngineRemove()
        {
            // The teardown order matters: audio and FX attached to the model are stopped before
            // the model goes away, weapon and wing are unequipped with false, and the mount entity
            // is removed from the entity manager before the body is cached. Reset runs last, after
            // every step that still reads entity fields.
            base.EngineRemove();
            mForceHide = false;

            mActive = false;

            //副作用
            EntityLost();

            //中断音频
            StopCurAnimationAudio();
            StopAttachedAudio();

            //移除特效
            RemoveAllAttachedFX();

            //武器
            if (mWeapon != null)
            {
                mWeapon.UnEquip(false);
            }

            //羽翼
            if (mWing != null)
            {
                mWing.UnEquip(false);
            }

            //坐骑
            if (mMountEntity != null)
            {
                // The mount entity gets its own removal call first, then ClearMountResources drops
                // it from the entity manager and nulls mMountEntity.
                mMountEntity.OnRemoveOldEntity();
                ClearMountResources();
            }

            //主体
            RemoveGameObject();

            Reset();
        }

        public void RemoveGameObject()
        {
            // With a live instance the model is unlinked and pooled rather than destroyed; the
            // existing comment notes it is not unloaded.
            if (GetInstance().InstanceObject != null)
            {
                //这里就不要卸载了
                Singleton<SceneObjManager>.GetInstance().DeLink(GetInstance().InstanceObject);

                //怪物或npc黑影缓存
                if (mBlackShadow != null)
                {
                    // The shadow is detached and hidden. It is cached only under the same quality
                    // and non-user test OnBlackShadow uses when creating it; otherwise the
                    // reference is simply dropped.
                    mBlackShadow.transform.parent = null;
                    mBlackShadow.SetActive(false);

                    if (!IsUser() && HardWareQuality.CurQualityLevel != (int)QualityType.ThreeLevel)
                    {
                        CharacterSpawnManager.GetInstance().AddObjectToCache("OthersShadow", mBlackShadow);
                    }
                    mBlackShadow = null;
                }

                //需要在缓冲池之前调用
                ResetObject();
                // Hidden entities return their model under the "TemObj" key, all others under
                // mManagerKey, so a later request with that key can reuse it.
                if (mIsHided)
                {
                    CharacterSpawnManager.GetInstance().AddObjectToCache("TemObj", GetInstance().UnCast());
                }
                else
                {
                    CharacterSpawnManager.GetInstance().AddObjectToCache(mManagerKey, GetInstance().UnCast());
                }
            }
            else if (mCharacterSpawn != null)
            {
                // Without an instance the spawn may still be loading. For an NPC whose spawn data
                // is LOADING, the data is set back to EMPTY with a zero use count before the spawn
                // is destroyed; missing spawn data returns before the destroy and the reset below.
                if (IsNPC())
                {
                    SpawnData data = CharacterSpawnManager.GetInstance().GetNpcSpawnData(mManagerKey);
                    if (data == null)
                    {
                        return;
                    }
                    if (data.GetSpawnStatus() == SpawnData.SpawnStatus.LOADING)
                    {
                        data.SetSpawnStatus(SpawnData.SpawnStatus.EMPTY);
                        data.mUseCount = 0;
                    }
                }
                mCharacterSpawn.Destroy();
            }

            // In both branches the spawn helper is reset so the entity can spawn again.
            if (mCharacterSpawn != null)
            {
                mCharacterSpawn.Reset();
            }
        }

        /// <summary>
        /// 移除所有附属的实体
        /// </summary>
        private void RemoveAllChildEntity()
        {
            //如果是组合实体
            for (int i = 0; i < mChildren.Length; i++)
            {
                // Only children of slot type Client are removed from the entity manager and have
                // their slot data reset; other children are left as they are.
                if (mChildren[i].mEntityType == ESlotType.Client)
                {
                    Singleton<EntityManager>.GetInstance().RemoveObjEntity(mChildren[i].mSlotID);
                    mChildren[i].Reset();
                }
            }
        }
        #endregion

        /// <summary>
        /// 加载的模型在实现类中必须实现该接口，处理加载完毕后的事宜 ******必须实现的接口2***********
        /// </summary>
        public virtual void OnCharacterGenerate()
        {
        }

        protected void InitShadowTransform(Transform trans)
        {
            // Parents the shadow under the model instance, which must not be null, 0.1 units above
            // its origin with identity rotation and unit scale, so the shadow follows the model.
            trans.parent = GetInstance().InstanceObject.transform;
            trans.localPosition = new Vector3(0f, 0.1f, 0f);
            trans.rotation = Quaternion.identity;
            trans.localScale = Vector3.one;
        }

        public virtual void OnBlackShadow(string fxName)
        {
            // Finds or creates the ground shadow in three ways: a ProjectorShadow already inside
            // the model, an mBlackShadow kept from before, or a new one taken from the spawn cache
            // under fxName or else from ProjectorShadowManager. FX entities and entities without
            // an instance get none.
            if (this.IsFxEntity())
                return;

            if (GetInstance().InstanceObject == null)
                return;

            // A shadow component built into the model takes priority; the method returns after
            // using it and never reaches the cache.
            mShadowComponent = GetInstance().InstanceObject.GetComponentInChildren<ProjectorShadow>();

            if(mShadowComponent != null)
            {
                mBlackShadow = mShadowComponent.gameObject;
                if (mBlackShadow != null)
                {
                    mBlackShadow.SetActive(true);
                    this.InitShadowTransform(mBlackShadow.transform);

                    if (this.IsVisible)
                    {
                        if (mIsHided == false)
                        {
                            mShadowComponent.mShadowHoverHeight = 0.12f;
                        }
                        else
                        {
                            mShadowComponent.mShadowHoverHeight = 0.12f;
                        }
                    }
                }
                return;
            }

            if (mBlackShadow == null)
            {
                // A cached shadow was deactivated when it was pooled, so it is reactivated here;
                // one from ProjectorShadowManager is used as returned.
                mBlackShadow = CharacterSpawnManager.GetInstance().GetGameObjectFromList(fxName);
                if (mBlackShadow == null)
                {
                    mBlackShadow = ProjectorShadowManager.GetInstance().GetShadowEffectObj(fxName, mSlot);
                }
                else
                {
                    mBlackShadow.SetActive(true);
                }

                if (mBlackShadow != null)
                {
                    this.InitShadowTransform(mBlackShadow.transform);

                    mShadowComponent = mBlackShadow.GetComponent<ProjectorShadow>();
                    if (mShadowComponent != null && this.IsVisible)
                    {
                        if (mIsHided == false)
                        {
                            mShadowComponent.mShadowHoverHeight = 0.12f;
                        }
                        else
                        {
                            mShadowComponent.mShadowHoverHeight = 0.12f;
                        }
                    }
                }
            }
            else
            {
                // An existing mBlackShadow is reactivated and re-parented, because
                // RemoveGameObject detached it from the earlier model.
                mBlackShadow.SetActive(true);
                this.InitShadowTransform(mBlackShadow.transform);
            }
        }

        // 用于调试
        public ExCharacterStaticWeapon GetWeapon()
        {
            // Returns the static weapon part, which may be null until a weapon sheet is first
            // equipped.
            return mWeapon;
        }

        public string GetModleName()
        {
            return mModelName;
        }

        public string GetAnimConfig()
        {
            return mAnimConfig;
        }

        public virtual string GetCharacterAssetName()
        {
            return mResourceName;
        }

        public virtual void UpdateShowInfo()
        {
            // Rebuilds the display by calling OnCharacterGenerate, which does nothing here unless
            // a subclass overrides it.
            OnCharacterGenerate();
        }

        public void ChangeEquipmentInfo(string partName, string modelName, string[] colorName)
        {
            // Forwards to the virtual OnChangeEquipmentInfo, which is empty here, so subclasses
            // decide how a part change is shown.
            OnChangeEquipmentInfo(partName, modelName, colorName);
        }

        public virtual void OnChangeEquipmentInfo(string partName, string modelName, string[] colorName)
        {
        }

        public virtual void ChangeCastShadow()
        {
        }

        /// <summary>
        /// Runs when a weapon or wing model registered by ChangeWeaponInfo/ChangeWingInfo has
        /// loaded; the handler is taken off again so it runs once per registration.
        /// </summary>
        public virtual void OnRefreshUI(WingEntity.ObjectType type)
        {
            // The type decides which part drops the handler; if that part is null nothing is
            // unregistered.
            if (type == WingEntity.ObjectType.StaticWeapon && mWeapon != null)
            {
                mWeapon.UnRegisterLoadCompleteHanle(OnRefreshUI);
            }
            if (type == WingEntity.ObjectType.Wing && mWing != null)
            {
                mWing.UnRegisterLoadCompleteHanle(OnRefreshUI);
            }
        }

        /// <summary>
        /// The behaviour mode has changed (SetMode, SetTheoreticalMode): a standing entity takes the
        /// stand of its new mode (Stand1 in combat, Stand otherwise).
        /// </summary>
        protected virtual void ChangeBehaviourMode(MBEHAV.EMode oldMode, MBEHAV.EMode newMode)
        {
            // Repeated modes and dead entities leave the animation alone. Only the two stand
            // states are swapped, so an entity that is running or casting keeps its animation.
            if (oldMode == newMode || EntityIsDead())
            {
                return;
            }
            TAnimStateStateId moveState = GetAnimState(TAnimationType.MOVE);
            if (newMode == MBEHAV.EMode.COMBAT && moveState == TAnimStateStateId.Stand)
            {
                SetAnimation(TAnimStateStateId.Stand1, WrapMode.Default, EAnimCrossFadeType.Default);
            }
            else if (newMode != MBEHAV.EMode.COMBAT && moveState == TAnimStateStateId.Stand1)
            {
                SetAnimation(TAnimStateStateId.Stand, WrapMode.Default, EAnimCrossFadeType.Default);
            }
        }

        /// <summary>
        /// Keeps the move animation in step with the stages: running while a normal move has a
        /// point to reach, standing once it has none.
        /// </summary>
        protected void UpdateAnimationState()
        {
            // Falling, hit-fly and quick moves keep their own animations, so this method does not
            // touch them.
            if (EntityIsDead() || IsFallDownOrHitFlyOrQuickMove())
            {
                return;
            }
            TAnimStateStateId moveState = GetAnimState(TAnimationType.MOVE);
            // Walk, Run, WithWeaponRun and FlyRun all count as moving; any of them with no
            // distance left becomes Stand1.
            bool isRunning = moveState == TAnimStateStateId.Run || moveState == TAnimStateStateId.Walk ||
                moveState == TAnimStateStateId.WithWeaponRun || moveState == TAnimStateStateId.FlyRun;
            // A normal move with distance left to the first position switches to a looped Run only
            // when not already moving, so a running loop is not restarted each update.
            if (mDist2FirstPos > 0.0f && mCurMoveType == EmMoveType.Normal)
            {
                if (!isRunning)
                {
                    SetAnimation(TAnimStateStateId.Run, WrapMode.Loop, EAnimCrossFadeType.Default);
                }
            }
            else if (isRunning)
            {
                SetAnimation(TAnimStateStateId.Stand1, WrapMode.Default, EAnimCrossFadeType.Default);
            }
        }

        /// <summary>
        /// A dead entity shown again lies in its death pose instead of standing.
        /// </summary>
        protected void AdjustDeathStatus()
        {
            // Live entities are skipped, and a dead entity already in Death is not restarted;
            // ClampForever holds the last frame.
            if (!EntityIsDead())
            {
                return;
            }
            if (GetAnimState(TAnimationType.MOVE) != TAnimStateStateId.Death)
            {
                SetAnimation(TAnimStateStateId.Death, WrapMode.ClampForever, EAnimCrossFadeType.Default);
            }
        }

        /// <summary>
        /// Map position of a skill or map-editor point given as (units * 1000) >> 4, on the ground.
        /// Example: x = 62500 is 62500 * 16 / 1000 = 1000 units.
        /// </summary>
        public static Vector3 GetSkillPosition(int x, int z)
        {
            // x * 16 is integer arithmetic done before the float division, so inputs above about
            // 134 million overflow int. Without a SceneManager, y stays 0.
            Vector3 pos = new Vector3(x * 16 / 1000.0f, 0.0f, z * 16 / 1000.0f);
            if (SceneManager.GetInstance() != null)
            {
                pos.y = SceneManager.GetInstance().GetHeight(pos);
            }
            return pos;
        }

        /// <summary>
        /// True once the death effect has started (SetDeathEffect) until the entity is reset.
        /// </summary>
        public bool IsPlayDeath()
        {
            // Reads the flag only; it is set and cleared elsewhere.
            return mIsPlayDeath;
        }

        /// <summary>
        /// Quest marker of a quest giver (a TNPCMissionGiverState value); the head info is rebuilt.
        /// </summary>
        public void SetQuestStateIcon(uint questState)
        {
            // With no head bars the icon is dropped and the head info is not rebuilt.
            if (mBars == null)
            {
                return;
            }
            mBars.mQuestStateIcon = questState;
            OnUpdateHeadInfo();
        }

        /// <summary>
        /// Runs once when the entity's death effect starts (SetDeathEffect).
        /// </summary>
        public virtual void OnEntityDeath()
        {
            // Runs the same EntityLost side effects that EngineRemove runs on removal.
            EntityLost();
        }

        /// <summary>
        /// Text of the head label: the shown name, or empty without bars.
        /// </summary>
        public virtual string BuildHeadInfoString()
        {
            // Subclasses can add text; this base version returns only the shown name.
            if (mBars == null)
            {
                return string.Empty;
            }
            return mBars.mShowName;
        }

        public void ChangeWingInfo(ItemSheet itemSheet, ItemSheet.S_StaticFX fx)
        {
            // A null sheet takes the wing off. The load handler is registered before
            // UnEquip(true), so OnRefreshUI runs once the change finishes; with no wing part
            // nothing happens.
            if (itemSheet == null)
            {
                if (mWing != null)
                {
                    mWing.RegisterLoadCompleteHanle(OnRefreshUI);
                    mWing.UnEquip(true);
                }
            }
            else
            {
                // Sheets that carry an item anim config are ignored here, so no WingEntity is
                // created for them.
                if (!string.IsNullOrEmpty(itemSheet.mItemAnimConfig))
                    return;

                // The wing part is created on first use and then reused. The handler is registered
                // before EquipCharacter so that its load-complete callback reaches OnRefreshUI.
                if (mWing == null)
                {
                    mWing = new WingEntity();
                }
                mWing.RegisterLoadCompleteHanle(OnRefreshUI);
                mWing.EquipCharacter(itemSheet, this);
            }
        }

        public void ChangeMountInfo(MountSheet mountSheet, uint fashionSlotId)
        {
            // Hidden entities ignore mount changes entirely.
            if (mIsHided)
                return;

            if (mountSheet == null)
            {
                // Dismounting: the user-only hook clears flying first. A mount not being ridden is
                // removed at once; a ridden one is sent to rest through ChangeMountFlyState(0),
                // lands through UpdateMountFly, and ArrivalEndHeight and UpdateMountRestEnd clear
                // it 0.3 seconds after touchdown.
                UserDoSomethingAfterDownMount();

                if (mMountEntity != null)
                {
                    if (!mMountEntity.IsRidingNow())
                        ClearMountResources();
                    else
                        ChangeMountFlyState(0);
                }

            }
            else
            {
                // Mounting: a new mount entity is created with the rest timer cleared and fly
                // state None, while an existing one is refreshed with the new sheet and fashion
                // slot. fashionSlotId is not passed when the entity is created.
                UserDoSomethingBeforeUpMount();

                if (mMountEntity == null)
                {
                    mMountEntity = Singleton<EntityManager>.GetInstance().AddObjEntity(GetDatasetId(), mountSheet) as MountEntity;
                    m_StaRestMount = false;
                    m_MountRestTime = 0f;
                    m_MountFlyState = EMountFlyState.eMFS_None;
                }
                else
                {
                    mMountEntity.Flush(mountSheet, fashionSlotId);
                }
            }
        }
        private void UserDoSomethingAfterDownMount()
        {      
            // Only the local user's entity changes the world flying flag or stops the AI.
            if (!IsUser())
                return;
            SimpleWorld.Flying = false;

            // While a flying path search is active, an entity still walking, running or
            // fly-running has its AI movement stopped, so the path does not carry on after the
            // mount is gone.
            if (!PathManager.GetInstance().FlyFindWay)
                return;

            TAnimStateStateId animState = this.GetAnimState(TAnimationType.MOVE);
            if (animState == TAnimStateStateId.Walk || animState == TAnimStateStateId.FlyRun || animState == TAnimStateStateId.Run)
                AIController.GetInstance().Stop();
        }
        private void UserDoSomethingBeforeUpMount()
        {
            // Only the local user's entity marks the world as flying before mounting.
            if (!IsUser())
                return;
            SimpleWorld.Flying = true;
        }

        public void ClearMountResources()
        {
            // Needs a non-null mMountEntity, since its slot is read here. The head offset is
            // refreshed after the mount is removed.
            Singleton<EntityManager>.GetInstance().RemoveObjEntity(mMountEntity.GetSlot());
            mMountEntity = null;
            RefreshHeadOffset();
        }

        public void AttachMountEntity()
        {
            if (mMountEntity != null)
            {
                // Does nothing without a mount entity.
                mMountEntity.AttachPlayerEntity();
            }
        }



        public void ChangeMountShow(uint fashionSlotId)
        {
            // Without a mount entity the fashion change is ignored.
            if (mMountEntity == null)
                return;

            mMountEntity.ChangeMountShow(fashionSlotId);
        }



        #region 坐骑飞行相关逻辑
        public void ChangeMountFlyState(byte highFlying)
        {
            // A value of 1 flies high or low according to HighFlag; any other value, 0 included,
            // sends the mount to rest and so starts the landing.
            if (highFlying == 1)
                this.ChangeMountFlyState2(HighFlag ? EMountFlyState.eMFS_FlyHigh : EMountFlyState.eMFS_FlyLow);
            else
                this.ChangeMountFlyState2(EMountFlyState.eMFS_Rest);
        }

        private void ChangeMountFlyStateVPB(byte highFlag)
        {
            // The high flag is always stored, but the fly state changes only while already flying
            // low or high, so a resting or unmounted entity does not take off.
            m_bHighFlag = (highFlag != 0) ? true : false;

            if (this.IfCanChangeLowAndHighFlyStatus())
            {
                this.ChangeMountFlyState2(HighFlag ? EMountFlyState.eMFS_FlyHigh : EMountFlyState.eMFS_FlyLow);
            }
        }

        /// <summary>
        /// 判断进入游戏的时候是否需要初始化坐骑高度
        /// </summary>
        public void CheckIsInitMount()
        {
            // 如果实体创建的时候有服务器同步数据，则需要初始化坐骑高度
            if (mfEntityCreateTime != 0.0f)
            {
                // 进场时0.2秒内的高度变化都不需要渐变过度
                this.IsInitMount = (Time.time <= mfEntityCreateTime + C_INIT_MOUNT_TIME);
            }
            else
                this.IsInitMount = true;
        }

        protected void FlushGroundHeight()
        {
            // Re-samples terrain height only when the position has moved from the last sampled
            // base position; otherwise the cached mfCurrentGroundHeight is reused.
            if (BattleAsset.IfValueApproximate(mPosition, this.mGroundHeightBasePos))
                return;

            // mGroundHeightBasePos marks where mfCurrentGroundHeight was sampled.
            // ResetMountPosition zeroes it to force a new sample, which has no effect while
            // mPosition is itself about zero.
            this.mGroundHeightBasePos = mPosition;
            this.mfCurrentGroundHeight = SceneManager.GetInstance().GetHeight(mPosition);
        }

        public void ChangeMountFlyState2(EMountFlyState mountFlyState)
        {
            // Setting the same state again does nothing, so start heights are not reset on
            // repeated calls.
            if (this.m_MountFlyState == mountFlyState)
                return;

            // Each state sets a target height (m_EndToHeight) and a start height
            // (m_MountFlyHeight) from the fresh ground height. Example: ground 5 and FlyLow gives
            // target 6, starting from the current y.
            FlushGroundHeight();
            m_MountFlyState = mountFlyState;

            switch (m_MountFlyState)
            {
                case EMountFlyState.eMFS_None:
                    SetPosition(mPosition);
                    break;
                case EMountFlyState.eMFS_FlyHigh:
                    m_EndToHeight = mfCurrentGroundHeight + c_FlyHighHeight;
                    m_MountFlyHeight = mPosition.y;
                    break;
                case EMountFlyState.eMFS_FlyLow:
                    m_EndToHeight = mfCurrentGroundHeight + 1.0f;
                    m_MountFlyHeight = mPosition.y;
                    break;
                // At rest the target is the ground itself. A hidden entity starts at the target,
                // so ArrivalEndHeight fires on the next update instead of after a descent.
                case EMountFlyState.eMFS_Rest:
                    {
                        m_EndToHeight = mfCurrentGroundHeight;
                        m_MountFlyHeight = (this.IfShow() ? mPosition.y : m_EndToHeight);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Time to drop from the current fly height to the ground under constant acceleration
        /// c_FlyHeightAcc, from t = sqrt(2d / a). At ground level the result is 0.
        /// </summary>
        public float GetJumpMountTime()
        {
            FlushGroundHeight();
            float deltaHeight = m_MountFlyHeight - mfCurrentGroundHeight;
            if (deltaHeight == 0f)
            {
                return 0f;
            }
            return Mathf.Sqrt(2f * deltaHeight / c_FlyHeightAcc);
        }

        public void ResetMountPosition()
        {
            // 重置基座的地面高度
            this.mGroundHeightBasePos = Vector3.zero;
            // Unlike ChangeMountFlyState2, this snaps the fly height straight to the target with
            // no easing, and it also covers eMFS_RestEnd.
            this.FlushGroundHeight();

            switch (m_MountFlyState)
            {
                case EMountFlyState.eMFS_FlyHigh:
                    m_EndToHeight = mfCurrentGroundHeight + c_FlyHighHeight;
                    m_MountFlyHeight = m_EndToHeight;
                    break;
                case EMountFlyState.eMFS_FlyLow:
                    m_EndToHeight = mfCurrentGroundHeight + 1.0f;
                    m_MountFlyHeight = m_EndToHeight;
                    break;
                case EMountFlyState.eMFS_Rest:
                case EMountFlyState.eMFS_RestEnd:
                    m_EndToHeight = mfCurrentGroundHeight;
                    m_MountFlyHeight = m_EndToHeight;
                    break;
                default:
                    break;
            }
        }

        //判断是否可以切换飞行状态和下坐骑动作
        private bool IfCanChangeLowAndHighFlyStatus()
        {
            // True only in FlyLow or FlyHigh; it gates height changes requested through
            // ChangeMountFlyStateVPB.
            if (m_MountFlyState == EMountFlyState.eMFS_FlyLow || m_MountFlyState == EMountFlyState.eMFS_FlyHigh)
                return true;
            return false;
        }

        private void UpdateMountState(float deltaTime)
        {
            // Runs only while riding. Rest, FlyHigh and FlyLow ease the height; RestEnd waits for
            // the dismount timer; None does nothing.
            if (!IsRideMount())
                return;

            switch (m_MountFlyState)
            {
                case EMountFlyState.eMFS_Rest:
                case EMountFlyState.eMFS_FlyHigh:
                case EMountFlyState.eMFS_FlyLow:
                    UpdateMountFly(deltaTime);
                    break;
                case EMountFlyState.eMFS_RestEnd:
                    UpdateMountRestEnd();
                    break;
                default:
                    break;
            }
        }

        private void UpdateMountFly(float deltaTime)
        {
            if (GetPosInstance() == null)
                return;

            // 刷新基座的地面高度
            FlushGroundHeight();

            // The speed is recomputed from the remaining gap each frame, so the mount slows as it
            // nears the target. Example: a gap of 10 gives sqrt(14.7 * 10) ≈ 12.1 units per
            // second, about 0.24 units in a 0.02 s frame; a gap of 0.1 gives about 1.2 units per
            // second.
            AdjustEndHeight();
            float posY = m_MountFlyHeight;
            float endToSubStart = (m_MountFlyHeight - m_EndToHeight);
            if (endToSubStart == 0f)
            {
                m_fFlyHeightSpd = 0f;
            }
            else
            {
                endToSubStart = endToSubStart > 0 ? endToSubStart : -endToSubStart;
                m_fFlyHeightSpd = Mathf.Sqrt(14.7f * endToSubStart);
            }

            float deltaPosY = m_fFlyHeightSpd * Time.smoothDeltaTime;
            // The step is clamped to the target so it cannot overshoot. This also makes the exact
            // equality test in ArrivalEndHeight reachable.
            if (m_MountFlyHeight > m_EndToHeight)
            {
                m_MountFlyHeight -= deltaPosY;
                if (m_MountFlyHeight <= m_EndToHeight)
                    m_MountFlyHeight = m_EndToHeight;
            }
            else
            {
                m_MountFlyHeight += deltaPosY;
                if (m_MountFlyHeight >= m_EndToHeight)
                    m_MountFlyHeight = m_EndToHeight;
            }

            // The position is re-applied only if the held position moved away from the instance or
            // the fly height changed this frame.
            if (!(BattleAsset.IfValueApproximate(mPosition, GetPosInstance().Pos)
                && BattleAsset.IfValueApproximate(posY, m_MountFlyHeight)))
            {
                SetPosition(mPosition.x, mPosition.y, mPosition.z);
            }

            ArrivalEndHeight();
        }

        //更新结束高度
        private void AdjustEndHeight()
        {
            // Moves the target when the ground under the mount changes by more than a tolerance:
            // 0.5 for low flight and rest, 1 for high flight. Example: flying low with target 6,
            // ground at 5.8 gives 6.8, off by 0.8, so the target moves; ground at 5.3 gives 6.3,
            // off by 0.3, so it stays.
            float curGroundHeight = mfCurrentGroundHeight;
            float curEntityHeight = mPosition.y;

            // No retarget happens while the entity stands on the ground, within 0.0001, or when
            // the sampled ground height is exactly 0.1.
            float undulatingHeight = curEntityHeight - curGroundHeight;
            // 修正g界面出现角色坐骑悬空的问题
            if (curGroundHeight == 0.1f || Mathf.Abs(undulatingHeight) <= 0.0001f)
                return;

            switch (m_MountFlyState)
            {
                case EMountFlyState.eMFS_FlyLow:
                    {
                        curGroundHeight++;
                        if (Mathf.Abs(curGroundHeight - m_EndToHeight) > 0.5f)
                        {
                            m_EndToHeight = curGroundHeight;
                        }
                    }
                    break;
                case EMountFlyState.eMFS_FlyHigh:
                    {
                        curGroundHeight += c_FlyHighHeight;
                        if (Mathf.Abs(curGroundHeight - m_EndToHeight) > 1f)
                        {
                            m_EndToHeight = curGroundHeight;
                        }
                    }
                    break;
                case EMountFlyState.eMFS_Rest:
                    {
                        if (Mathf.Abs(curGroundHeight - m_EndToHeight) > 0.5f)
                        {
                            m_EndToHeight = curGroundHeight;
                        }
                    }
                    break;
                default:
                    break;
            }

            // On the first pass after entering the scene the fly height jumps straight to the
            // target, then IsInitMount is cleared so later changes ease.
            if (IsInitMount)
            {
                m_MountFlyHeight = m_EndToHeight;
                IsInitMount = false;
            }
        }

        //坐骑下降到地面后做出的调整
        private void ArrivalEndHeight()
        {
            // Runs only once the height has reached the target exactly, and acts only in Rest.
            if (m_MountFlyHeight != m_EndToHeight)
                return;

            if (m_MountFlyState == EMountFlyState.eMFS_Rest)
            {
                // A rider that is no longer on a mount ends in None at once; a rider still mounted
                // stamps the rest time, plays the rest FX if shown, and moves to RestEnd so
                // UpdateMountRestEnd finishes the dismount.
                if (!IsRideMount())
                {
                    ChangeMountFlyState2(EMountFlyState.eMFS_None);
                }
                else
                {
                    m_MountRestTime = Time.time;
                    if (IfShow())
                        PlayCharacterEventFx(TCharacterStaticFXType.MountRestFx);
                    ChangeMountFlyState2(EMountFlyState.eMFS_RestEnd);
                }
            }
        }

        //更新坐骑下坐骑
        private void UpdateMountRestEnd()
        {
            //0.3秒后坐骑实体隐藏
            if (Time.time - m_MountRestTime < 0.3f)
                return;

            // Clears the mount, then plays FlyDown if shown or Stand if not, and ends in None so
            // UpdateMountState stops doing work.
            ClearMountResources();

            if (this.IfShow())
                SetAnimation(TAnimStateStateId.FlyDown, WrapMode.Default, EAnimCrossFadeType.Default);
            else
                SetAnimation(TAnimStateStateId.Stand, WrapMode.Default, EAnimCrossFadeType.Default);

            this.ChangeMountFlyState2(EMountFlyState.eMFS_None);
        }
        #endregion

        public void ChangeWeaponInfo(ItemSheet itemSheet, ItemSheet.S_StaticFX fx)
        {
            // Forwards to the virtual OnChangeWeaponInfo so subclasses can replace how weapons are
            // shown.
            OnChangeWeaponInfo(itemSheet, fx);
        }

        public virtual void OnChangeWeaponInfo(ItemSheet itemSheet, ItemSheet.S_StaticFX fx)
        {
            // A null sheet removes the weapon. Nothing happens unless HasWeapon is set, and
            // HasWeapon is cleared on both removal paths.
            if (itemSheet == null)
            {
                if (!HasWeapon)
                {
                    return;
                }
                // Without an mWeapon part the weapon is a child entity at mChildren[1] (so
                // mChildren needs at least two entries). It is unequipped if it is a CNewWeapon,
                // and its slot data is reset either way.
                if (mWeapon == null)
                {
                    EntityData childData = mChildren[1];
                    CNewWeapon child = Singleton<EntityManager>.GetInstance().GetObjEntity(childData.mSlotID) as CNewWeapon;
                    if (child != null)
                    {
                        child.UnEquip();
                    }
                    childData.Reset();
                    HasWeapon = false;

                }
                else
                {
                    // The load handler is registered before UnEquip(true), so OnRefreshUI runs
                    // when the change finishes.
                    mWeapon.RegisterLoadCompleteHanle(OnRefreshUI);
                    mWeapon.UnEquip(true);
                    HasWeapon = false;

                }
            }
            else
            {

                // Only sheets without an item anim config equip here, with the weapon part created
                // on first use; sheets with a config are ignored and leave HasWeapon as it was.
                if (string.IsNullOrEmpty(itemSheet.mItemAnimConfig))
                {
                   
                    if (mWeapon == null)
                    {
                        mWeapon = new ExCharacterStaticWeapon();
                    }
                    mWeapon.RegisterLoadCompleteHanle(OnRefreshUI);
                    mWeapon.EquipCharacter(itemSheet, this);
                    HasWeapon = true;
                }

            }
        }

        public override void OnChangeElement()
        {
        }

        #region 网络同步
        /// <summary>
        /// 计算帧数
        /// </summary>
        /// <param name="curTime"></param>
        /// <returns></returns>
        private double ComputeTimeStep(double curTime)
        {
            // Time running backwards resets the last frame time, so the step is 0 instead of
            // negative. Example: last 10.0 and current 8.0 make the last time 8.0 and return 0.
            if (mLastFrameTime > curTime)
            {
                mLastFrameTime = curTime;
            }
            return curTime - mLastFrameTime;
        }

        //点余 用于除去y轴上的数值
        public CStage AddStage(uint property, Vector3 position, uint serverTick, int pI, EmMoveType moveType = EmMoveType.Normal, bool ifCanJump = true, bool preNotify = false)
        {
            // The y of the queued position is replaced with the current height, so stages carry
            // only the ground-plane target, as the existing comment says.
            position.y = mPosition.y;

            // Non-normal moves first try CheckAndInstead; a stage it returns is handed back
            // without adding another. Otherwise the position is added with the current server
            // speed mSerSpeed.
            if (moveType != EmMoveType.Normal)
            {
                CStage loopstage = mStages.CheckAndInstead(moveType, position, preNotify);
                if (loopstage != null)
                {
                    return loopstage;
                }
            }

            return mStages.AddPossitionStage(serverTick, property, position, pI, mSerSpeed, moveType, ifCanJump, preNotify);
        }

        public void AddStage(uint property, long value1, uint serverTick)
        {
            // For slot 0, pending position stages are removed through RemoveUserPostitionStage
            // before the new property stage is added.
            if (mSlot == 0)
            {
                mStages.RemoveUserPostitionStage();
            }

            mStages.AddStage(serverTick, property, value1);
        }

        public virtual void SetPointRemove()
        {
        }

        /// <summary>
        /// 执行阶段阶段更新动作
        /// </summary>
        /// <param name="stage"></param>
        /// <param name="ifDealPosition"></param>
        /// <returns></returns>
        public bool ApplyStage(CStage stage, bool ifDealPosition = true)
        {
            // A position on the stage is written directly only while the entity is invisible or
            // hidden; in every case property 0 is removed so it is not applied twice.
            if (ifDealPosition && stage.GetPosition(ref mTempPos))
            {
                if (!IsVisible || mIsHided)
                    SetPosition(mTempPos);
                stage.RemoveProperty(0);
            }

            {
                // Each property id matches the one queued by an UpdateVisualProperty* handler: 9
                // mode, 7 target, 14 mount, 15 rider, 53 visual FX. Each is removed after being
                // read, so reapplying a stage does not repeat the effect.
                bool find = stage.Find(9, ref CStage.msTmpProperty);
                if (find)
                {
                    // CStage.msTmpProperty is a shared static scratch value, so its Value must be
                    // read before the next Find overwrites it.
                    byte newMode = (byte)CStage.msTmpProperty.Value;
                    SetMode((MBEHAV.EMode)newMode);
                    stage.RemoveProperty(9);
                }
            }

            {
                bool find = stage.Find(7, ref CStage.msTmpProperty);
                if (find)
                {
                    stage.RemoveProperty(7);
                    this.SetTargetSlot((byte)CStage.msTmpProperty.Value);
                }
            }

            {
                bool find = stage.Find(14, ref CStage.msTmpProperty);
                if (find)
                {
                    stage.RemoveProperty(14);
                    this.mMount = (byte)CStage.msTmpProperty.Value;
                }
            }

            {
                bool find = stage.Find(15, ref CStage.msTmpProperty);
                if (find)
                {
                    stage.RemoveProperty(15);
                    this.mRider = (byte)CStage.msTmpProperty.Value;
                }
            }

            {
                bool find = stage.Find(53, ref CStage.msTmpProperty);
                if (find)
                {
                    stage.RemoveProperty(53);
                    PlayBuffFX(CStage.msTmpProperty.Value);
                }
            }

            // The result is true on every path.
            return true;
        }

        /// <summary>
        /// 执行阶段阶段更新动作
        /// </summary>
        /// <param name="stage"></param>
        public void ApplyCurrentStage(CStage stage)
        {
            // Applies a stage's non-position properties only; a null stage is ignored.
            if (stage == null)
            {
                return;
            }

            ApplyStage(stage, false);
        }

        /// <summary>
        /// 处理位置属性改变
        /// </summary>
        /// <param name="gameCycle"></param>
        /// <param name="prop"></param>
        /// <param name="pI"> 路线号</param>
        public override void UpdateVisualPropertyPos(uint gameCycle, long prop, int pI)
        {
            // Before Ready, or for the first position, the entity is placed at once with no stage
            // and mIsFirstPos is cleared.
            GetS2CPositon();
            if (mEntityStatus != TEntityStatus.Ready || mIsFirstPos)
            {
                mIsFirstPos = false;
                SetPosition(mWantPos);
                return;
            }

            // Dead monsters and NPCs ignore later position updates, so the body stays where it
            // fell.
            if (IsMonster() || IsNPC())
            {
                if (EntityIsDead())
                    return;
            }

            // Otherwise the position is queued as property 0 on route pI, using the server tick as
            // the stage time.
            AddStage(0, mWantPos, gameCycle, pI);
            return;
        }

        /// <summary>
        /// 处理转向属性变化
        /// </summary>
        /// <param name="gameCycle"></param>
        /// <param name="prop"></param>
        public override void UpdateVisualPropertyOrient(uint gameCycle, long prop)
        {
            // Facing is taken only while mWantOrg is 0. The low four bytes of prop are read as a
            // float in radians, turned to degrees and shifted by 90. Example: pi/2 gives 90 + 90 =
            // 180. A result of exactly 0, from -pi/2, leaves mWantOrg at 0, so the next update is
            // taken again.
            if (mWantOrg == 0)
            {
                byte[] propBytes = BitConverter.GetBytes(prop);
                mWantOrg = BitConverter.ToSingle(propBytes, 0);
                mWantOrg = mWantOrg * Mathf.Rad2Deg + 90;

                this.Dir(mWantOrg);
            }
        }

        /// <summary>
        /// 处理行为属性改变
        /// </summary>
        /// <param name="gameCycle"></param>
        /// <param name="prop"></param>
        public override void UpdateVisualPropertyBehavior(uint gameCycle, long prop)
        {
            // Behaviour updates arriving before Ready are dropped, not stored; once Ready they are
            // queued as property 5.
            if (mEntityStatus != TEntityStatus.Ready)
            {
                return;
            }
            AddStage(5, prop, gameCycle);
        }

        /// <summary>
        /// 处理模式属性改变
        /// </summary>
        /// <param name="gameCycle"></param>
        /// <param name="prop"></param>
        public override void UpdateVisualPropertyMode(uint gameCycle, long prop)
        {
            // prop packs a speed in bits 44 to 59, read as a short, and the mode in the low 8
            // bits. Example: (5000 << 44) | mode gives mSerSpeed 5.0. Speed fields of 0x8000 or
            // more read as negative after the short cast, and DEATH updates leave mSerSpeed
            // unchanged.
            long speed = prop & 0x0ffff00000000000;
            short serverSpeed = (short)(speed >> 44);

            long PropertyMode = prop & 255;
            MBEHAV.EMode NewMode = (MBEHAV.EMode)PropertyMode;

            if (NewMode != MBEHAV.EMode.DEATH)
            {
                mSerSpeed = serverSpeed * 0.001f;
            }

            // A mode equal to the stored theoretical mode ends the call. The comparison uses the
            // raw mode before mapping, so COMBAT_FLOAT, stored as COMBAT, passes this test again
            // next time.
            if (mTheoreticalMode != NewMode)
            {
                mTheoreticalMode = NewMode;
            }
            else
            {
                return;
            }

            // COMBAT_FLOAT becomes COMBAT, the listed modes are kept, and any other value becomes
            // NORMAL.
            switch (mTheoreticalMode)
            {
                case MBEHAV.EMode.COMBAT_FLOAT:
                case MBEHAV.EMode.COMBAT:
                    mTheoreticalMode = MBEHAV.EMode.COMBAT;
                    break;
                case MBEHAV.EMode.NORMAL:
                case MBEHAV.EMode.MOUNT_NORMAL:
                case MBEHAV.EMode.MOUNT_SWIM:
                case MBEHAV.EMode.DEATH:
                case MBEHAV.EMode.SWIM_DEATH:
                case MBEHAV.EMode.SWIMMING:
                case MBEHAV.EMode.COLLECT:
                    break;
                default:
                    mTheoreticalMode = MBEHAV.EMode.NORMAL;
                    break;
            }

            // Before the entity is Ready, or while the first position is still pending, the mode
            // is applied at once and not queued. This also happens while mMode is still
            // UNKNOWN_MODE.
            if (mMode == MBEHAV.EMode.UNKNOWN_MODE || mEntityStatus != TEntityStatus.Ready || mIsFirstPos)
            {
                // The wanted and current modes are set together, ChangeBehaviourMode runs with the
                // old mode, and the stand animation is then set.
                MBEHAV.EMode OldMode = mMode;
                mMode = mTheoreticalMode;
                mModeWanted = mTheoreticalMode;

                ChangeBehaviourMode(OldMode, mMode);
                SetAnimation(TAnimStateStateId.Stand, WrapMode.Default, EAnimCrossFadeType.Default);
                return;
            }

            //不处理自身
            if (mSlot != 0)
            {
                // For slots other than 0 a position stage is queued before the mode, so the mode
                // applies at the synced position; a death mode skips that position.
                GetS2CPositon();

                if (mTheoreticalMode != MBEHAV.EMode.DEATH)
                {
                    AddStage(0, mWantPos, gameCycle, 0);
                }
            }

            // The mode is queued as property 9, which ApplyStage later passes to SetMode.
            AddStage(9, (int)mTheoreticalMode, gameCycle);
        }

        /// <summary>
        /// 处理VP外观A属性变更
        /// </summary>
        /// <param name="gameCycle"></param>
        /// <param name="prop"></param>
        public override void UpdateVisualPropertyVpa(uint gameCycle, long prop, long oldProp = 0)
        {
            // mFirstUpdateVisual is cleared only by the VPC handler, so VPA and VPB updates that
            // arrive before the first VPC are handled as first updates.
            mVpInfo.UpdateVPA(this, (ulong)prop, (ulong)oldProp, mFirstUpdateVisual);
        }

        /// <summary>
        /// 处理VP外观B属性变更
        /// </summary>
        /// <param name="gameCycle"></param>
        /// <param name="prop"></param>
        public override void UpdateVisualPropertyVpb(uint gameCycle, long prop, long oldProp = 0)
        {
            mVpInfo.UpdateVPB(this, (ulong)prop, (ulong)oldProp, mFirstUpdateVisual);
        }

        /// <summary>
        /// 处理VP外观时装属性变更
        /// </summary>
        /// <param name="gameCycle"></param>
        /// <param name="prop"></param>
        public override void UpdateVisualPropertyVpc(uint gameCycle, long prop, long oldProp = 0)
        {
            // The flag is cleared after VPC is applied, so later VPA, VPB and VPC updates are
            // treated as changes.
            mVpInfo.UpdateVPC(this, (ulong)prop, (ulong)oldProp, mFirstUpdateVisual);
            mFirstUpdateVisual = false;
        }

        public override void UpdateVisualPropertyBarsHP(uint gameCycle, long prop, long oldProp)
        {
            // mTmpNewValue and mTmpOldValue are shared scratch values that unpack current and max
            // from the packed bars value. mBars must be set here. The bars always get the new HP,
            // but UpdateHP runs only when current or max actually changed.
            mTmpNewValue.BarsValue = prop;
            mTmpOldValue.BarsValue = oldProp;

            mBars.SetHp(mTmpNewValue.ValueMax, mTmpNewValue.ValueCurrent);
            if (mTmpNewValue.ValueCurrent != mTmpOldValue.ValueCurrent || mTmpNewValue.ValueMax != mTmpOldValue.ValueMax)
            {
                UpdateHP(mTmpNewValue.ValueCurrent, mTmpNewValue.ValueMax);
            }
        }

        public override void UpdateVisualPropertyBarsMP(uint gameCycle, long prop, long oldProp)
        {

            // Same unpacking as HP, through the same scratch values; UpdateMP runs only on a real
            // change to current or max.
            mTmpNewValue.BarsValue = prop;
            mTmpOldValue.BarsValue = oldProp;

            mBars.SetMp(mTmpNewValue.ValueMax, mTmpNewValue.ValueCurrent);
            if (mTmpNewValue.ValueCurrent != mTmpOldValue.ValueCurrent || mTmpNewValue.ValueMax != mTmpOldValue.ValueMax)
            {
                UpdateMP(mTmpNewValue.ValueCurrent, mTmpNewValue.ValueMax);
            }
        }
        /// <summary>
        /// 处理属性名字
        /// </summary>
        /// <param name="gameCycle"></param>
        /// <param name="prop"></param>
        public override void UpdateVisualPropertyName(uint gameCycle, long prop, string strValue = null)
        {
            // The name string goes to onStringAvailable with id 0; prop is not used.
            onStringAvailable(0, ref strValue);
        }

        public override void UpdateVisualPropertyPvPClan(uint gameCycle, long prop)
        {
            // After the base handler, the head label and radar icon are rebuilt so they show the
            // new clan state.
            base.UpdateVisualPropertyPvPClan(gameCycle, prop);
            OnUpdateHeadInfo();
            OnUpdateRadarInfo();
        }

        private void OnUpdateRadarInfo()
        {
            // Sends the radar event with this entity's slot; if AddEvent returns null, no event is
            // sent.
            ClientEvent eventData = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUIRadarChangeEntityIcon);
            if (eventData != null)
            {
                eventData.SetID(GameEventID.GEUIRadarChangeEntityIcon);
                eventData.AddParameter(GetSlot());
            }
        }

        /// <summary>
        /// 处理属性目标
        /// </summary>
        /// <param name="gameCycle"></param>
        /// <param name="prop"></param>
        public override void UpdateVisualPropertyTargetList(uint gameCycle, long prop, int listIndex)
        {
            // Target-list entries map to properties 19 onward. Example: listIndex 2 queues
            // property 21. Updates before Ready are dropped.
            if (mEntityStatus != TEntityStatus.Ready)
            {
                return;
            }
            AddStage((uint)(19 + listIndex), prop, gameCycle);
        }

        public override void UpdateVisualPropertyTarget(uint gameCycle, long prop)
        {
            // Unlike the target list, this is queued even before Ready, as property 7, which
            // ApplyStage passes to SetTargetSlot.
            AddStage(7, prop, gameCycle);
        }

        public override void UpdateVisualPropertyEntityMounted(uint gameCycle, long prop)
        {
            // The theoretical mount is stored at once, while mMount changes only when ApplyStage
            // takes property 14.
            int mount = (int)prop;
            mTheoreticalMount = (byte)mount;
            AddStage(14, prop, gameCycle);
        }

        public override void UpdateVisualPropertyRiderEntity(uint gameCycle, long prop)
        {
            // The theoretical rider is stored at once; mRider follows when ApplyStage takes
            // property 15.
            int rider = (int)prop;
            mTheoreticalRider = (byte)rider;
            AddStage(15, prop, gameCycle);
        }

        public override void UpdateVisualPropertyVisualFX(uint gameCycle, long prop)
        {
            // Queued as property 53; ApplyStage plays it through PlayBuffFX.
            AddStage(53, prop, gameCycle);
        }

        public override void UpdateVisualPropertyContextual(uint gamCycle, long prop)
        {
            // Contextual values are stored straight into mProperties with no stage, so they take
            // effect at once.
            mProperties.SetValue(prop);
        }

        public override void UpdateVisualPropertyMousePos(uint gamCycle, long prop)
        {
            // The packed mouse position is passed to UpdateMousePos without queueing.
            UpdateMousePos(prop);
        }
        #endregion
    }
}
