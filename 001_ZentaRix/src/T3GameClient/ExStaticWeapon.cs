/*
 * Attaches a weapon model, described by an item sheet, to a transform or to a character, and
 * manages the effects on that model. EquipInstance and EquipCharacter unequip any current weapon,
 * then store the sheet and slot names. BuildWeapon runs either at once or later through
 * StartAttaching. It reuses a cached instance found by key, or loads one through GameObjectSpawn,
 * whose completion goes through LoadWeaponResourceComplete. Both paths end in
 * OnLoadInstanceComplete, which attaches the model, finds its tip and effect nodes, creates the
 * static effects and the trail, applies the layer and notifies listeners. If the mesh or material
 * is missing locally, a role default weapon is used, and in the mini client a download is
 * registered whose completion rebuilds with the real assets. UnEquip and Reset hand the effects to
 * FxManager and put the weapon back into the spawn cache under its name.
 */
using BellaZo;
using T3GameClient;
using Common;
using UnityEngine;
using System.Collections.Generic;

namespace T3GameClient
{
    public class ExStaticWeapon
    {
        /// <summary>
        /// Start of instance cache keys built as "weapon_{mesh}_{material}"; for example, mesh
        /// "sw01" with material "red" gives "weapon_sw01_red".
        /// </summary>
        public static string weaponKeyPrefix = "weapon";
        public delegate void LoadCompleteHandle(WingEntity.ObjectType type);
        /// <summary>
        /// Invoked with ObjectType.StaticWeapon at the end of each successful attach, and by
        /// UnEquip(true).
        /// </summary>
        public LoadCompleteHandle mLoadCompleteEvent = null;

        /// <summary>
        /// Scratch vector, set to zero and used as the local offset of static effects, and as Pos's
        /// value when there is no weapon.
        /// </summary>
        protected Vector3 tempVector3;
        /// <summary>
        /// Set true only at the end of OnLoadInstanceComplete and cleared by Reset and UnEquip;
        /// StartAttaching checks it to avoid building twice.
        /// </summary>
        protected bool mIsAttached = false;
        protected ItemSheet mSheet = null; // 武器道具数据
        protected string mAttachNodeName = string.Empty; // 武器附着父节点
        protected string mAttachPointName = string.Empty; // 武器附着武器节点
        /// <summary>
        /// Last layer given to SetLayer. OnLoadInstanceComplete applies it again to effects created
        /// after the attach.
        /// </summary>
        protected int mWeaponLayout = 0; // 武器层级

        protected List<ParticleInstance> mAttachedStaticParticleInstance = new List<ParticleInstance>(); // 静态武器挂载了的特效（场景or武器统称“武器）
        protected ParticleInstance mMeleeWeaponTrail = null; // 近战武器拖尾

        protected Transform mAttachParent; // 挂载到的人身上的节点
        /// <summary>
        /// Captured when an instance is obtained and written back before the instance returns to
        /// the cache, so the cached object keeps that scale.
        /// </summary>
        protected Vector3 mOriginalScale = new UnityEngine.Vector3(); // 武器默认缩放值

        /// <summary>
        /// Used both to look up the cache and to name a freshly loaded object. UnAttachWeapon
        /// caches by mWeapon.name, so the two must match for later reuse.
        /// </summary>
        protected string mCacheKey = string.Empty; // 缓存key
        protected GameObject mWeapon = null; // 武器对象
        protected Transform mTipStart = null;
        protected Transform mTipEnd = null;
        protected Transform mFxRoot = null;

        /// <summary>
        /// Set by EquipCharacter. BuildWeapon needs it to be a PlayerEntity for the default-weapon
        /// fallback, and OnLoadInstanceComplete copies its hidden state onto the weapon.
        /// </summary>
        protected CharacterEntity mAttachedEntity = null; //获取挂载的实体
        protected GameObjectSpawn mGameObjectSpawn = null;
        // 小包相关
        protected ulong mMiniRegId = 0;

        public ExStaticWeapon()
        {
            Init();
        }

        public void SetHide(bool isHide)
        {
            if(mWeapon)
                mWeapon.SetActive(!isHide);
        }

        /// <summary>
        /// A null handle is ignored; both this method and UnRegisterLoadCompleteHanle return true
        /// in every case.
        /// </summary>
        public bool RegisterLoadCompleteHanle(LoadCompleteHandle handle)
        {
            if (null == handle)
            {
                return true;
            }

            mLoadCompleteEvent += handle;
            return true;
        }

        public bool UnRegisterLoadCompleteHanle(LoadCompleteHandle handle)
        {
            if (null == handle)
            {
                return true;
            }

            mLoadCompleteEvent -= handle;
            return true;
        }

        /// <summary>
        /// Resolves both assets to paths through CharacterVersionManager and adds to validRes each
        /// non-empty path that WWWLoaderManager.CheckResource rejects. Existing entries in the list
        /// are kept.
        /// </summary>
        protected void CheckResValid(string partNameAsset, string materialAsset, List<string> validRes)
        {
            string meshFilePath = Singleton<CharacterVersionManager>.GetInstance().GetAssetPath(partNameAsset);
            string materialFilePath = Singleton<CharacterVersionManager>.GetInstance().GetAssetPath(materialAsset);
            if (!string.IsNullOrEmpty(meshFilePath) && !WWWLoaderManager.CheckResource(meshFilePath))
            {
                validRes.Add(meshFilePath);
            }

            if (!string.IsNullOrEmpty(materialFilePath) && !WWWLoaderManager.CheckResource(materialFilePath))
            {
                validRes.Add(materialFilePath);
            }
        }

        /// <summary>
        /// Runs when the mini client finishes the queued downloads; clears the id first so
        /// BuildWeapon does not unregister a callback that has already fired, then detaches the
        /// default weapon and rebuilds with the real assets.
        /// </summary>
        protected void OnMiniDownComplete(params object[] objs)
        {
            mMiniRegId = 0;
            UnAttachAllWeaponFx();
            UnAttachWeapon();
            BuildWeapon();
        }

        /// <summary>
        /// Does nothing without a sheet. When any asset is missing and the entity is not a
        /// PlayerEntity, it returns without loading anything.
        /// </summary>
        protected void BuildWeapon()
        {
            if (null == mSheet)
            {
                return;
            }

            string mesh = mSheet.mItemMesh;
            string material = mSheet.mItemColor;
            // The key from the sheet is used unless missing assets force the default weapon, whose
            // own key replaces it.
            mCacheKey = GetCachedInstanceKey(mSheet);

            List<string> validRes = new List<string>();
            CheckResValid(mesh, material, validRes);
            if (validRes.Count > 0)
            {
                PlayerEntity player = mAttachedEntity as PlayerEntity;
                if (null == player)
                {
                    return;
                }
                // mini包相关
                // 若是角色则认为是主线武器
                if (Singleton<MiniClientControl>.GetInstance().bMiniClient)
                {
                    // The self player's weapon assets are queued as EWeaponRes; other players' as
                    // ELoadRes.
                    EResType tRes = (player.GetEntityType() == EntityType.SelfPlayer ? EResType.EWeaponRes : EResType.ELoadRes);
                    Singleton<MiniClientControl>.GetInstance().AddPriorRes(validRes, tRes);

                    // Drops any earlier registration, so at most one rebuild callback is pending
                    // for this weapon.
                    if (mMiniRegId != 0)
                    {
                        Singleton<MiniClientControl>.GetInstance().UnRegisterUpdateDel(mMiniRegId);
                        mMiniRegId = 0;
                    }
                    mMiniRegId = Singleton<MiniClientControl>.GetInstance().RegisterUpdateDel(validRes, new MiniUpdateRegister.ParamDele(OnMiniDownComplete));
                }

                // Falls back to the role's default mesh and its first default material, so a
                // weapon is still shown while the real assets are missing. If there is no default
                // for the role, nothing is loaded.
                DefaultResource.DefaultAsset meshAssert = xyjClient.GetDefaultPlayerWeaponReSource(player.mPlayerRole);
                if (null == meshAssert)
                {
                    return;
                }
                mesh = meshAssert.DefaultMesh;
                material = meshAssert.DefaultMat[0];
                mCacheKey = string.Format("{0}_{1}_{2}", weaponKeyPrefix, mesh, material);
            }

            // On a cache hit, the attach runs synchronously. On a miss, the spawner loads
            // asynchronously and later calls LoadWeaponResourceComplete.
            GameObject gameObject = Singleton<CharacterSpawnManager>.GetInstance().GetGameObjectFromList(mCacheKey);
            if (gameObject != null)
            {
                mWeapon = gameObject;
                ObjectCommon.SetActive(mWeapon, true);
                OnLoadInstanceComplete();
            }
            else
            {
                // The spawner is reset before subscribing. The handler removes itself when it
                // runs, so it never stays subscribed twice across builds.
                mGameObjectSpawn.Reset();
                mGameObjectSpawn.LoadCompleteEvent += LoadWeaponResourceComplete;
                // The last Load argument is true only when the attached entity is the user.
                if (null != mAttachedEntity && mAttachedEntity.IsUser())
                {
                    mGameObjectSpawn.Load(mesh, material, string.Empty, true);
                }
                else
                {
                    mGameObjectSpawn.Load(mesh, material, string.Empty, false);
                }
            }
        }

        /// <summary>
        /// Makes the same checks as CheckResValid but returns false at the first missing asset. It
        /// returns true when both paths are empty or present.
        /// </summary>
        protected virtual bool CheckAssetValid(string partNameAsset, string materialAsset)
        {
            string meshFilePath = Singleton<CharacterVersionManager>.GetInstance().GetAssetPath(partNameAsset);
            string materialFilePath = Singleton<CharacterVersionManager>.GetInstance().GetAssetPath(materialAsset);
            if (!string.IsNullOrEmpty(meshFilePath) && !WWWLoaderManager.CheckResource(meshFilePath))
            {
                return false;
            }

            if (!string.IsNullOrEmpty(materialFilePath) && !WWWLoaderManager.CheckResource(materialFilePath))
            {
                return false;
            }

            return true;
        }

        public void LoadWeaponResourceComplete()
        {
            mGameObjectSpawn.LoadCompleteEvent -= LoadWeaponResourceComplete;
            // If the weapon was unequipped while loading, the sheet is null and the loaded result
            // is ignored.
            if (null == mSheet)
            {
                return;
            }
            mWeapon = mGameObjectSpawn.GetGameObjectSpawned();
            if (null != mWeapon)
            {
                // Named by the cache key so that UnAttachWeapon caches it under the same key
                // BuildWeapon looks up.
                mWeapon.name = mCacheKey;
            }
            else
            {
                // Only logs here; OnLoadInstanceComplete then returns at once because mWeapon is
                // null.
                Debug.LogError("LoadWeaponResourceComplete" + mSheet.m_Name + "----" + GetCachedInstanceKey(mSheet));
            }
            OnLoadInstanceComplete();
        }

        protected void Init()
        {
            // The spawner must exist before Reset, because Reset calls mGameObjectSpawn.Reset.
            mGameObjectSpawn = new GameObjectSpawn(EntityType.Weapon);
            Reset();
        }

        public virtual void Reset()
        {
            // Effects are detached before the weapon: UnAttachAllWeaponFx reads mFxRoot, which
            // UnAttachWeapon clears. In the other order, the HP_FX children would go into the
            // cache still attached.
            UnAttachAllWeaponFx();
            UnAttachWeapon();

            mAttachParent = null;
            mSheet = null;
            mAttachNodeName = string.Empty;
            mAttachPointName = string.Empty;
            mWeaponLayout = 0;
            mIsAttached = false;

            mGameObjectSpawn.Reset();
        }

        /// <summary>
        /// Attaches to mAttachParent and takes the parent object's layer. Fails when there is no
        /// parent.
        /// </summary>
        protected virtual bool AttachWeaponToParent()
        {
            if (mAttachParent == null)
            {
                return false;
            }

            if (mAttachParent.gameObject == null)
            {
                return false;
            }

            EquipmentAttachUtil.AttachObjectTo(mAttachParent.gameObject, mAttachNodeName, mWeapon, mAttachPointName, true);
            SetLayer(mAttachParent.gameObject.layer);
            return true;
        }

        protected void OnLoadInstanceComplete()
        {
            if (null == mWeapon)
            {
                return;
            }

            // Scale is read before attaching, so it is the instance's own cached or loaded scale.
            mOriginalScale = mWeapon.transform.localScale;

            if (!AttachWeaponToParent())
            {
                // A failed attach undoes the whole equip: the instance goes back to the cache, the
                // sheet is cleared and no load event fires.
                Reset();
                return;
            }

            // These child names are looked up in the model. Without HP_FX, the static effects and
            // the trail are skipped, because both need mFxRoot.
            mTipStart = mWeapon.transform.FindChild("TipStart");
            mTipEnd = mWeapon.transform.FindChild("TipEnd");
            mFxRoot = mWeapon.transform.FindChild("HP_FX");

            List<ItemSheet.S_StaticFX> staticFxList = mSheet.GetStaticFxs();
            AttachStaticWeaponFx(staticFxList);
            string weaponTrail = mSheet.GetWeaponTrail();
            if (!string.IsNullOrEmpty(weaponTrail))
            {
                AttachMeleeWeaponTrail(weaponTrail);
            }

            // set weapon layout
            int childCount = mAttachedStaticParticleInstance.Count;
            for (int i = 0; i < childCount; ++i)
            {
                mAttachedStaticParticleInstance[i].SetLayer(mWeaponLayout);
            }
            if (null != mMeleeWeaponTrail)
            {
                mMeleeWeaponTrail.SetLayer(mWeaponLayout);
            }

            mIsAttached = true;

            if (null != mAttachedEntity)
            {
                // Matches the weapon's visibility to the entity's hidden state.
                mWeapon.SetActive((!mAttachedEntity.IsHided));
            }

            if (null != mLoadCompleteEvent)
            {
                mLoadCompleteEvent(WingEntity.ObjectType.StaticWeapon);
            }

            // Runs after the layers are set, so particle systems inside the weapon model end up on
            // UserController.DefaultLayer, not on the weapon layer.
            ParticleSystem[] particleSystems = mWeapon.gameObject.GetComponentsInChildren<ParticleSystem>();
            if (particleSystems != null)
            {
                for (int i = 0; i < particleSystems.Length; ++i)
                {
                    if (particleSystems[i] != null)
                    {
                        particleSystems[i].gameObject.layer = UserController.DefaultLayer;
                    }
                }
            }
        }

        protected void UnAttachAllWeaponFx()
        {
            // child static
            if (null != mAttachedStaticParticleInstance)
            {
                // Walks backward because Remove shrinks the list during the loop.
                for (int i = mAttachedStaticParticleInstance.Count - 1; i >= 0; --i)
                {
                    ParticleInstance particleInstance = mAttachedStaticParticleInstance[i];
                    if (null == particleInstance)
                    {
                        continue;
                    }
                    // 停止特效的播放
                    particleInstance.Stop();
                    // 解除挂载
                    if (null != particleInstance.InstanceObject)
                    {
                        particleInstance.InstanceObject.transform.parent = null;
                        particleInstance.InstanceObject.transform.position = Vector3.zero;
                    }
                    Singleton<FxManager>.GetInstance().AddFX(particleInstance);
                    mAttachedStaticParticleInstance.Remove(particleInstance);
                }
            }
            if (null != mMeleeWeaponTrail)
            {
                if (null != mMeleeWeaponTrail.InstanceObject)
                {
                    mMeleeWeaponTrail.InstanceObject.transform.parent = null;
                    mMeleeWeaponTrail.InstanceObject.transform.position = Vector3.zero;
                }
                Singleton<FxManager>.GetInstance().AddFX(mMeleeWeaponTrail);
                mMeleeWeaponTrail = null;
            }
            // Any remaining children of HP_FX are unparented and their trails are stopped, so they
            // do not stay on the weapon when it is cached.
            if (null != mFxRoot)
            {
                int count = mFxRoot.childCount;
                for (int i = count - 1; i >= 0; --i)
                {
                    Transform child = mFxRoot.GetChild(i);
                    if (null == child)
                    {
                        continue;
                    }

                    child.transform.parent = null;
                    child.transform.position = Vector3.zero;

                    MeleeWeaponTrail[] weaponTrails = child.GetComponentsInChildren<MeleeWeaponTrail>();
                    if (weaponTrails != null)
                    {
                        for (int j = 0; j < weaponTrails.Length; ++j)
                        {
                            if (weaponTrails[j] != null)
                            {
                                weaponTrails[j].Stop();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With no weapon, this only clears the node references. Otherwise it cancels a pending
        /// mini download callback, so a finished download cannot rebuild a weapon that has been
        /// removed.
        /// </summary>
        protected void UnAttachWeapon()
        {
            if (null == mWeapon)
            {
                mTipStart = null;
                mTipEnd = null;
                mFxRoot = null;

                return;
            }

            // mini包相关
            if (mMiniRegId > 0 && Singleton<MiniClientControl>.GetInstance().bMiniClient)
            {
                Singleton<MiniClientControl>.GetInstance().UnRegisterUpdateDel(mMiniRegId);
                mMiniRegId = 0;
            }
            // Restores the Default layer and the original scale before the instance goes back into
            // the cache.
            SetLayer(LayerMask.NameToLayer("Default"));
            mWeapon.transform.parent = null;
            mWeapon.transform.localScale = mOriginalScale;
            Singleton<CharacterSpawnManager>.GetInstance().AddObjectToCache(mWeapon.name, mWeapon);
            mWeapon = null;
            mTipStart = null;
            mTipEnd = null;
            mFxRoot = null;
        }

        protected string GetCachedInstanceKey(ItemSheet itemSheet)
        {
            // A null sheet or an empty mesh gives "Empty_Weapon". Otherwise the key is built from
            // mesh and colour, for example "weapon_sw01_red".
            return (null == itemSheet || string.IsNullOrEmpty(itemSheet.mItemMesh)) ? "Empty_Weapon" : string.Format("{0}_{1}_{2}", weaponKeyPrefix, itemSheet.mItemMesh, itemSheet.mItemColor);
        }

        protected void AttachMeleeWeaponTrail(string trail)
        {
            // Needs a non-empty name and an HP_FX node. An existing trail is handed to FxManager
            // before the new one is created.
            if (string.IsNullOrEmpty(trail) || null == mFxRoot)
            {
                return;
            }

            if (null != mMeleeWeaponTrail)
            {
                Singleton<FxManager>.GetInstance().AddFX(mMeleeWeaponTrail);
                mMeleeWeaponTrail = null;
            }

            bool isOpen = false;
            // isOpen is true only when FxManager's IsLQDeviceToShutDownFx reports true.
            if (Singleton<FxManager>.GetInstance().IsLQDeviceToShutDownFx())
            {
                isOpen = true;
            }
            mMeleeWeaponTrail = Singleton<FxManager>.GetInstance().CreateParticleInstance(mSheet.GetWeaponTrail(), mFxRoot.position, 10, isOpen, true);
        }

        protected void AttachStaticWeaponFx(List<ItemSheet.S_StaticFX> staticFxList)
        {
            if (null == staticFxList || null == mFxRoot)
            {
                return;
            }

            // Each effect is parented under HP_FX at zero offset, identity rotation and unit
            // scale, then played. Entries that are null or fail to create are skipped.
            int fxAmount = staticFxList.Count;
            tempVector3.Set(0.0f, 0.0f, 0.0f);

            for (int i = 0; i < fxAmount; ++i)
            {
                ItemSheet.S_StaticFX staticFx = staticFxList[i];
                if (null != staticFx)
                {
                    bool isOpen = false;
                    if (Singleton<FxManager>.GetInstance().IsLQDeviceToShutDownFx())
                    {
                        isOpen = true;
                    }
                    ParticleInstance particleInstance = Singleton<FxManager>.GetInstance().CreateParticleInstance(staticFx.FXName, mFxRoot.position, 10, isOpen, true);
                    if (null != particleInstance && null != particleInstance.InstanceObject)
                    {
                        particleInstance.InstanceObject.transform.parent = mFxRoot;
                        particleInstance.InstanceObject.transform.localPosition = tempVector3;
                        particleInstance.InstanceObject.transform.localRotation = Quaternion.identity;
                        particleInstance.InstanceObject.transform.localScale = Vector3.one;
                        mAttachedStaticParticleInstance.Add(particleInstance);
                        particleInstance.Play();
                    }
                }
            }
        }

        public bool HasMeleeWeaponTrail()
        {
            bool res = (null != mMeleeWeaponTrail);

            return res;
        }

        public void OpenMeleeWeaponTrail()
        {
            if (null != mMeleeWeaponTrail)
            {
                mMeleeWeaponTrail.Play();
            }
        }

        public void CloseMeleeWeaponTrail()
        {
            if (null != mMeleeWeaponTrail)
            {
                mMeleeWeaponTrail.Stop();
            }
        }

        /// <summary>
        /// Only toggles effects whose active state differs. Static effects are replayed when turned
        /// back on; the trail is toggled but not replayed.
        /// </summary>
        public void SwitchFx(bool active)
        {
            if (null == mAttachedStaticParticleInstance)
            {
                return;
            }

            int fxNum = mAttachedStaticParticleInstance.Count;
            for (int i = 0; i < fxNum; ++i)
            {
                ParticleInstance particleInstance = mAttachedStaticParticleInstance[i];
                if (null == particleInstance
                   || null == particleInstance.InstanceObject)
                {
                    continue;
                }
                if (particleInstance.InstanceObject.activeSelf == active)
                {
                    continue;
                }
                particleInstance.InstanceObject.SetActive(active);
                if (active)
                {
                    particleInstance.Play();
                }
            }

            if (null != mMeleeWeaponTrail
                && null != mMeleeWeaponTrail.InstanceObject
                && mMeleeWeaponTrail.InstanceObject.activeSelf != active)
            {
                mMeleeWeaponTrail.InstanceObject.SetActive(active);
            }
        }

        /// <summary>
        /// Builds only when not already attached, which serves equips made with attachImmediately
        /// false.
        /// </summary>
        public void StartAttaching()
        {
            if (mIsAttached)
            {
                return;
            }

            if (false == mIsAttached)
            {
                BuildWeapon();
            }
        }
        // 武器装备
        public bool EquipInstance(ItemSheet itemSheet, Transform parent, bool attachImmediately = false)
        {
            // An existing equip is removed without notifying listeners. A null sheet or parent
            // leaves the weapon unequipped but still returns true.
            if ( IsEquipingNow() )
            {
                UnEquip(false);
            }

            if (null == itemSheet || null == parent)
            {
                return true;
            }
            
            mSheet = itemSheet;

            mAttachParent = parent;

            // The same slot name serves as both the parent node and the weapon's attach point.
            string attachNodeName = ObjectCommon.FromSlotToSlotName(mSheet.mAttachment);
            mAttachNodeName = attachNodeName;
            mAttachPointName = attachNodeName;
            if (attachImmediately)
            {
                BuildWeapon();
            }

            return true;
        }

        // 武器卸载
        // 卸下时，会自动卸下身上的所有特效
        public bool UnEquip(bool isRefresh)
        {
            // 特效卸载
            UnAttachAllWeaponFx();
            // 武器卸载
            UnAttachWeapon();
            // 重置
            mAttachParent = null;
            mSheet = null;
            mAttachNodeName = string.Empty;
            mAttachPointName = string.Empty;
            mWeaponLayout = 0;
            mIsAttached = false;

            // With isRefresh true, listeners get StaticWeapon even though nothing is attached;
            // EquipInstance and EquipCharacter both pass false.
            if (isRefresh && mLoadCompleteEvent != null)
            {
                mLoadCompleteEvent(WingEntity.ObjectType.StaticWeapon);
            }

            return true;
        }

        public bool IsEquipingNow()
        {
           bool res = (null != mSheet);

            return res;
        }

        // 层级设置方法
        public void SetLayer(int layer)
        {
            // Stored so that effects created later in OnLoadInstanceComplete receive the same
            // layer.
            mWeaponLayout = layer;
            if (null != mWeapon)
            {
                ObjectCommon.SetObjAllChildLayer(mWeapon, mWeaponLayout);
            }

            int childCount = mAttachedStaticParticleInstance.Count;
            for (int i = 0; i < childCount; ++i)
            {
                mAttachedStaticParticleInstance[i].SetLayer(mWeaponLayout);
            }

            if (null != mMeleeWeaponTrail)
            {
                mMeleeWeaponTrail.SetLayer(mWeaponLayout);
            }
        }

        /// <summary>
        /// Replays every effect without changing whether its object is active.
        /// </summary>
        public void RePlayStaticWeaponParticles()
        {
            ParticleInstance particleIns = null;
            // child static
            if (null != mAttachedStaticParticleInstance)
            {
                for (int i = 0; i < mAttachedStaticParticleInstance.Count; ++i)
                {
                    particleIns = mAttachedStaticParticleInstance[i];
                    if (null == particleIns)
                    {
                        continue;
                    }
                    particleIns.Play();
                }
            }
            if (null != mMeleeWeaponTrail)
            {
                mMeleeWeaponTrail.Play();
            }
        }

        public uint SheetID
        {
            get
            {
                // Returns 0 when nothing is equipped.
                return (null != mSheet) ?  mSheet.sheetID.ID : 0;
            }
        }

        public string WeaponName
        {
            get
            {
                return (null != mSheet) ? mSheet.m_Name : "Empty_Weapon";
            }
        }

        public Vector3 Pos
        {
            get
            {
                // Returns the zero vector when no instance exists.
                if (null != mWeapon)
                {
                    return mWeapon.transform.position;
                }
                else
                {
                    tempVector3.x = 0.0f;
                    tempVector3.y = 0.0f;
                    tempVector3.z = 0.0f;
                }
                return tempVector3;
            }
        }

        public GameObject Object
        {
            get
            {
                return mWeapon;
            }
        }

        public Transform TipStart
        {
            get
            {
                return mTipStart;
            }
        }

        public Transform TipEnd
        {
            get
            {
                return mTipEnd;
            }
        }

        public Transform FxRoot
        {
            get
            {
                return mFxRoot;
            }
        }

        public string AttachSlotC
        {
            get
            {
                return mAttachNodeName;
            }
        }

        public string AttachSlotW
        {
            get
            {
                return mAttachPointName;
            }
        }

        public void ShowWeapon()
        {
            if (mWeapon != null && mWeapon.activeSelf == false)
            {
                mWeapon.SetActive(true);
            }
        }

        public void HideWeapon()
        {
            if (mWeapon != null && mWeapon.activeSelf == true)
            {
                mWeapon.SetActive(false);
            }
        }

        public bool IsMount()
        {
            return false;
        }

        public void SetMount(bool isMount, float localZ, float maxScale)
        {
        }
    }

    public class ExCharacterStaticWeapon : ExStaticWeapon
    {
        public ExCharacterStaticWeapon()
        {
        }

        /// <summary>
        /// Also drops the entity, so a reset weapon keeps no reference to its last character.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            mAttachedEntity = null;
        }

        /// <summary>
        /// Attaches to the character's instance instead of mAttachParent and uses the layer of that
        /// instance's object. It fails when the entity or its instance is missing, which makes
        /// OnLoadInstanceComplete reset.
        /// </summary>
        protected override bool AttachWeaponToParent()
        {
            CharacterEntity character = mAttachedEntity;
            if (character == null || character.GetInstance() == null || character.GetInstance().InstanceObject == null)
            {
                return false;
            }

            EquipmentAttachUtil.AttachObjectTo(character.GetInstance(), mAttachNodeName, mWeapon, mAttachPointName, true);
            SetLayer(character.GetInstance().InstanceObject.layer);

            return true;
        }


        public bool EquipCharacter(ItemSheet itemSheet, CharacterEntity entity, bool attachImmediately = false)
        {
            if (IsEquipingNow())
            {
                UnEquip(false);
            }

            // A null sheet or entity leaves the weapon unequipped but still returns true.
            if (null == itemSheet || null == entity)
            {
                return true;
            }

            mSheet = itemSheet;
            // The parent transform is not used, because this class attaches through the entity.
            mAttachParent = null;
            mAttachedEntity = entity;

            string attachNodeName = ObjectCommon.FromSlotToSlotName(mSheet.mAttachment);
            mAttachNodeName = attachNodeName;
            mAttachPointName = attachNodeName;

            if (attachImmediately)
            {
                BuildWeapon();
            }

            return true;
        }
    }
}
