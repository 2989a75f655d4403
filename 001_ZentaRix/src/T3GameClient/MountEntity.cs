/*
 * Client-side mount that a player rides and that a pet can sit on. BuildEntity reads the
 * MountSheet, copies the rider slot and fashion slot from the master player, and picks the show
 * definition that sets the model key and animation sheet. It then starts model generation.
 * OnCharacterCreated uses CreatedMount to take a pooled or newly spawned GameObject, then either
 * attaches the rider straight away or leaves the mount hidden while the rider plays a fly-up
 * animation. AttachPlayerEntity parents the rider under the mount's attach node, and RemoveObject
 * undoes this and returns the model to the spawn cache. mIsRiding and the saved scales link the
 * attach and detach paths.
 */
using UnityEngine;
using Common;
using System;
using System.Collections.Generic;
using BattleModule;
using BufferType = System.Byte;
using BellaZo;

namespace T3GameClient
{
	public class MountEntity : ObjectEntity
	{
        const byte c_FlyUpHeightMul = 8;
        public MountEntity()
        {
        }

        public override EntityType GetEntityType()
        {
            return EntityType.Mount;
        }
        /// <summary>
        /// 255 means no rider. Slot 0 gets the User layer, camera follow, flying-state reset and
        /// the WningPlayer resource type.
        /// </summary>
        public byte mPlayerSlot = 255;
        public byte mPetSlot = 255;
        /// <summary>
        /// Set only by AttachPlayerEntity and cleared by RemoveObject. It stops a second attach and
        /// decides whether RemoveObject restores the rider.
        /// </summary>
        private bool mIsRiding = false;
        /// <summary>
        /// Mount controller height captured at attach time, used as the baseline for
        /// GetAddControllerHeight.
        /// </summary>
        private float mLocalControllerHeight = 1;

        /// <summary>
        /// Rider scale before attaching, written back onto the rider in RemoveObject.
        /// </summary>
        Vector3 mOriginalScale;
        Vector3 mPetOriginalScale;
        /// <summary>
        /// Selects the show definition and the bone names in the MountSheet.
        /// </summary>
        uint mFashionSlotId = 0;
        DfnMountShow mMountShowDfn = null;
        List<AttachedFX> mAttachedFXList = null;
        /// <summary>
        /// Fixed placement used in the create-player UI and by UpdatePlayerMount.
        /// </summary>
        Vector3 m_MountEntityPos = new Vector3(1.76f, 0.36f, -37.8f);

        //Data
        public override bool BuildEntity(byte slot, EntitySheet entitySheet)
        {
            // Runs before the sheet type check, so base setup happens even when false is returned
            // for a non-mount sheet.
            LogicBuild(slot, entitySheet);

            MountSheet tEntitySheet = entitySheet as MountSheet;
            if (tEntitySheet == null)
                return false;

            mSheet = tEntitySheet;

            //Get playerslot
            PlayerEntity tMasterEntity = EntityManager.GetInstance().GetEntityByDatasetId(GetMasterID()) as PlayerEntity;
            if (tMasterEntity != null)
            {
                mPlayerSlot = tMasterEntity.GetSlot();
                mPetSlot = 255;
                if(tMasterEntity.GetVpInfo() != null)
                    mFashionSlotId = tMasterEntity.GetVpInfo().MountFashionSlotId;
            }

            SetDatasetId(EntityManager.GetInstance().GetObjEnitytID());

            // If no definition is found, mManagerKey and mAnimationSheet are not updated here.
            tEntitySheet.GetMountShowDfn(mFashionSlotId, ref mMountShowDfn);
            if (mMountShowDfn != null)
            {
                mVpInfo.SetDefaultClothe(mMountShowDfn.MeshName, mMountShowDfn.TextureName);

                // The shared builder is cleared first because other entities reuse it. A mesh "m1"
                // with texture "t1" gives the key "m1-t1", which is also the key RemoveObject uses
                // to cache the model.
                EntityCL.mTmpStringBuffer.Remove(0, EntityCL.mTmpStringBuffer.Length);
                EntityCL.mTmpStringBuffer.AppendFormat("{0}-{1}", mMountShowDfn.MeshName, mMountShowDfn.TextureName);
                mManagerKey = EntityCL.mTmpStringBuffer.ToString();

                mAnimationSheet = GetAnimationSheet(mMountShowDfn.AnimConfig, false);
            }

            // The spawn is created once and rebuilt from the current sheet on every BuildEntity
            // call.
            if (mCharacterSpawn == null)
                mCharacterSpawn = new NPCSpawn(NPCType.Mount);

            if (mCharacterSpawn != null)
            {
                mCharacterSpawn.Build(entitySheet);
            }

            OnCharacterGenerate();

            return true;
        }

        /// <summary>
        /// IfHideMount starts true and is cleared only when the rider is attached here. It also
        /// stays true if no GameObject could be obtained.
        /// </summary>
        private void CreatedMount(ref bool IfHideMount)
        {
            IfHideMount = true;

            if (GetInstance().InstanceObject == null)
            {
                GameObject tRider = null;

                // A pooled object under mManagerKey is tried only when the spawn holds no object
                // of its own. Otherwise, or if the pool has none, a new one is generated.
                if (mCharacterSpawn.CharacterSoIsNull())
                    tRider = CharacterSpawnManager.GetInstance().GetGameObjectFromList(mManagerKey);

                if (tRider == null)
                {
                    tRider = mCharacterSpawn.Generate(mIsHided);
                }

                if (tRider == null)
                    return;

                tRider.SetActive(true);
                GetInstance().Cast(tRider, true);

                Singleton<CharacterSpawnManager>.GetInstance().AddCharacterDataToRoot(tRider);
            }

            ComputBound(GetInstance().InstanceObject, GetInstance().Renderers);

            if (mPlayerSlot == 0)
            {
                GetInstance().InstanceObject.layer = LayerMask.NameToLayer("User");
            }
            else
            {
                GetInstance().InstanceObject.layer = LayerMask.NameToLayer("Monster");
            }
            PlayerEntity entity = EntityManager.GetInstance().GetEntity(mPlayerSlot) as PlayerEntity;
            if (entity != null)
            {
                // The rider is attached at once when its position is blocked in SimpleWorld or
                // IsInitMount is set. Otherwise FlyUp is tried: if that animation cannot play the
                // rider is attached now, and if it plays only the ride effect starts and attaching
                // is left to other code.
                bool isMountEntity = SimpleWorld.GetInstance().IsBlocked(entity.GetPosition());

                if (isMountEntity || entity.IsInitMount)
                {
                    this.AttachPlayerEntity();
                    entity.ResetMountPosition();
                    IfHideMount = false;
                }
                else if (!entity.SetAnimation(TAnimStateStateId.FlyUp, WrapMode.Default, EAnimCrossFadeType.Default))
                {
                    this.AttachPlayerEntity();
                    IfHideMount = false;
                }
                else
                {
                    entity.PlayCharacterEventFx(TCharacterStaticFXType.MountRideFx, 5f);
                }
            }
        }

        /// <summary>
        /// Plays again every attached effect whose delay has already run out.
        /// </summary>
        public void ResetStaticFX()
        {
            if (mAttachedFXList == null)
                return;

            for (int i = mAttachedFXList.Count - 1; i >= 0; --i)
            {
                if (mAttachedFXList[i].mPlayDelay <= 0f)
                    mAttachedFXList[i].Play();
            }
        }

        /// <summary>
        /// Does nothing while riding. mIsRiding is set only when the rider's GameObject exists, so
        /// a call made before the rider loads can be repeated later.
        /// </summary>
        public void AttachPlayerEntity()
        {
            if (mIsRiding)
                return;

            SetActive(true);
            PlayAnimation(TAnimStateStateId.Stand);
            // Static effects start only when the hardware flag allows them or the rider is slot 0.
            if (HardWareQuality.IsFlyFx || mPlayerSlot == 0)
            {
                InitStaticFx();
            }

            PlayerEntity entity = EntityManager.GetInstance().GetEntity(mPlayerSlot) as PlayerEntity;

            if (entity!=null && entity.GetInstance()!=null && entity.GetInstance().InstanceObject != null)
            {
                mOriginalScale = entity.GetInstance().InstanceObject.transform.localScale;
                this.SetPosition(entity.GetInstance().InstanceObject.transform.position);
                GetInstance().Rotate = entity.GetInstance().InstanceObject.transform.localRotation;
                GetInstance().Scale = mOriginalScale;

                // The rider's collision radius is copied to the mount, and the mount's own height
                // is kept as the baseline.
                if (GetInstance().CharacterController != null && entity.GetInstance().CharacterController != null)
                {
                    GetInstance().CharacterController.radius = entity.GetInstance().CharacterController.radius;
                    mLocalControllerHeight = GetInstance().CharacterController.height;
                }

                string node = GetPlayerAttachNodeName();

                // The rider is activated before reparenting so the attach works on a live object.
                if (!entity.GetInstance().InstanceObject.activeSelf)
                {
                    entity.GetInstance().InstanceObject.SetActive(true);
                }

                EquipmentAttachUtil.AttachObjectTo(GetInstance().InstanceObject, node, entity.GetInstance().InstanceObject, entity.GetInstance().InstanceObject.name);

                // The rider's controller is disabled so it no longer moves or collides on its own
                // while parented.
                if (entity.GetInstance().CharacterController != null)
                    entity.GetInstance().CharacterController.enabled = false;

                // From here the rider's position is taken from the mount instance.
                entity.SetPosInstance(GetInstance());

                if (mPlayerSlot == 0 && SmoothCameraAdvanced.Instance != null)
                {
                    SmoothCameraAdvanced.Instance.SetCameraTransfom(GetInstance().GetTransform());
                }

                this.RefreshHeadOffset();
                entity.RefreshHeadOffset();

                mIsRiding = true;

                PetEntity pet = entity.GetPet();
                if (pet != null)
                    pet.CheckUpMount();

                // The pet and the rider's fly state are updated only once the attach has
                // succeeded.
                entity.ChangeMountFlyState(1);
            }
        }

        /// <summary>
        /// Falls back to the "mount" node when the definition gives no attach point.
        /// </summary>
        public string GetPlayerAttachNodeName()
        {
            string node = "mount";
            if (mMountShowDfn != null && !string.IsNullOrEmpty(mMountShowDfn.AttachPoint))
                node = mMountShowDfn.AttachPoint;

            return node;
        }

        /// <summary>
        /// Registering the pet that is already on the mount is ignored.
        /// </summary>
        public void ResgisterPet(byte petSlot)
        {
            if (mPetSlot == petSlot)
                return;

            PetUpMount(petSlot);
        }

        /// <summary>
        /// Has an effect only if petSlot is the pet currently on the mount, because PetDownMount
        /// checks this.
        /// </summary>
        public void UnResgisterPet(byte petSlot)
        {
            PetDownMount(petSlot);
        }

        /// <summary>
        /// Only the registered pet can be removed. If it no longer exists, the slot is simply
        /// cleared.
        /// </summary>
        public void PetDownMount(byte petSlot)
        {
            if (mPetSlot != petSlot || petSlot == 255)
                return;

            PetEntity pet = EntityManager.GetInstance().GetEntity(mPetSlot) as PetEntity;
            if (pet == null)
            {
                mPetSlot = 255;
                return;
            }
            pet.shdowShadow(true);
            // The pet is taken off the mount node, and its scale is restored to the value saved in
            // PetUpMount.
            Singleton<CharacterSpawnManager>.GetInstance().AddCharacterDataToRoot(pet.GetInstance().InstanceObject);
            if (pet.GetInstance().InstanceObject != null)
            {
                pet.GetInstance().InstanceObject.transform.localScale = mPetOriginalScale;
            }

            pet.RefreshHeadOffset();
            pet.RegisterMount = false;
            
            CharacterEntity owner = pet.GetMaster();
            // The pet is placed at its owner's position so it does not stay where the mount node
            // was.
            if (owner != null)
                pet.SetPosition(owner.GetPosition());

            mPetSlot = 255;
        }

        /// <summary>
        /// Any current pet is removed first, which does nothing when mPetSlot is 255. If the new
        /// pet has no object, mPetSlot stays 255.
        /// </summary>
        public void PetUpMount(byte petSlot)
        {
            this.PetDownMount(mPetSlot);

            PetEntity pet = EntityManager.GetInstance().GetEntity(petSlot) as PetEntity;
            if (pet == null || pet.GetInstance().InstanceObject == null)
                return;

            pet.shdowShadow(false);
            mPetSlot = petSlot;
            mPetOriginalScale = pet.GetInstance().InstanceObject.transform.localScale;

            string node = GetPlayerAttachNodeName();
            pet.ForceStopMove();
            pet.DirAtOnce(Vector3.zero);
            EquipmentAttachUtil.AttachObjectTo(GetInstance().InstanceObject, node, pet.GetInstance().InstanceObject, pet.GetInstance().InstanceObject.name);
            // The pet sits one unit forward of the attach node and faces the node's direction.
            pet.GetInstance().InstanceObject.transform.localPosition = new Vector3(0, 0, 1);
            pet.GetInstance().InstanceObject.transform.localRotation = Quaternion.identity;
            pet.RegisterMount = true;
        }

        /// <summary>
        /// Spawns the model like CreatedMount but always generates with true. It then places the
        /// mount at the fixed position with zero rotation and unit scale, and attaches the rider.
        /// Unlike AttachPlayerEntity it does not set mIsRiding, start effects, move the pet or
        /// change fly state.
        /// </summary>
        public void UpdatePlayerMount(PlayerEntity entity)
        {
            if (GetInstance().InstanceObject == null)
            {
                GameObject tRider = null;

                if (mCharacterSpawn.CharacterSoIsNull())
                    tRider = CharacterSpawnManager.GetInstance().GetGameObjectFromList(mManagerKey);

                if (tRider == null)
                {
                    tRider = mCharacterSpawn.Generate(true);
                }

                if (tRider == null)
                    return;

                tRider.SetActive(true);
                GetInstance().Cast(tRider, true);

                Singleton<CharacterSpawnManager>.GetInstance().AddCharacterDataToRoot(tRider);
            }

            if (entity == null || entity.GetInstance() == null || entity.GetInstance().InstanceObject == null)
                return;

            mOriginalScale = entity.GetInstance().InstanceObject.transform.localScale;
            // The rider scale read just above is replaced by unit scale, so RemoveObject would
            // restore the rider to 1,1,1.
            mOriginalScale = new Vector3(1f,1f,1f);

            GetInstance().Rotate = entity.GetInstance().InstanceObject.transform.localRotation;
            GetInstance().Scale = mOriginalScale;
            GetInstance().GetTransform().localRotation = Quaternion.Euler(0f,0f,0f);
            GetInstance().GetTransform().localPosition = m_MountEntityPos;

            if (GetInstance().CharacterController!=null && entity.GetInstance().CharacterController!=null)
                GetInstance().CharacterController.radius = entity.GetInstance().CharacterController.radius;

            //Ride
            string node = "mount";
            if (mMountShowDfn != null && !string.IsNullOrEmpty(mMountShowDfn.AttachPoint))
                node = mMountShowDfn.AttachPoint;
            if (!entity.GetInstance().InstanceObject.activeSelf)
            {
                entity.GetInstance().InstanceObject.SetActive(true);
            }
            EquipmentAttachUtil.AttachObjectTo(GetInstance().InstanceObject, node, entity.GetInstance().InstanceObject, entity.GetInstance().InstanceObject.name);

            if (entity.GetInstance().CharacterController != null)
                entity.GetInstance().CharacterController.enabled = false;

            entity.SetPosInstance(GetInstance());

            //Cam
            if (mPlayerSlot == 0 && SmoothCameraAdvanced.Instance != null)
            {
                SmoothCameraAdvanced.Instance.SetCameraTransfom(GetInstance().GetTransform());
            }

            this.RefreshHeadOffset();
            entity.RefreshHeadOffset();
        }

        /// <summary>
        /// Switches to the generic mount resource, keyed by its mesh and first material, and marks
        /// the spawn as using it. Without a material, the key stays unchanged.
        /// </summary>
        protected override void RebuildManagerKey()
        {
            DefaultResource.DefaultAsset asset = xyjClient.GetDefaultNPCReSource(NPCType.Mount);
            if (asset == null || asset.DefaultMat == null || asset.DefaultMat.Count < 1)
                return;

            mManagerKey = string.Format("{0}-{1}", asset.DefaultMesh, asset.DefaultMat[0]);
            mCharacterSpawn.isDefaultRes = true;
            mCharacterSpawn.defaultMgrKey = mManagerKey;
        }
        
        /// <summary>
        /// When the mini client finishes loading, the current default key is kept in
        /// mDefaultManagerKey and the real show key is restored before generating again.
        /// </summary>
        protected override void OnMiniComplete(params object[] objs)
        {
            base.OnMiniComplete(objs);
            if (mMountShowDfn != null && mCharacterSpawn != null)
            {
                mDefaultManagerKey = mManagerKey;
                mManagerKey = string.Format("{0}-{1}", mMountShowDfn.MeshName, mMountShowDfn.TextureName);
                mCharacterSpawn.isDefaultRes = false;
                mCharacterSpawn.defaultMgrKey = mManagerKey;
            }
            OnCharacterGenerate();
        }

        protected override EResType GetResType()
        {
            return mPlayerSlot == 0 ? EResType.WningPlayer : EResType.WningPlayerSub;
        }

        protected override void CheckObjectRes()
        {
            if (MiniClientControl.GetInstance().bMiniClient)
            {
                CheckRes(true);
            }
        }

        /// <summary>
        /// Exceptions are logged as warnings and not rethrown, so a failed creation leaves the
        /// entity partly set up.
        /// </summary>
        public override void OnCharacterCreated()
        {
            try
            {
                bool IfHideMount = false;

                // The mini client is replacing a default placeholder. The default key is swapped
                // in so RemoveObject caches the placeholder under its own key, then the real key
                // comes back before the new model is set up. This path returns before the
                // visibility and animation steps.
                if (MiniClientControl.GetInstance().bMiniClient && GetInstance() != null && GetInstance().isDefault)
                {
                    string tmpManager = mManagerKey;
                    mManagerKey = mDefaultManagerKey;
                    this.RemoveObject();
                    mManagerKey = tmpManager;
                    CreatedMount(ref IfHideMount);

                    base.OnCharacterCreated();
                    return;
                }

                CreatedMount(ref IfHideMount);
                base.OnCharacterCreated();

                // A mount avatar always stays visible. Otherwise the mount is hidden when
                // CreatedMount did not attach the rider.
                if (m_EntityType == ESlotType.MountAvatar)
                    SetActive(true);
                else if (IfHideMount)
                    SetActive(false);
                //(UI)随机坐骑时决定是否显示坐骑pos
                if (CreatePlayerManager.GetInstance().m_IsInCreatePlayerUI)
                {
                    SetActive(true);
                    this.SetPosition(m_MountEntityPos);
                    PlayMountAnimation(TAnimStateStateId.xrjump);
                }
                else
                {
                    PlayAnimation(TAnimStateStateId.Stand, 1f);
                }
                if (MiniClientControl.GetInstance().bMiniClient)
                {
                    GetInstance().isDefault = mUseDefault;
                }
            }
            catch (System.Exception e)
            {
                Debug.LogWarning("OnCharacterCreated Exception: " + e.ToString());
            }
        }

        /// <summary>
        /// Each effect is cleared and handed back to the manager. The list itself is kept, only
        /// emptied.
        /// </summary>
        private void RemoveAllAttachedFX()
        {
            if (mAttachedFXList == null)
                return;

            for (int i = 0; i < mAttachedFXList.Count; ++i)
            {
                if (mAttachedFXList[i] == null)
                    continue;

                mAttachedFXList[i].Clear();
                CAttachedFxManager.GetInstance().DestroyAttachedFx(mAttachedFXList[i]);
            }
            this.mAttachedFXList.Clear();
        }

        /// <summary>
        /// The rider is restored only if mIsRiding is set: back under the root, original scale, the
        /// mount's local position, its own position instance, camera for slot 0 and an enabled
        /// controller. The mount is then unlinked, hidden, reset to scale 1 and cached under
        /// mManagerKey, which lets CreatedMount reuse it. Without a model, the spawn is reset and
        /// destroyed instead.
        /// </summary>
        private void RemoveObject()
        {
            if (mInstance != null && mInstance.InstanceObject != null)
            {
                PlayerEntity entity = EntityManager.GetInstance().GetEntity(mPlayerSlot) as PlayerEntity;
                if (entity != null && entity.GetInstance() != null && mIsRiding)
                {
                    Singleton<CharacterSpawnManager>.GetInstance().AddCharacterDataToRoot(entity.GetInstance().InstanceObject);
                    if (entity.GetInstance().InstanceObject != null)
                    {
                        entity.GetInstance().InstanceObject.transform.localScale = mOriginalScale;
                        entity.GetInstance().InstanceObject.transform.localPosition = mInstance.InstanceObject.transform.localPosition;
                    }

                    entity.SetPosInstance(entity.GetInstance());
                    entity.RefreshHeadOffset();

                    if (mPlayerSlot == 0 && entity.IsActive() && SmoothCameraAdvanced.Instance != null)
                    {
                        SmoothCameraAdvanced.Instance.SetCameraTransfom(entity.GetInstance().GetTransform());
                    }

                    if (entity.GetInstance().CharacterController != null)
                        entity.GetInstance().CharacterController.enabled = true;
                }
                
                Singleton<SceneObjManager>.GetInstance().DeLink(mInstance.InstanceObject);
                this.GetInstance().InstanceObject.SetActive(false);
                mInstance.scale = 1f;
                CharacterSpawnManager.GetInstance().AddObjectToCache(mManagerKey, GetInstance().UnCast());
                // This runs whether or not the rider was riding.
                if (entity != null)
                {
                    PetEntity pet = entity.GetPet();
                    if (pet != null)
                        pet.DownMount();
                }
            }
            else
            {
                if (mCharacterSpawn != null)
                {
                    mCharacterSpawn.Reset();
                    mCharacterSpawn.Destroy();
                }
            }
            mIsRiding = false;
        }

        /// <summary>
        /// mPlayerSlot is reset only after RemoveObject, which uses it to find the rider.
        /// </summary>
        public override void OnRemoveOldEntity()
        {
            mActive = false;
            this.RemoveAllAttachedFX();
            this.RemoveObject();
            mIsRiding = false;
            if (mPlayerSlot == 0)
                SimpleWorld.Flying = false;
            mPlayerSlot = 255;
            mMountShowDfn = null;
            base.OnRemoveOldEntity();
        }

        /// <summary>
        /// BuildEntity copies the master's fashion slot when it can, so the fashionSlotId passed
        /// here lasts only when there is no master VpInfo.
        /// </summary>
        public void Flush(EntitySheet entitySheet, uint fashionSlotId)
        {
            if (GetInstance().InstanceObject != null)
            {
                this.RemoveAllAttachedFX();
                this.RemoveObject();
            }

            mFashionSlotId = fashionSlotId;
            BuildEntity(mSlot, entitySheet);
        }

        /// <summary>
        /// Needs mSheet from an earlier BuildEntity. The fashion slot is stored even when no
        /// definition is found, and then nothing is regenerated.
        /// </summary>
        public void ChangeMountShow(uint fashionSlotId)
        {
            MountSheet tEntitySheet = mSheet as MountSheet;
            if (tEntitySheet == null)
                return;
            
            mFashionSlotId = fashionSlotId;
            tEntitySheet.GetMountShowDfn(mFashionSlotId, ref mMountShowDfn);

            if (mMountShowDfn == null)
                return;
            mVpInfo.SetDefaultClothe(mMountShowDfn.MeshName, mMountShowDfn.TextureName);

            EntityCL.mTmpStringBuffer.Remove(0, EntityCL.mTmpStringBuffer.Length);
            EntityCL.mTmpStringBuffer.AppendFormat("{0}-{1}", mMountShowDfn.MeshName, mMountShowDfn.TextureName);
            mManagerKey = EntityCL.mTmpStringBuffer.ToString();

            // This passes AnimConfig as the animation config, as BuildEntity does.
            mAnimationSheet = GetAnimationSheet(mMountShowDfn.AnimConfig, false);

            OnCharacterGenerate();
        }

        public void InitStaticFx()
        {
            if (mMountShowDfn == null || string.IsNullOrEmpty(mMountShowDfn.Fx))
                return;

            // An id of 0 means the name is not known, and nothing changes.
            int fxNameID = BattleAsset.GetStringID(mMountShowDfn.Fx);
            if (fxNameID == 0)
                return;

            AnimationFxSetData tFxSetData = BattleDataManager.GetInstance().GetConfigData(BattleCfgType.ANIMATION_FX_SET, fxNameID) as AnimationFxSetData;
            if (tFxSetData == null)
                return;

            // Existing effects are removed only once a replacement set is found.
            this.RemoveAllAttachedFX();
            PlayCharacterStaticFx(tFxSetData);
        }

        public void PlayCharacterStaticFx(AnimationFxSetData animationFxSet)
        {
            if (animationFxSet == null)
                return;

            // This replaces the list reference. One update runs now so that effects with no delay
            // start straight away.
            mAttachedFXList = this.PlayAnimationFxSet(animationFxSet, AttachedFX.TAttachedFxType.StaticFx);
            this.UpdateAttachedFX();
        }

        /// <summary>
        /// Runs each frame. Effects that have not started count their delay down by Time.deltaTime
        /// and play once it reaches zero, so a 0.5 delay takes about 30 frames at 60 fps. Every
        /// effect's Update runs in each call.
        /// </summary>
        public void UpdateAttachedFX()
        {
            if (mAttachedFXList == null)
                return;

            for (int i = mAttachedFXList.Count - 1; i >= 0; --i)
            {
                if (mAttachedFXList[i] == null)
                    continue;

                if (!mAttachedFXList[i].IsPlayingOrPlayed())
                {
                    mAttachedFXList[i].mPlayDelay -= Time.deltaTime;
                    if (mAttachedFXList[i].mPlayDelay <= 0f)
                        mAttachedFXList[i].Play();
                }

                mAttachedFXList[i].Update(this);
            }
        }

        public bool IsRidingNow()
        {
            return mIsRiding;
        }

        /// <summary>
        /// Only stores the id. Nothing is rebuilt until BuildEntity or ChangeMountShow runs.
        /// </summary>
        public void SetShowType(uint fashionSlotId)
        {
            mFashionSlotId = fashionSlotId;
        }

        /// <summary>
        /// Always looks up the chest bone for the given fashion slot, and returns an empty string
        /// when there is no MountSheet.
        /// </summary>
        public string GetBoneName(uint fashionSlotId)
        {
            MountSheet tEntitySheet = mSheet as MountSheet;
            if (tEntitySheet == null)
                return string.Empty;

            return tEntitySheet.GetBoneName(fashionSlotId, EStickBone.Chest);
        }

        public uint GetMountFashionSlotId()
        {
            return mFashionSlotId;
        }

        /// <summary>
        /// Returns 255 when there is no MountSheet or the lookup throws. A throw is logged with the
        /// slot, sheet and bone.
        /// </summary>
        public override int GetBoneIDByName(EStickBone logicboneName)
        {
            MountSheet tEntitySheet = mSheet as MountSheet;
            if (tEntitySheet == null)
                return 255;

            string boneName = tEntitySheet.GetBoneName(mFashionSlotId, logicboneName);
            int boneId = 255;

            try
            {
                boneId = GetInstance().GetBoneIDByName(boneName);
            }
            catch (System.Exception ex)
            {
                Debug.LogError(string.Format("Get Mount Slot:{0}, Sheet:{1}, Bone:{2} ERROR", mSlot, tEntitySheet.sheetID.GetSheetID(), logicboneName) + ex.ToString());
            }

            return boneId;
        }

        public override Transform GetBoneByName(EStickBone logicBoneName)
        {
            MountSheet tEntitySheet = mSheet as MountSheet;
            if (tEntitySheet == null)
                return null;

            string boneName = tEntitySheet.GetBoneName(mFashionSlotId, logicBoneName);
            return GetInstance().GetBoneByName(boneName);
        }

        /// <summary>
        /// Extra height compared with the value captured at attach. For example, 2.0 now against
        /// 1.5 captured gives 0.5. Without a controller, it returns 0.
        /// </summary>
        public float GetAddControllerHeight()
        {
            if (GetInstance() != null && GetInstance().CharacterController != null)
                return GetInstance().CharacterController.height - mLocalControllerHeight;
            return 0f;
        }

        /// <summary>
        /// The flag is stored even when no GameObject exists yet.
        /// </summary>
        public override void SetActive(bool b)
        {
            mActive = b;
            if (GetInstance().InstanceObject != null)
            {
                GetInstance().InstanceObject.SetActive(b);
            }
        }
    }//MountEntity
}//namespace T3GameClient
