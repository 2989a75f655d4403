/*
 * Loads a wing model for a character, hangs it on the character's spine bone and attaches the
 * item's static particle effects to it. EquipCharacter stores the item sheet and target, and calls
 * BuildWeapon when attachImmediately is true. BuildWeapon either reuses a cached object found
 * under the key from GetCachedInstanceKey, or starts a GameObjectSpawn load whose completion runs
 * LoadWeaponResourceComplete. Both paths apply the shader config scale, then call
 * OnLoadInstanceComplete to parent the object, attach FX and raise mLoadCompleteEvent with Wing,
 * then apply the config offset. UnEquip and Reset give the object and particles back to their
 * caches.
 */
using System.Collections.Generic;
using UnityEngine;

namespace T3GameClient
{
    /// <summary>
    /// wing entity
    /// </summary>
    public class WingEntity
    {
        #region Defination

        /// <summary>
        /// 对象类型：武器, 翅膀
        /// </summary>
        public enum ObjectType
        {
            /// <summary>
            /// Weapon is an alias of StaticWeapon, so both share one value; this class only ever
            /// raises Wing.
            /// </summary>
            StaticWeapon,
            Wing,
            Weapon = StaticWeapon,
        }

        public delegate void LoadCompleteHandle(ObjectType type);
        #endregion

        #region Event

        /// <summary>
        /// 资源加载完成触发事件，确保角色资源加载完成后才能播放
        /// </summary>
        public LoadCompleteHandle mLoadCompleteEvent;
        #endregion

        #region Fields

        /// <summary>
        /// 加载物件
        /// </summary>
        private GameObjectSpawn mGameObjectSpawn;

        /// <summary>
        /// 已加载武器的原始scale
        /// </summary>
        protected Vector3 mOriginalScale;

        /// <summary>
        /// 物品属性表
        /// </summary>
        protected BellaZo.ItemSheet mSheet;

        /// <summary>
        /// 挂接目标
        /// </summary>
        protected CharacterEntity mAttachedEntity;

        /// <summary>
        ///  附加点名字
        /// </summary>
        protected string mAttachPointName;
        /// <summary>
        /// 武器上特效挂点
        /// </summary>
        protected Transform mFxRoot;
        /// <summary>
        /// 挂接武器物件
        /// </summary>
        protected GameObject mAttachObject;

        /// <summary>
        /// Filled lazily by AttachObjAnim and cleared by Reset and UnEquip.
        /// </summary>
        protected Animation mAttachObjectAnim;

        /// <summary>
        /// Last requested clip name, replayed when the object is reassigned or read.
        /// </summary>
        private string mWingAnimName;

        public Animation AttachObjAnim
        {
            get
            {
                // GetComponent runs only while nothing is cached and an object exists.
                if (mAttachObjectAnim == null
                    && mAttachObject != null)
                {
                    mAttachObjectAnim = mAttachObject.GetComponent<Animation>();
                }
                return mAttachObjectAnim;
            }
        }

        public GameObject AttachObj
        {
            get
            {
                // Reading this property restarts the stored clip, or "stand" if none is stored;
                // PlayerAnim skips clips already playing, so repeated reads do not restart them.
                if (mAttachObject != null)
                {
                    if (!string.IsNullOrEmpty(mWingAnimName))
                        PlayerAnim(mWingAnimName);
                    else
                        PlayerAnim("stand");
                }
                return mAttachObject;
            }
            set
            {
                mAttachObject = value;
                if (mAttachObject != null)
                {
                    // Assigning only replays a stored name; "stand" is applied on a later read.
                    if (!string.IsNullOrEmpty(mWingAnimName))
                        PlayerAnim(mWingAnimName);
                }
            }
        }

        public void PlayerAnim(string animName)
        {
            // The name is stored even when the clip cannot play, so a later assignment retries it.
            mWingAnimName = animName;
            if (AttachObjAnim != null
                && !AttachObjAnim.IsPlaying(animName))
            {
                // A clip name the component lacks gives null here, and nothing is played.
                AnimationState animState = AttachObjAnim[animName];
                if (animState != null)
                {
                    animState.wrapMode = WrapMode.Loop;
                    AttachObjAnim.Play(animName);
                }
            }
        }
        /// <summary>
        /// 挂接FX列表
        /// </summary>
        protected List<ParticleInstance> mAttachedStaticParticleInstance = new List<ParticleInstance>();
        #endregion

        /// <summary>
        /// 构造
        /// </summary>
        public WingEntity()
        {
            Init();
        }

        protected void Init()
        {
            // The spawner must exist before Reset, which calls mGameObjectSpawn.Reset.
            mGameObjectSpawn = new GameObjectSpawn();
            Reset();
        }

        public virtual void Reset()
        {
            // FX are detached first so the Default layer reset inside UnAttachWeapon touches only
            // the wing.
            UnAttachAllFx();
            UnAttachWeapon();
            mSheet = null;
            mAttachObjectAnim = null;
            mAttachObject = null;
            mGameObjectSpawn.Reset();
            mWingAnimName = string.Empty;
        }

        #region   Function

        /// <summary>
        /// 注册资源加载完成消息
        /// </summary>
        /// <param name="handle"></param>
        /// <returns></returns>
        public bool RegisterLoadCompleteHanle(LoadCompleteHandle handle)
        {
            // A null handler is ignored; true is returned in every case.
            if (handle == null)
                return true;
            mLoadCompleteEvent += handle;

            return true;
        }

        /// <summary>
        /// 取消注册资源加载完成消息
        /// </summary>
        /// <param name="handle"></param>
        /// <returns></returns>
        public bool UnRegisterLoadCompleteHanle(LoadCompleteHandle handle)
        {
            if (handle == null)
                return true;
            mLoadCompleteEvent -= handle;

            return true;
        }

        /// <summary>
        /// 设置特效和武器的层次
        /// </summary>
        /// <param name="layer"></param>
        public void SetLayer(int layer)
        {
            if (mAttachObject != null)
            {
                ObjectCommon.SetObjAllChildLayer(mAttachObject, layer);
            }

            //静态特效
            for (int i = 0; i < mAttachedStaticParticleInstance.Count; i++)
            {
                mAttachedStaticParticleInstance[i].SetLayer(layer);
            }
        }

        //  断开与角色的链接
        protected void UnAttachWeapon()
        {
            if (mAttachObject == null)
            {
                mFxRoot = null;
                return;
            }

            // Layer, parent and scale are restored before caching, so a later BuildWeapon that
            // takes this object from the cache by its name starts from a clean state.
            SetLayer(LayerMask.NameToLayer("Default"));
            mAttachObject.transform.parent = null;
            mAttachObject.transform.localScale = mOriginalScale;
            CharacterSpawnManager.GetInstance().AddObjectToCache(mAttachObject.name, mAttachObject);
            mAttachObject = null;
            AttachObj = null;
            mFxRoot = null;
        }

        /// <summary>
        /// 断开特效与角色的连接
        /// </summary>
        protected void UnAttachAllFx()
        {
            // Iterates backwards because Remove shrinks the list during the loop.
            for (int i = mAttachedStaticParticleInstance.Count - 1; i >= 0; i--)
            {
                ParticleInstance particle = mAttachedStaticParticleInstance[i];
                particle.Stop();
                if (particle.InstanceObject != null)
                {
                    //这儿用reset会导致锚点问题了？
                    particle.InstanceObject.transform.parent = null;
                    // The particle is parked at the origin before FxManager takes it back.
                    particle.InstanceObject.transform.position = Vector3.zero;
                }
                FxManager.GetInstance().AddFX(particle);
                mAttachedStaticParticleInstance.Remove(particle);
            }
        }

        /// <summary>
        /// 解除武器
        /// </summary>
        public bool UnEquip(bool isRefresh)
        {
            UnAttachAllFx();
            UnAttachWeapon();
            mSheet = null;
            mAttachObjectAnim = null;
            // Unsubscribing means a load that finishes after unequip no longer attaches anything.
            mGameObjectSpawn.LoadCompleteEvent -= LoadWeaponResourceComplete;
            mGameObjectSpawn.Reset();
            if (isRefresh)
            {
                // With isRefresh the Wing event fires with no object attached, so listeners see
                // the removal.
                if (mLoadCompleteEvent != null)
                {
                    mLoadCompleteEvent(ObjectType.Wing);
                }
            }
            return true;
        }

        public bool EquipCharacter(BellaZo.ItemSheet itemSheet, CharacterEntity entity, bool attachImmediately = false)
        {
            // Re-equipping unequips first without raising the event.
            if (mSheet != null)
            {
                UnEquip(false);
            }

            if (itemSheet == null || entity == null)
            {
                // Null input leaves nothing equipped, yet still returns true.
                return true;
            }

            mSheet = itemSheet;
            mAttachedEntity = entity;
            // The slot name is stored, but AttachWeaponToParent uses the fixed bone "Bip001
            // Spine1" and point "wing".
            mAttachPointName = ObjectCommon.FromSlotToSlotName(this.mSheet.mAttachment);
            if (attachImmediately)
            {
                BuildWeapon();
            }
            return true;
        }
        #endregion

        #region   Function

        // 获取缓存key
        protected string GetCachedInstanceKey(BellaZo.ItemSheet itemSheet)
        {
            // Null sheets and empty meshes share one key, so such objects share a cache entry.
            if (itemSheet == null || string.IsNullOrEmpty(itemSheet.mItemMesh))
            {
                return "Empty_Object";
            }
            // Joins prefix, mesh, color and effect; for example mesh "w01", color "2", effect "fx"
            // gives "<prefix>_w01_2_fx".
            return string.Format("{0}_{1}_{2}_{3}", ExStaticWeapon.weaponKeyPrefix, itemSheet.mItemMesh, itemSheet.mItemColor, itemSheet.mItemEffect);
        }

        protected virtual bool AttachWeaponToParent()
        {
            CharacterEntity entity = this.mAttachedEntity;
            // Fails while the character instance is not loaded; OnLoadInstanceComplete then calls
            // Reset.
            if (entity == null || entity.GetInstance() == null || entity.GetInstance().InstanceObject == null)
            {
                return false;
            }

            // Reading AttachObj here also replays the wing animation.
            EquipmentAttachUtil.AttachObjectTo(entity.GetInstance(), "Bip001 Spine1", this.AttachObj, "wing");//挂接点
            SetLayer(entity.GetInstance().InstanceObject.layer);
            return true;
        }

        /// <summary>
        /// 武器物件加载完成后触发，赋值到角色身上
        /// </summary>
        protected void OnLoadInstanceComplete()
        {
            if (mAttachObject == null)
            {
                return;
            }

            // Both load paths set conf.scale before this call, so this is the configured scale
            // that UnAttachWeapon later restores.
            mOriginalScale = mAttachObject.transform.localScale;

            if (!AttachWeaponToParent())
            {
                // Reset clears the object and sheet, so the load complete event is not raised.
                Reset();
                return;
            }

            AttachFx();

            if (mAttachedEntity != null)
            {
                // Matches the character's hidden state.
                mAttachObject.SetActive(!mAttachedEntity.IsHided);
            }

            if (mLoadCompleteEvent != null)
            {
                mLoadCompleteEvent(ObjectType.Wing);
            }
        }

        /// <summary>
        /// 是否处于加载武器/已加载武器过程中
        /// </summary>
        /// <returns></returns>
        public bool IsEquipingNow()
        {
            // True from EquipCharacter until UnEquip or Reset, including while an async load is
            // pending.
            return mSheet != null;
        }

        #region   Attach Fx

        /// <summary>
        /// 创建静态特效实例
        /// </summary>
        protected void AttachStaticWeaponFx(List<BellaZo.ItemSheet.S_StaticFX> staticFxList)
        {
            // Nothing is created while mFxRoot is unset.
            if (staticFxList == null || mFxRoot == null)
                return;
            int count = staticFxList.Count;

            for (int i = 0; i < count; i++)
            {
                BellaZo.ItemSheet.S_StaticFX sheet = staticFxList[i];
                if (sheet != null)
                {
                    bool shutDownType = false;
                    // The low-quality device flag is passed on to CreateParticleInstance.
                    if (FxManager.GetInstance().IsLQDeviceToShutDownFx())
                        shutDownType = true;

                    ParticleInstance particle = FxManager.GetInstance().CreateParticleInstance(sheet.FXName, mFxRoot.position, 10, shutDownType, true);
                    if (particle != null && particle.InstanceObject != null)
                    {
                        // Parenting with a zero local pose makes the particle follow the FX root.
                        particle.InstanceObject.transform.parent = mFxRoot;
                        particle.InstanceObject.transform.localPosition = Vector3.zero;
                        particle.InstanceObject.transform.localRotation = Quaternion.identity;
                        mAttachedStaticParticleInstance.Add(particle);
                        particle.Play();
                    }
                }
            }
        }

        /// <summary>
        /// 挂接武器特效
        /// </summary>
        protected virtual void AttachFx()
        {
            //静态特效
            List<BellaZo.ItemSheet.S_StaticFX> staticFxList = mSheet.GetStaticFxs();
            AttachStaticWeaponFx(staticFxList);

            //bugfix
            for (int i = 0; i < mAttachedStaticParticleInstance.Count; i++)
            {
                // Uses the character's layer; AttachWeaponToParent has already checked that its
                // instance exists.
                mAttachedStaticParticleInstance[i].SetLayer(mAttachedEntity.GetInstance().InstanceObject.layer);
            }

        }
        #endregion

        #region effect



        /// <summary>
        /// effeck位置矫正
        /// </summary>
        /// <param name="conf"></param>
        void FixEffect(ShaderConf conf)
        {
            if (conf == null)
            {
                return;
            }
            if (mAttachObject == null)
            {
                return;
            }
            // The offset is added rather than assigned, so each load path applies it once, after
            // attaching.
            mAttachObject.transform.localPosition += conf.loaclOffset;

        }

        /// <summary>
        /// 隐藏武器
        /// </summary>
        public bool SetHide(bool isHide)
        {
            // Returns false when no object is loaded.
            if (mAttachObject == null)
            {
                return false;
            }

            mAttachObject.SetActive(!isHide);
            return true;
        }

        /// <summary>
        /// 设置effect纹理流动速度等参数
        /// </summary>
        void ChangeEffectParam()
        {
            if (mAttachObject == null || mSheet == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(mSheet.mItemEffect))
            {
                return;
            }

            ShaderConf conf = null;
            UserEntity useretity = EntityManager.GetInstance().GetUserEntity();
            if (useretity != null)
            {
                // The config is picked by the local user's sex, with Male as the fallback, whoever
                // wears the wing.
                conf = ShaderConfManager.GetInstance().GetShader(mSheet.mItemEffect, useretity.mPlayerSex);
            }
            else
            {
                conf = ShaderConfManager.GetInstance().GetShader(mSheet.mItemEffect, Common.ESex.Male);
            }

            if (conf == null)
            {
                return;
            }

            SkinnedMeshRenderer skin = mAttachObject.GetComponentInChildren<SkinnedMeshRenderer>();
            if (skin != null && skin.sharedMaterial != null)
            {
                // sharedMaterial is changed, so every renderer sharing that material is affected.
                skin.sharedMaterial.SetColor("_Color", conf.color);
                if (!HardWareQuality.PlayOtherFx)
                {
                    // Without PlayOtherFx the shader LOD is capped at 100 instead of adding
                    // scrolling.
                    skin.sharedMaterial.shader.maximumLOD = 100;
                }
                else
                {
                    StreamEffect effect = mAttachObject.GetComponentInChildren<StreamEffect>();
                    if (effect == null)
                    {
                        effect = skin.gameObject.AddComponent<StreamEffect>();
                    }
                    if (effect != null)
                    {
                        // Config speeds are divided by 20; for example u_speed 10 gives a scroll
                        // speed of 0.5.
                        effect.MainTex_ScrollSpeed_X = conf.u_speed / 20f;
                        effect.MainTex_ScrollSpeed_Y = conf.v_speed / 20f;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 资源物件下载完成
        /// </summary>
        void LoadWeaponResourceComplete()
        {
            // The handler unsubscribes itself, so it runs once per BuildWeapon load.
            mGameObjectSpawn.LoadCompleteEvent -= LoadWeaponResourceComplete;

            if (mSheet == null)
            {
                // A null sheet means UnEquip or Reset ran while the load was pending.
                return;
            }
            ShaderConf conf = null;
            UserEntity useretity = EntityManager.GetInstance().GetUserEntity();
            if (useretity != null)
            {
                conf = ShaderConfManager.GetInstance().GetShader(mSheet.mItemEffect, useretity.mPlayerSex);
            }
            else
            {
                conf = ShaderConfManager.GetInstance().GetShader(mSheet.mItemEffect, Common.ESex.Male);
            }

            AttachObj = mGameObjectSpawn.GetGameObjectSpawned();
            if (conf != null)
            {
                AttachObj.transform.localScale = conf.scale;
            }
            if (this.mAttachObject != null)
            {
                // Naming the object with its cache key lets UnAttachWeapon cache it under that
                // key.
                mAttachObject.name = GetCachedInstanceKey(this.mSheet);
                ChangeEffectParam();
            }
            else
            {
                // When no object was spawned, OnLoadInstanceComplete then returns early.
                Debug.LogError("LoadWeaponResourceComplete" + this.mSheet.m_Name + "----" + GetCachedInstanceKey(this.mSheet));
            }

            OnLoadInstanceComplete();
            FixEffect(conf);
        }

        /// <summary>
        /// 组装武器物件
        /// </summary>
        protected void BuildWeapon()
        {
            if (mSheet == null)
            {
                return;
            }
            string instkey = GetCachedInstanceKey(mSheet);
            // A cache hit finishes synchronously in this call, and the event fires before
            // EquipCharacter returns.
            GameObject obj = CharacterSpawnManager.GetInstance().GetGameObjectFromList(instkey);
            if (obj != null)
            {
                AttachObj = obj;
                // The cached object is activated, and ChangeEffectParam runs before scaling,
                // unlike the async path.
                ObjectCommon.SetActive(mAttachObject, true);
                ChangeEffectParam();
                ShaderConf conf = null;
                UserEntity useretity = EntityManager.GetInstance().GetUserEntity();
                if (useretity != null)
                {
                    conf = ShaderConfManager.GetInstance().GetShader(mSheet.mItemEffect, useretity.mPlayerSex);
                }
                else
                {
                    conf = ShaderConfManager.GetInstance().GetShader(mSheet.mItemEffect, Common.ESex.Male);
                }
                if (conf != null)
                {
                    AttachObj.transform.localScale = conf.scale;
                }
                OnLoadInstanceComplete();
                FixEffect(conf);
            }
            else
            {
                // The spawner is reset before subscribing so an earlier load's state does not
                // carry over.
                mGameObjectSpawn.Reset();
                mGameObjectSpawn.LoadCompleteEvent += LoadWeaponResourceComplete;
                string mEffect = null;
                if (!string.IsNullOrEmpty(mSheet.mItemEffect))
                {
                    mEffect = ShaderConfManager.GetInstance().GetShaderResource(mSheet.mItemEffect);
                    // Adds the "_ef" suffix to the resource name; a sheet without an effect passes
                    // null.
                    mEffect += "_ef";
                }
                if (mAttachedEntity != null && mAttachedEntity.IsUser())
                {
                    // The last flag is true only when the attached entity IsUser.
                    mGameObjectSpawn.Load(mSheet.mItemMesh, mSheet.mItemColor, mEffect, true);
                }
                else
                {
                    mGameObjectSpawn.Load(mSheet.mItemMesh, mSheet.mItemColor, mEffect, false);
                }

            }
        }
        #endregion
    }
}
