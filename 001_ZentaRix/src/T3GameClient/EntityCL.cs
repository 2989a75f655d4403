/*
 * Base class for a client-side game entity. It keeps the state that every kind of entity shares:
 * slot, database node, sheet, logical position and orientation, scale, bounds, head-panel text,
 * animation channel states, attached sounds and effects. It also declares many virtual hooks that
 * subclasses override. Server data arrives through UpdateVisualProperty or ReSetVisualProperty,
 * which read one property leaf under the entity's database branch and pass the value to the
 * matching UpdateVisualProperty* hook. Setup is split into LogicBuild (slot, database node, sheet)
 * and the virtual EngineBuild, removal into LogicRemove and EngineRemove, and Init and Reset both
 * end in InitCommon to return per-use fields to their starting values. In the mini client,
 * CheckRes and OnMiniUnRegister add and drop a completion callback, and the entity uses default
 * resources until it fires.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

namespace T3GameClient
{
    /// <summary>
    /// Most members are virtual with empty or constant bodies, so the real behaviour for each
    /// entity kind comes from overrides; the fields below hold the state those overrides read and
    /// write.
    /// </summary>
    public class EntityCL : IDisposable, IPooledObjSupporter, GalsaTix.IStringWaitCallback
    {
        protected const float c_play_relive_effect_time = 0.4f;

        /// <summary>
        /// Static, so one value is shared by every entity; Dir(Vector3) reads its previous value
        /// when the new direction has no horizontal part, and that value may have been built for a
        /// different entity.
        /// </summary>
        protected static Quaternion mTmpRotation;//定义一个用于转换角度的临时变量
        /// <summary>
        /// Also shared by all entities; ComputeWantRotation overwrites all three components before
        /// using it, so it carries nothing between calls.
        /// </summary>
        private static Vector3 mTmpDir = new Vector3(); //怪物的临时转折方向
        
        /// <summary>
        /// Handle of this entity's branch in the ZenraLix.DBRoot tree, 0 when unbound. LogicBuild
        /// fills it from the slot, and every property read here (UpdateVisualProperty, GetWantOrg,
        /// GetS2CPositon, ClearVPTree) resolves children under it.
        /// </summary>
        protected long mDBEntry = 0;
        protected ESlotType mSlotType;
        protected uint mMasterID;//玩家ID      
        /// <summary>
        /// Entity-table slot, Global.INVALIDPARAM when unbound; slot 0 is treated specially by
        /// GetWantOrg and ComputBound.
        /// </summary>
        protected byte mSlot;
        protected string mResourceName;
        protected string mAssetPath;
        protected bool mActive = false;

        protected BellaZo.EntitySheet mSheet;

        protected string mBoneName;//被绑到的骨骼

        //对于Mount、Pet、Weapon实例，对应的Avatar的实例是Player的实例，
        //这几个实例可以同时存在的，但最多只能有一个真正的实例。
        private uint mDataSetId;

        /// <summary>
        /// Receives the position writes from SetPosition; Init and Reset point it at mInstance, and
        /// SetPosInstance can redirect it to a separate root object.
        /// </summary>
        protected Instance mPosInstance;//Root Parent Pos Object
        protected Instance mInstance;//same as AvatarInstance for Player
        //逻辑位置
        protected Vector3 mPosition;
        //本体偏移
        protected Vector3 mPosOffset;
        //服务端期望的方向(临时方向)
        protected Vector3 mWantPos;
        //场景中真实朝向
        protected float mOrg; //0-360
        //方向变动
        protected float mWantOrg; //0-360
        //旋转角度
        protected float mRoAngle; //0-360       
        //Entity 事件事件差异
        protected float mMountDeltaOrg;

        /// <summary>
        /// Flattened unit direction from the last Dir(Vector3) call; the Dir(float) overload leaves
        /// it unchanged.
        /// </summary>
        protected Vector3 mWantDir;
        /// <summary>
        /// Target rotation: Dir(Vector3) copies the look rotation, while Dir(float) and
        /// ComputeWantRotation build it from a yaw in degrees.
        /// </summary>
        protected Quaternion mWantRotation;
        //entity前端血条位置
        protected Vector3 mBarScreenPos;
        //entity头顶信息位置
        protected Vector3 mHeadInfoPos;

        /// <summary>
        /// Cached copy of the instance's visibility, refreshed by OnUpdateEntityVisible and read
        /// through IsVisible.
        /// </summary>
        protected bool mIsVisible = false;
        protected bool mIsHided = false;
        protected bool mIsLoading ;

        //怪物特殊行为
        protected byte mTargetSlot;

        /// <summary>
        /// Head-panel text; OnUpdateHeadInfo empties it and stamps mRefurbishTick with the current
        /// client tick.
        /// </summary>
        protected string mHeadBarInfo;
        protected uint mRefurbishTick;
        //npc特殊处理
        private uint mNPCAlias;

        /// <summary>
        /// InitCommon resets all three modes to UNKNOWN_MODE; only mMode and mTheoreticalMode have
        /// getters in this class.
        /// </summary>
        protected MBEHAV.EMode mMode;
        protected MBEHAV.EMode mModeWanted;
        protected MBEHAV.EMode mTheoreticalMode;

        /// <summary>
        /// Three entries allocated in Init. Each carries a slot type and slot id that SetAllLayer
        /// uses to find the child in EntityManager, and Reset calls Reset on every entry.
        /// </summary>
        protected EntityData[] mChildren;
        /// <summary>
        /// Runtime scale factor, 1 after InitCommon. It is multiplied with mOriginScale and
        /// GetScaleRef() for the transform, and with GetScaleRef() for GetBounds.
        /// </summary>
        protected float mDynScale;
        protected Vector3 mOriginScale;
        /// <summary>
        /// Local centre and half-size of the first skinned mesh as recorded by ComputBound; the
        /// extents feed GetBounds and so the box-collider branch of RefreshHeadOffset.
        /// </summary>
        protected Vector3 mBoundsCenter;
        protected Vector3 mBoundsExtends;

        //血条施法条
        protected EnttityBars mBars;

        //头顶UI信息
        protected string mHeadName;
        /// <summary>
        /// Height above the entity for head UI, set by RefreshHeadOffset and added to y in
        /// GetHeadInfoPos, GetHeadInfoPosEx and GetHeadBarPosNow.
        /// </summary>
        protected float mHeadOffset;
        protected bool mCanTurn;
        protected bool mSelectable;
        protected bool mAttackable;
        /// <summary>
        /// InitCommon sets mChargeable true and the other capability flags false; mDisplayInRadar
        /// is not touched there.
        /// </summary>
        protected bool mChargeable;
        protected bool mInvincibleNoWord;
        protected bool mInvincible;
        protected bool mDisplayInRadar;

        /// <summary>
        /// Lifecycle status, set to None by InitCommon; no method in this class moves it to another
        /// value.
        /// </summary>
        public enum TEntityStatus
        {
            None = 0,
            Loading = 1,
            Ready = 2,
            Removed = 3,
        };

        //Entity当前挂接的特效/音效
        protected List<AttachedFX> mStaticFx = new List<AttachedFX>();
        /// <summary>
        /// Sounds attached through this entity; StopAttachedAudio stops each one, gives it back to
        /// AudioManager and empties the list.
        /// </summary>
        protected List<AudioManager.AudioInof> mAttachedAudio = new List<AudioManager.AudioInof>();

        protected TEntityStatus mEntityStatus = TEntityStatus.None;

        //第一个中心点位置
        protected bool mIsFirstPos = true;

        protected float mPlayReliveEffectTime = 0.0f;
        /// <summary>
        /// Public and static, so a single value of each is shared by every entity.
        /// </summary>
        public static UnionBuffFX mUnionBF;
        public static UnionMousePos mUnMousePos;

        protected CharacterSpawn mCharacterSpawn;
        protected VisualPropertyInfo mVpInfo;
        protected BellaZo.SheetID mSheetId;
        protected string mModelName;
        protected AnimManager mAnimationManager;
        protected BellaZo.CAnimationSheet mAnimationSheet;
        protected BellaZo.CAnimationNameSheet mCurAnimationSheet;
        /// <summary>
        /// One state per animation channel, indexed by the TAnimationType value cast to int. Init
        /// sizes it to TAT_MAX and InitCommon fills it with UnknownState, so a channel at or above
        /// TAT_MAX is out of range.
        /// </summary>
        protected Common.TAnimStateStateId[] mAnimStateList;

        public delegate void EntityLostHandle();
        /// <summary>
        /// Raised through EntityLost, which checks for subscribers before invoking.
        /// </summary>
        public virtual event EntityLostHandle OnEntityLost;

        public float entityOrg
        {
            get
            {
                return mOrg;
            }
        }

        /// <summary>
        /// Hook for CheckRes: an override adds the names of the resources the entity needs. If the
        /// list stays empty, CheckRes treats the entity as ready.
        /// </summary>
        protected virtual void CheckResource(List<string> validRes)
        {
        }

        /// <summary>
        /// Called by CheckRes after the mini-client registration, so a subclass can recompute its
        /// key for the default resource set.
        /// </summary>
        protected virtual void RebuildManagerKey()
        { }

        protected Vector3 mGroundHeightBasePos = Vector3.zero;

        /// <summary>
        /// Callback that CheckRes registers with MiniClientControl; the base only sets
        /// mMiniComplete and ignores the arguments.
        /// </summary>
        protected virtual void OnMiniComplete(params System.Object[] objs)
        {
            mMiniComplete = true;
        }

        /// <summary>
        /// Resource category sent with the list to AddPriorRes; the base reports EResType_Other.
        /// </summary>
        protected virtual EResType GetResType()
        {
            return EResType.EResType_Other;
        }

        /// <summary>
        /// Drops the registration made by CheckRes and clears the default-resource state. It
        /// returns early outside the mini client or when mMiniRegId is 0, so a second call stops at
        /// the id check.
        /// </summary>
        protected void OnMiniUnRegister()
        {
            if (!Singleton<MiniClientControl>.GetInstance().bMiniClient)
                return;

            if (mMiniRegId == 0)
                return;

            Singleton<MiniClientControl>.GetInstance().UnRegisterUpdateDel(mMiniRegId);

            // Clearing these after unregistering means a later CheckRes starts with no default
            // key, no default use and no completion.
            mDefaultManagerKey = string.Empty;
            mUseDefault = false;
            mMiniComplete = false;
            mMiniRegId = 0;
        }

        /// <summary>
        /// Returns true when the entity can load its real resources now: outside the mini client,
        /// or when CheckResource lists nothing. Otherwise it replaces any earlier registration,
        /// optionally registers OnMiniComplete, queues the resources with priority, rebuilds the
        /// manager key, switches to default resources and returns false. Example: CheckResource
        /// adding two names in the mini client gives a new mMiniRegId, mUseDefault true,
        /// mMiniComplete false and a false result.
        /// </summary>
        protected bool CheckRes(bool hasDelegate = true)
        {
            // Normal client: always ready and never on default resources.
            if (!Singleton<MiniClientControl>.GetInstance().bMiniClient)
            {
                mUseDefault = false;
                return true;
            }

            List<string> validRes = new List<string>();
            CheckResource(validRes);
            if (validRes.Count <= 0)
            {
                mUseDefault = false;
                return true;
            }

            EResType resType = GetResType();

            // An earlier registration is dropped first, so one entity holds at most one callback;
            // with hasDelegate false no new callback is registered.
            if (mMiniRegId != 0)
            {
                Singleton<MiniClientControl>.GetInstance().UnRegisterUpdateDel(mMiniRegId);
            }

            if (hasDelegate)
            {
                mMiniRegId = Singleton<MiniClientControl>.GetInstance().RegisterUpdateDel(validRes, OnMiniComplete);
            } 

            // The resources are queued with priority whether or not a callback was registered.
            Singleton<MiniClientControl>.GetInstance().AddPriorRes(validRes, resType);

            RebuildManagerKey();

            mMiniComplete = false;
            mUseDefault = true;

            return false;
        }

        /// <summary>
        /// Calls the virtual Init, so a subclass override of Init runs before the subclass
        /// constructor body.
        /// </summary>
        public EntityCL()
        {
            Init();
        }

        ~EntityCL()
        {
        }

        public float GetHeadOffset()
        {
            return mHeadOffset;
        }

        /// <summary>
        /// Allocates the per-object containers (instance, children array, animation manager, state
        /// list, FX and audio lists, visual property info) and then calls InitCommon. The state
        /// list must exist first because InitCommon writes every entry. The static string builder
        /// is replaced on each call, so all entities use the one created last.
        /// </summary>
        public virtual void Init()
        {
            mDBEntry = 0;
            mInstance = new Instance();
            // Until SetPosInstance is called, position writes go to the same instance that
            // renders.
            mPosInstance = mInstance;

            mChildren = new EntityData[3];
          
            mAnimationManager = new AnimManager();
            mAnimStateList = new Common.TAnimStateStateId[(int)Common.TAnimationType.TAT_MAX];

            mStaticFx = new List<AttachedFX>();
            mAttachedAudio = new List<AudioManager.AudioInof>();

            mVpInfo = new VisualPropertyInfo();
            mTmpStringBuffer = new StringBuilderEx(48);
            InitCommon();
        }

        /// <summary>
        /// Returns a used entity to its post-Init state without reallocating. It uncasts the
        /// instance, clears the default-resource flag on the spawn, empties the FX list, resets the
        /// children, releases the animation sound and resets the spawn, then reruns InitCommon.
        /// </summary>
        public virtual void Reset()
        {
            mDBEntry = 0;
            mInstance.UnCast();
            // Any separate root object set with SetPosInstance is forgotten here.
            mPosInstance = mInstance;
            if (mCharacterSpawn != null && mCharacterSpawn.isDefaultRes)
            {
                mCharacterSpawn.isDefaultRes = false;
                mCharacterSpawn.defaultMgrKey = string.Empty;
            }

            mStaticFx.Clear();

            if (mChildren != null)
            {
                for (int index = 0; index < mChildren.Length; index++)
                    mChildren[index].Reset() ;
            }

            mBoneName = null;
           
            if (mCurAnimationAudio != null)
            {
                //此音效所依附实体部件会*立即*发生变化，所以使用StopAudio来强制关闭循环音效
                if (mCurAnimationAudio.IsPlaying())
                {
                    mCurAnimationAudio.StopAudio();//音效播放状态下的回收必须先停止强制循环
                }
                // The reference is cleared after the hand-back, so later code cannot stop or
                // return the same pooled object a second time.
                Singleton<AudioManager>.GetInstance().GiveBackAudioInfo(mCurAnimationAudio);
                mCurAnimationAudio = null;
            }

            if (mCharacterSpawn != null)
                mCharacterSpawn.Reset();
            
            // InitCommon nulls mCurAnimationAudio, so the sound has to be returned above before
            // this call; otherwise the reference would be dropped without going back to
            // AudioManager.
            InitCommon();//母体身上的参数重置
        }

        public virtual string GetBoneName()
        {
            return mBoneName;
        }

        /// <summary>
        /// Resets every per-use field to its starting value: slots to Global.INVALIDPARAM, strings
        /// to empty, positions, offsets and angles to zero, identity want rotation, unit scale,
        /// unknown modes, status None and every animation channel to UnknownState. Init and Reset
        /// both call it, so a fresh entity and a recycled one start alike; mDBEntry is zeroed by
        /// those callers, and mSheet by LogicRemove.
        /// </summary>
        private void InitCommon()
        {
            //每次设置都要重置的参数
            mSlotType = ESlotType.Server;
            mMasterID = 0;
            mSlot = Global.INVALIDPARAM;
            mResourceName = string.Empty;
            mAssetPath = string.Empty;
            mActive = false;
            mDataSetId = 0;
            mPosition.Set(0, 0, 0);
            mPosOffset.Set(0f, 0f, 0f);//玩家和宠物都有可能会有偏移
            mOrg = 0f;
            mWantOrg = 0f;
            mMountDeltaOrg = 0f;
            mRoAngle = 0f;
            // (0, 0, 0, 1) is the identity quaternion, meaning no rotation.
            mWantRotation.Set(0, 0, 0, 1);
            mWantPos.Set(0, 0, 0);
            mBarScreenPos.Set(0, 0, 0);
            mHeadInfoPos.Set(0, 0, 0);
            mTargetSlot = Global.INVALIDPARAM;
            mHeadBarInfo = string.Empty;
            mRefurbishTick = 0;
            mNPCAlias = 0;


            mMode = MBEHAV.EMode.UNKNOWN_MODE;
            mModeWanted = MBEHAV.EMode.UNKNOWN_MODE;
            mTheoreticalMode = MBEHAV.EMode.UNKNOWN_MODE;
            mDynScale = 1.0f;
            mOriginScale.Set(1.0f, 1.0f, 1.0f);
            mBoundsCenter.Set(0, 0, 0);
            mBoundsExtends.Set(0, 0, 0);
            mCanTurn = false;
            mEntityStatus = TEntityStatus.None;
            mIsFirstPos = true;
            mIsVisible = false;
            mIsHided = false;
            mIsLoading = false;

            mCurAnimationAudio = null;
            
            mCanTurn = false;
            mSelectable = false;
            mAttackable = false;
            mChargeable = true;
            mInvincibleNoWord = false;
            mInvincible = false;

            // Both halves of the PvP property go back to 0 until UpdateVisualPropertyPvPClan sets
            // them again.
            mPvpClamp = 0;
            mDungeomId = 0;

            // Relies on mAnimStateList already being allocated, which Init does before calling
            // here.
            for (int index = 0; index < (int)Common.TAnimationType.TAT_MAX; index++)
                mAnimStateList[index] = Common.TAnimStateStateId.UnknownState;

            mGroundHeightBasePos = Vector3.zero;
            mfCurrentGroundHeight = 0.0f;

            mPlayReliveEffectTime = 0.0f;
        }


        /////////////////////////////////////////////////////////////////////////////////////////////
        // 渲染设置
        /////////////////////////////////////////////////////////////////////////////////////////////
        public bool IsVisible
        {
            get
            {
                return mIsVisible;
            }
        }

        public bool IsHided
        {
            get
            {
                return mIsHided;
            }
            set
            {
                mIsHided = value;
            }
        }

        public bool IsLoading
        {
            get
            {
                return mIsLoading;
            }

            set
            {
                mIsLoading = value;
            }
        }     

        public virtual void Dispose()
        {
            // Nothing
        }

        public virtual void Release()
        {
        }

        public virtual EntityType GetEntityType()
        {
            return EntityType.Invalid;
        }

        public BellaZo.EntitySheet GetEntitySheet()
        {
            return mSheet;
        }

        public string GetEntitySheetName()
        {
            // Returns an empty string, not null, when there is no sheet or the sheet has no ID.
            if (mSheet == null || mSheet.sheetID == null)
                return string.Empty;
            return mSheet.sheetID.Name;
        }

        public virtual NPCType GetNPCType()
        {
            return NPCType.Unkown;
        }

        public virtual SimpleNpcType GetSimpleNpcType()
        {
            return SimpleNpcType.Unknown;
        }

        public virtual void SetNPCType(NPCType type)
        {

        }

        public bool DisplayInRadar
        {
            get
            {
                return mDisplayInRadar;
            }
        }

        public ESlotType GetSlotType()
        {
            return mSlotType;
        }

        public void SetSlotType(ESlotType eSlotType)
        {
            mSlotType = eSlotType;
        }

        public uint GetMasterID() 
		{
            return mMasterID;
        }
        
        public void SetMasterID(uint id) 
		{
            mMasterID = id;
        }

        public Byte GetSlot()
        {
            return mSlot;
        }

        public void SetSlot(Byte slot)
        {
            mSlot = slot;
        }

        public VisualPropertyInfo GetVpInfo()
        {
            return mVpInfo;
        }

        protected void EntityLost()
        {
            // The null check keeps the call from failing when nobody has subscribed.
            if (OnEntityLost != null)
            {
                OnEntityLost();
            }
        }
         /// <summary>
        /// 创建空Entity
        /// 不负责寻找模型，仅仅用来初始化内部参数，“find等操作”交给子类。
        /// </summary>
        /// <param name="slot"></param>
        /// <param name="entitySheet"></param>
        /// <returns></returns>
        public virtual bool BuildEntity(byte slot, BellaZo.EntitySheet entitySheet) 
		{
            return true;
        }

        //逻辑和引擎分开创建.//原有的已经是逻辑
        public void LogicBuild(byte slot, BellaZo.EntitySheet entitySheet)
        {
            // Binds the entity to a slot and fetches its database branch for that slot; the sheet
            // is stored as given and no engine object is touched.
            mSlot = slot;
            mDBEntry = ZenraLix.DBRoot.GetInstance().GetEntityNode(mSlot);
            mSheet = entitySheet;
        }

        public virtual void OnUpdateCommon()
        {
            
        }

        //设置Instance是否激活
        public virtual void OnUpdateEntityVisible()
        {
            // Needs mInstance to be set; copies its visibility into the flag that IsVisible
            // returns.
            mIsVisible = GetInstance().IsVisible;

        }

        //设置Instance是否激活
        public virtual bool OnUnvisbleUpdate(float deltaTime)
        {
            return true;
        }

        public virtual bool OnHideObjUpdate(float deltaTime)
        {
            return true;
        }
        //在场景中可见的时候每帧更新
        public virtual bool OnUpdate(float deltaTime)
        {
            // The base update hooks do nothing and return true; per-frame work comes from
            // overrides.
            return true;
        }

        public virtual void SetActive(bool b) 
		{
            mActive = b;                 
        }

        public virtual void OnRefreshCharacter()
        {
        }

        public virtual bool EngineBuild()
        {
            return true;
        }

        /// <summary>
        /// Logical state is cleared before the engine side, so EngineRemove runs with mSlot already
        /// INVALIDPARAM and mDBEntry 0.
        /// </summary>
        public virtual void OnRemoveOldEntity()
        {
            LogicRemove();
            EngineRemove();
        }
        
        /// <summary>
        /// Undoes LogicBuild. An override that still needs the slot, node or sheet must read them
        /// before calling the base.
        /// </summary>
        public virtual void LogicRemove()
        {
            mSlot = Global.INVALIDPARAM;                 
            mDBEntry = 0;         
            mSheet = null;
        }

        /// <summary>
        /// Drops any mini-client registration and clears forced hiding and the instance's default
        /// flag; the instance object itself is kept.
        /// </summary>
        public virtual void EngineRemove()
        {
            if (Singleton<MiniClientControl>.GetInstance().bMiniClient)
            {
                OnMiniUnRegister();
            }

            mForceHide = false;

            if (mInstance != null)
            {
                mInstance.isDefault = false;
            }
        }

        public bool IsActive() 
		{
            return mActive;
        }

        #region Custom

        /// <summary>
        /// 缓存的DB中node
        /// </summary>
        /// <returns></returns>
        public uint GetDatasetId()
        {
            return mDataSetId;
        }

        public long GetThisDBEntry()
        {
            return mDBEntry;
        }

        public void SetThisDBEntry(long dbNode)
        {
            mDBEntry = dbNode;
        }

        /// <summary>
        /// Forwards the id to the spawn helper when one exists so both hold the same value;
        /// assigning EntitySpawn later only stores the reference and does not copy the id.
        /// </summary>
        public void SetDatasetId(uint datasetId)
        {
            mDataSetId = datasetId;
            if (mCharacterSpawn != null)
                mCharacterSpawn.SetDataseID(datasetId);
        }

        public TEntityStatus GetEntityStatus()
        {
            return mEntityStatus;
        }

        public string GetResourceName()
        {
            return mResourceName;
        }

        public void SetResourceName(string resName)
        {
            mResourceName = resName;
        }

        public string GetAssetPath()
        {
            return mAssetPath;
        }

        public void SetAssetPath(string assetPath)
        {
            mAssetPath = assetPath;
        }

        /// <summary>
        /// 待机范围，格斗技（类型？值？），术式技（类型？值），Pvp等级
        /// </summary>
        /// <param name="prop"></param>
        /// <param name="oldProp"></param>
        public virtual void UpdateVisualPropertyVpa(uint gameCycle, long prop, long oldProp = 0)
        {
        }

        /// <summary>
        /// 最大速度、等级
        /// </summary>
        /// <param name="prop"></param>
        /// <param name="oldProp"></param>
        public virtual void UpdateVisualPropertyVpb(uint gameCycle, long prop, long oldProp = 0)
        {
        }

        /// <summary>
        /// 移动速度(VPC里还有个移动速度，但是是给客户端预测移动位置使用的)
        /// </summary>
        /// <param name="prop"></param>
        /// <param name="oldProp"></param>
        public virtual void UpdateVisualPropertyVpc(uint gameCycle, long prop, long oldProp = 0)
        {
        }

        /// <summary>
        /// 坐标
        /// </summary>
        /// <param name="prop"></param>
        /// <param name="pI">位置更新序列</param>
        public virtual void UpdateVisualPropertyPos(uint gameCycle, long prop, int pI)
        {
        }

        public virtual void UpdateVisualPropertyOrient(uint gameCycle, long prop)
        {
        }

        /// <summary>
        /// 魔法值BAR
        /// </summary>
        /// <param name="prop"></param>
        /// <param name="oldProp"></param>
        public virtual void UpdateVisualPropertyBarsMP(uint gameCycle, long prop, long oldProp)
        {
        }

        /// <summary>
        /// 生命值BAR
        /// </summary>
        /// <param name="prop"></param>
        /// <param name="oldProp"></param>
        public virtual void UpdateVisualPropertyBarsHP(uint gameCycle, long prop, long oldProp)
        {
        }

        public virtual void UpdateVisualPropertyBehavior(uint gameCycle, long prop)
        {
        }

        public virtual void UpdateVisualPropertyMode(uint gameCycle, long prop)
        {
        }
        /// <summary>
        /// 目标
        /// </summary>
        /// <param name="prop"></param>
        public virtual void UpdateVisualPropertyTarget(uint gameCycle, long prop)
        {
        }

        /// <summary>
        /// 名字
        /// </summary>
        /// <param name="prop"></param>
        public virtual void UpdateVisualPropertyName(uint gameCycle, long prop, string strValue = null)
        {
        }

        public virtual void UpdateVisualPropertyTargetList(uint gameCycle, long prop, int listIndex)
        {
        }

        public virtual void UpdateVisualPropertyMountSheet(uint gameCycle, long prop, long oldProp)
        {
        }

        public virtual void UpdateVisualPropertyEntityMounted(uint gameCycle, long prop)
        {
        }

        public virtual void UpdateVisualPropertyRiderEntity(uint gameCycle, long prop)
        {
        }

        public virtual void UpdateVisualPropertyVisualFX(uint gameCycle, long prop)
        {
        }

        public virtual void UpdateVisualPropertyContextual(uint gameCycle, long prop)
        {
        }

        public virtual void UpdateVisualPropertyMousePos(uint gameCycle, long prop)
        {
        }

        public virtual void UpdateVisualPropertyGuildID(uint gameCycle, long prop)
        {
        }

        //战斗等级
        public virtual void UpdateVisualLevel(uint gameCycle, long prop)
        { 

        }

        // 势力战 据点和PVP状态标志
        // 据点占领状态标志:玩家属于某个Clan占领
        // 据点归属状态标志:玩家属于PK中哪个Clan
        // 直接处理4,5,6,7号数值
        public virtual void UpdateVisualPropertyPvPClan(uint gameCycle, long prop)
        {
            // The 64-bit value packs two 32-bit fields: the high half goes to mDungeomId and the
            // low half to mPvpClamp. Example: 0x0000000500000003 gives mDungeomId 5 and mPvpClamp
            // 3. Casting to ulong first keeps the bit pattern of a negative long.
            ulong value = (ulong)prop;

            mDungeomId = (uint)((value & 0xFFFFFFFF00000000) >> 32);
            mPvpClamp = (uint)(value & 0xFFFFFFFF);

            // NPCs and monsters refresh their shown name after the values change. The as-cast
            // yields null for an entity that reports such a type without being an NPCEntity, and
            // then nothing is flushed.
            if (IsNPC() || IsMonster() )
            {
                NPCEntity npc = this as NPCEntity;
                if (npc != null)
                {
                    npc.FlushShowName();
                }
            }
        }

        //势力属性
        public virtual void UpdateVisualPropertyOwnerPeople(uint gameCycle, long prop)
        { }

        //实体ID
        public virtual void UpdateVisualPropertyEntityID(uint gameCycle, long prop)
        {
            // Stores the raw value, as delivered by the ArcID case of the dispatchers.
            mEntityID = prop;
        }

        /// <summary>
        /// 根据属性参数更新可是属性值
        /// </summary>
        /// <param name="gameCycle"></param>
        /// <param name="slot"></param>
        /// <param name="prop"></param>
        public void UpdateVisualProperty(uint gameCycle, uint slot, ushort prop, int pI, string strValue)
        {
            // Reads the current and previous 64-bit values of the changed property from this
            // entity's branch and routes them to the matching hook. A leaf that fails
            // CheckLeafNode ends the update before any hook runs.
            long visualPropertyLeaf = ZenraLix.DBRoot.GetInstance().GetChildLeaf(mDBEntry, prop);
            if (!ZenraLix.DBRoot.CheckLeafNode(visualPropertyLeaf))
                return;

            // Both values are read once here, even for cases that use neither.
            long value = ZenraLix.DBRoot.GetInstance().GetValue64(visualPropertyLeaf);
            long oldValue = ZenraLix.DBRoot.GetInstance().GetOldValue64(visualPropertyLeaf);

            switch (prop)
            {
                // Cycle changes are accepted but ignored.
                case EntityPropertyID.Cycle: //110
                    {
                    }
                    break;
                // The position is not taken from this leaf: 0 is passed as prop, and the hook
                // receives only the update sequence pI.
                case EntityPropertyID.ServerPos: //zb 0
                    {
                        this.UpdateVisualPropertyPos(gameCycle, 0, pI);
                    }
                    break;
                case EntityPropertyID.OrientX://3
                    {
                        this.UpdateVisualPropertyOrient(gameCycle, value);
                    }
                    break;
                case EntityPropertyID.Function://5  状态标记
                    {
                        this.UpdateVisualPropertyBehavior(gameCycle, value);
                    }
                    break;
                case EntityPropertyID.Mode://9  当前正在使用的模式
                    {
                        this.UpdateVisualPropertyMode(gameCycle, value);
                    }
                    break;
                // The Vp* and bar hooks also get oldValue, so an override can compare before and
                // after.
                case EntityPropertyID.Vpa://10 VPA
                    {
                        this.UpdateVisualPropertyVpa(gameCycle, value, oldValue);
                    }
                    break;
                case EntityPropertyID.Vpb://11 VPB
                    {
                        this.UpdateVisualPropertyVpb(gameCycle, value, oldValue);
                    }
                    break;
                case EntityPropertyID.Vpc://12 VPC
                    {
                        this.UpdateVisualPropertyVpc(gameCycle, value, oldValue);
                    }
                    break;
                case EntityPropertyID.BarsHp://17 生命值BAR
                    {
                        this.UpdateVisualPropertyBarsHP(gameCycle, value, oldValue);
                    }
                    break;
                case EntityPropertyID.BarsMp://18 魔法值BAR
                    {
                        this.UpdateVisualPropertyBarsMP(gameCycle, value, oldValue);
                    }
                    break;
                case EntityPropertyID.Target://7 目标
                    {
                        this.UpdateVisualPropertyTarget(gameCycle, value);
                    }
                    break;
                // Name is the only case that forwards strValue.
                case EntityPropertyID.Name://6 名字
                    {
                        UpdateVisualPropertyName(gameCycle, value, strValue);
                    }
                    break;
                // All 32 target-list ids share one handler; the list index is the id's offset from
                // TargetList0, so TargetList0 maps to index 0.
                case EntityPropertyID.TargetList0://19~50  召唤物的主人列表
                case EntityPropertyID.TargetList1:
                case EntityPropertyID.TargetList2:
                case EntityPropertyID.TargetList3:
                case EntityPropertyID.TargetList4:
                case EntityPropertyID.TargetList5:
                case EntityPropertyID.TargetList6:
                case EntityPropertyID.TargetList7:
                case EntityPropertyID.TargetList8:
                case EntityPropertyID.TargetList9:
                case EntityPropertyID.TargetList10:
                case EntityPropertyID.TargetList11:
                case EntityPropertyID.TargetList12:
                case EntityPropertyID.TargetList13:
                case EntityPropertyID.TargetList14:
                case EntityPropertyID.TargetList15:
                case EntityPropertyID.TargetList16:
                case EntityPropertyID.TargetList17:
                case EntityPropertyID.TargetList18:
                case EntityPropertyID.TargetList19:
                case EntityPropertyID.TargetList20:
                case EntityPropertyID.TargetList21:
                case EntityPropertyID.TargetList22:
                case EntityPropertyID.TargetList23:
                case EntityPropertyID.TargetList24:
                case EntityPropertyID.TargetList25:
                case EntityPropertyID.TargetList26:
                case EntityPropertyID.TargetList27:
                case EntityPropertyID.TargetList28:
                case EntityPropertyID.TargetList29:
                case EntityPropertyID.TargetList30:
                case EntityPropertyID.TargetList31:
                    {
                        UpdateVisualPropertyTargetList(gameCycle, value, prop - EntityPropertyID.TargetList0);
                    }
                    break;
                case EntityPropertyID.Mount: //13
                    {
                        UpdateVisualPropertyMountSheet(gameCycle, value, oldValue);
                    }
                    break;
                case EntityPropertyID.EntityMounted: //14 人骑坐骑的时候，坐骑对应的Entity的SlotID
                    {
                        UpdateVisualPropertyEntityMounted(gameCycle, value);
                    }
                    break;
                case EntityPropertyID.RiderEntity: //15 坐骑对应的骑乘Entity的SlotID
                    {
                        UpdateVisualPropertyRiderEntity(gameCycle, value);
                    }
                    break;
                case EntityPropertyID.FxSlot: // 53 Visual Particle/特殊效果对应的VisualFxBindingSheetID的Index(
                    {
                        UpdateVisualPropertyVisualFX(gameCycle, value);
                    }
                    break;
                case EntityPropertyID.Contextual: //16 NPC外观模型切换,有点难分清，不知道是不是和FXSlot冲突
                    {
                        UpdateVisualPropertyContextual(gameCycle, value);
                    }
                    break;

                case EntityPropertyID.MousePos: //8 同步点击位置
                    {
                        UpdateVisualPropertyMousePos(gameCycle, value);
                    }
                    break;

                case EntityPropertyID.Clanid://52
                    {
                        UpdateVisualPropertyGuildID(gameCycle, value);
                    }
                    break;

                case EntityPropertyID.Level://58
                    {
                        UpdateVisualLevel(gameCycle, value);
                    }
                    break;
                case EntityPropertyID.Pvpclamp://56
                    {
                        UpdateVisualPropertyPvPClan(gameCycle, value);
                    }
                    break;
                case EntityPropertyID.OwnePeople://57
                    {
                        UpdateVisualPropertyOwnerPeople(gameCycle, value);
                    }
                    break;

                case EntityPropertyID.ArcID://59
                    {
                        UpdateVisualPropertyEntityID(gameCycle, value);
                    }
                    break;
                // Ids without a case are ignored.
                default:
                    break;
            }
        }

        /// <summary>
        /// 重置属性状态
        /// </summary>
        /// <param name="gameCycle"></param>
        /// <param name="prop"></param>
        public void ReSetVisualProperty(uint gameCycle, ushort prop)
        {
            // Replays the stored current value of one property through the same hooks as
            // UpdateVisualProperty, but as a fresh state: the Vp*, HP and MP hooks get 0 as the
            // old value, position gets sequence 0 and Name gets no string. Mount still gets the
            // real old value, and Clanid and Level have no case here, so they are not replayed.
            long visualPropertyLeaf = ZenraLix.DBRoot.GetInstance().GetChildLeaf(mDBEntry, prop);
            if (!ZenraLix.DBRoot.CheckLeafNode(visualPropertyLeaf))
                return;

            long value = ZenraLix.DBRoot.GetInstance().GetValue64(visualPropertyLeaf);
            long oldValue = ZenraLix.DBRoot.GetInstance().GetOldValue64(visualPropertyLeaf);

            switch (prop)
            {
                case EntityPropertyID.Cycle: //110
                    {
                    }
                    break;
                case EntityPropertyID.ServerPos: //zb 0
                    {
                        this.UpdateVisualPropertyPos(gameCycle, 0, 0);
                    }
                    break;
                case EntityPropertyID.OrientX://3
                    {
                        this.UpdateVisualPropertyOrient(gameCycle, value);
                    }
                    break;
                case EntityPropertyID.Function://5  状态标记
                    {
                        this.UpdateVisualPropertyBehavior(gameCycle, value);
                    }
                    break;
                case EntityPropertyID.Mode://9  当前正在使用的模式
                    {
                        this.UpdateVisualPropertyMode(gameCycle, value);
                    }
                    break;
                case EntityPropertyID.Vpa://10 VPA
                    {
                        this.UpdateVisualPropertyVpa(gameCycle, value, 0);
                    }
                    break;
                case EntityPropertyID.Vpb://11 VPB
                    {
                        this.UpdateVisualPropertyVpb(gameCycle, value, 0);
                    }
                    break;
                case EntityPropertyID.Vpc://12 VPC
                    {
                        this.UpdateVisualPropertyVpc(gameCycle, value, 0);
                    }
                    break;
                case EntityPropertyID.BarsHp://17 生命值BAR
                    {
                        this.UpdateVisualPropertyBarsHP(gameCycle, value, 0);
                    }
                    break;
                case EntityPropertyID.BarsMp://18 魔法值BAR
                    {
                        this.UpdateVisualPropertyBarsMP(gameCycle, value, 0);
                    }
                    break;
                case EntityPropertyID.Target://7 目标
                    {
                        this.UpdateVisualPropertyTarget(gameCycle, value);
                    }
                    break;
                case EntityPropertyID.Name://6 名字
                    {
                        this.UpdateVisualPropertyName(gameCycle, value);
                    }
                    break;
                case EntityPropertyID.TargetList0://19~50  召唤物的主人列表
                case EntityPropertyID.TargetList1:
                case EntityPropertyID.TargetList2:
                case EntityPropertyID.TargetList3:
                case EntityPropertyID.TargetList4:
                case EntityPropertyID.TargetList5:
                case EntityPropertyID.TargetList6:
                case EntityPropertyID.TargetList7:
                case EntityPropertyID.TargetList8:
                case EntityPropertyID.TargetList9:
                case EntityPropertyID.TargetList10:
                case EntityPropertyID.TargetList11:
                case EntityPropertyID.TargetList12:
                case EntityPropertyID.TargetList13:
                case EntityPropertyID.TargetList14:
                case EntityPropertyID.TargetList15:
                case EntityPropertyID.TargetList16:
                case EntityPropertyID.TargetList17:
                case EntityPropertyID.TargetList18:
                case EntityPropertyID.TargetList19:
                case EntityPropertyID.TargetList20:
                case EntityPropertyID.TargetList21:
                case EntityPropertyID.TargetList22:
                case EntityPropertyID.TargetList23:
                case EntityPropertyID.TargetList24:
                case EntityPropertyID.TargetList25:
                case EntityPropertyID.TargetList26:
                case EntityPropertyID.TargetList27:
                case EntityPropertyID.TargetList28:
                case EntityPropertyID.TargetList29:
                case EntityPropertyID.TargetList30:
                case EntityPropertyID.TargetList31:
                    {
                        UpdateVisualPropertyTargetList(gameCycle, value, prop - EntityPropertyID.TargetList0);
                    }
                    break;

                case EntityPropertyID.Mount: //13
                    {
                        UpdateVisualPropertyMountSheet(gameCycle, value, oldValue);
                    }
                    break;
                case EntityPropertyID.EntityMounted: //14 人骑坐骑的时候，坐骑对应的Entity的SlotID
                    {
                        UpdateVisualPropertyEntityMounted(gameCycle, value);
                    }
                    break;
                case EntityPropertyID.RiderEntity: //15 坐骑对应的骑乘Entity的SlotID
                    {
                        UpdateVisualPropertyRiderEntity(gameCycle, value);
                    }
                    break;
                case EntityPropertyID.FxSlot: // 53 Visual Particle/特殊效果对应的VisualFxBindingSheetID的Index(
                    {
                        UpdateVisualPropertyVisualFX(gameCycle, value);
                    }
                    break;
                case EntityPropertyID.Contextual: //16 NPC外观模型切换,有点难分清，不知道是不是和FXSlot冲突
                    {
                        UpdateVisualPropertyContextual(gameCycle, value);
                    }
                    break;
                case EntityPropertyID.MousePos: //8 同步点击位置
                    {
                        UpdateVisualPropertyMousePos(gameCycle, value);
                    }
                    break;

                case EntityPropertyID.Pvpclamp://56
                    {
                        UpdateVisualPropertyPvPClan(gameCycle, value);
                    }
                    break;
                case EntityPropertyID.OwnePeople://57
                    {
                        UpdateVisualPropertyOwnerPeople(gameCycle, value);
                    }
                    break;
                case EntityPropertyID.ArcID://59
                    {
                        UpdateVisualPropertyEntityID(gameCycle, value);
                    }
                    break;
                default:
                    break;
            }
        }


         public void ShowPosInfo()
        {
        }

        #endregion
        #region Render

        public virtual EnttityBars GetBars()
		{
            return null;
        }

        public Instance GetInstance()
        {
            return mInstance;
        }

        public void SetInstance(Instance inst)
        {
            mInstance = inst;
        }

        public Instance GetPosInstance()
        {
            return mPosInstance;
        }

        public void SetPosInstance(Instance inst)
        {
            mPosInstance = inst;
        }

        public virtual float GetHeadOffSetRef()
        {
            return 0;
        }

        public virtual Bounds GetSkinnedMeshRendererBounds()
        {
            // Base bounds: centre one unit up, 0.6 wide and deep, 2.2 tall.
            return new Bounds(new Vector3(0f, 1f, 0f), new Vector3(0.6f, 2.2f, 0.6f));
        }

        public virtual float GetScaleRef()
        {
            return 1.0f;
        }

        public float GetDynScale()
        {
            return mDynScale;
        }

        public void SetScale(float scale)
        {
            mDynScale = scale;
        }

        public Vector3 GetOriginalScale()
        {
            return mOriginScale;
        }

        public void SetOriginalScale(Vector3 scale)
        {
            mOriginScale = scale;
        }

        public void RefreshFinalScale()
        {
            // Does nothing while there is no instance object.
            if (mInstance == null || mInstance.InstanceObject == null)
                return;

            // Three factors multiply: model scale, type scale from GetScaleRef and runtime
            // mDynScale. Example: origin (1, 1, 1), GetScaleRef 1.2 and mDynScale 0.5 give (0.6,
            // 0.6, 0.6).
            mInstance.InstanceObject.transform.localScale = mOriginScale * GetScaleRef() * mDynScale;
        }

        public void RefreshHeadOffset()
        {
            // Takes the head height from whichever collider the instance carries. A box collider
            // uses twice the scaled half-height from GetBounds, a character controller uses its
            // height times GetScaleRef, and with neither only GetHeadOffSetRef counts. Half of
            // GetHeadOffSetRef is added in the first two cases. Expects mInstance to be set.
            if ((mInstance).Boxcollider != null)
            {
                mHeadOffset = GetBounds().y * 2f + GetHeadOffSetRef() / 2f;
            }
            else if (mInstance.CharacterController != null)
            {
                mHeadOffset = mInstance.CharacterController.height * GetScaleRef() + GetHeadOffSetRef() / 2f;
                // A rider is lifted by half the mount's head offset, and the same amount is added
                // to its head height. Example: controller height 1.8, GetScaleRef 1 and
                // GetHeadOffSetRef 0.4 give 2.0; on a mount with head offset 1.2, mPosOffset.y
                // becomes 0.6 and mHeadOffset 2.6.
                if (mMountEntity != null)
                {
                    mPosOffset.y = mMountEntity.GetHeadOffset() * 0.5f;
                    mHeadOffset += mPosOffset.y;
                }
                else
                {
                    // Without a mount the lift is cleared, so an earlier mount lift does not
                    // remain; only this branch writes mPosOffset.
                    mPosOffset.y = 0;
                }
            }
            else
            {
                mHeadOffset = GetHeadOffSetRef();
            }
        }

        public virtual Vector3 GetBounds()
        {
            // Half-sizes from ComputBound scaled by runtime and type scale. Example: extents (0.3,
            // 0.9, 0.3), mDynScale 2 and GetScaleRef 1 give (0.6, 1.8, 0.6).
            return mBoundsExtends * mDynScale * GetScaleRef();
        }

        public Vector3 GetOriginalBoundsCenter()
        {
            return mBoundsCenter;
        }

        public void SetOriginalBoundsCenter(Vector3 center)
        {
            mBoundsCenter = center;
        }

        public Vector3 GetOriginalBoundsExtends()
        {
            return mBoundsExtends;
        }

        public void SetOriginalBoundsExtends(Vector3 ext)
        {
            mBoundsExtends = ext;
        }

        public virtual GameObject GetAvatarInstance()
        {
            return null;
        }

        /// <summary>
        /// 获取NPC外观模型切换显示模型的名字，即Npc没有经过更换的名称
        /// </summary>
        /// <returns></returns>
        public virtual string GetShortName()
        {
            return null;
        }

        //处理Entity受到其他影响的时候外观改变的情况
        //如变身，坐骑等
        public virtual void OnChangeElement()
        {
 
        }
        public virtual void OnCharacterCreated()
        {}
        public virtual void OnHideObj()
        {}
        public virtual void OnShowObj()
        {}

        //图片全路径，图集名,图片名,
        public virtual string GetHalfAtlas()
        {
            return string.Empty;
        }

        public virtual string GetHalfIcon()
        {
            return string.Empty;
        }

        public byte GetTargetSlot()
        {
            return mTargetSlot;
        }

        public void SetTargetSlot(byte slot)
        {
            mTargetSlot = slot;
        }

        public bool IsUser()
        {
            return GetEntityType() == EntityType.User;
        }

        public bool IsPlayer()
        {
            return GetEntityType() == EntityType.Player;
        }

        public bool IsCharacter()
        {
            // An entity counts if its NPC type is FuncNpc or Monster, or if its entity type is
            // Player, User or Pet.
            return IsNPC() || IsMonster() || IsPlayer() || IsUser() || IsPet();
        }

        public bool IsNPC()
        {
            // Only FuncNpc counts here; monsters are tested separately by IsMonster.
            return GetNPCType() == NPCType.FuncNpc;
        }
		
		public bool IsMonster()
        {
            return GetNPCType() == NPCType.Monster;
        }
        
        public bool IsPet()
        {
            return GetEntityType() == EntityType.Pet;
        }

        public bool IsNotMyPet()
        {
            // IsNotMyPet and IsMyPet split pets by whether mPlayerSlot is 0; an entity that is not
            // a PetEntity returns false from both.
            PetEntity pet = this as PetEntity;
            if (pet != null && pet.mPlayerSlot != 0)
                return true;
            return false;
        }

        public bool IsMyPet()
        {
            PetEntity pet = this as PetEntity;
            if (pet != null && pet.mPlayerSlot == 0)
                return true;
            return false;
        }

        public bool IsTeleporter()
        {
            // True for any of the three teleport-style simple NPC types.
            return GetSimpleNpcType() == SimpleNpcType.Teleport
                || GetSimpleNpcType() == SimpleNpcType.EnterDgTp
                || GetSimpleNpcType() == SimpleNpcType.LeaveDgTp;
        }

        public bool IsWeapon()
        {
            return GetEntityType() == EntityType.Weapon;
        }

        public bool IsMount()
        {
            return GetEntityType() == EntityType.Mount;
        }

        public bool IsFxEntity()
        {
            return GetEntityType() == EntityType.FX;
        }

        public bool IsItem()
        {
            return GetEntityType() == EntityType.Item;
        }

        public uint GetRefurbishTick()
        {
            return mRefurbishTick;
        }

        public bool NeedShowName()
        {
            // Every entity except a monster shows its name. A monster shows it only when its sheet
            // is an NpcSheet with mOfficeLvl above 0: a level of 2 shows it, 0 hides it.
            if (!IsMonster())
            {
                return true;
            }
            BellaZo.EntitySheet entitySheetV = GetEntitySheet();
            BellaZo.NpcSheet npcSheetV =
                  entitySheetV as BellaZo.NpcSheet;
            if (npcSheetV == null)
            {
                return false;
            }
            if (npcSheetV.mOfficeLvl > 0)
            {
                return true;
            }
            return false;
        }

        public void SetRefurbishTick(uint refurbishTick)
        {
            mRefurbishTick = refurbishTick;
        }

        public CharacterSpawn EntitySpawn
        {
            get { return mCharacterSpawn; }
            set { mCharacterSpawn = value; }
        }

        public BellaZo.SheetID getSheetID()
        {
            return mSheetId;
        }

        public void SetAnimState(Common.TAnimationType channel, Common.TAnimStateStateId id)
        {
            // The channel is cast straight to an index with no range check, so it must be below
            // TAT_MAX.
            mAnimStateList[(int)channel] = id;
        }

        public virtual void OnAnimationChanged(Common.TAnimStateStateId stateFrom, Common.TAnimStateStateId stateTo)
        {

        }

        public Common.TAnimStateStateId GetAnimState(Common.TAnimationType channel)
        {
            return mAnimStateList[(int)channel];
        }

        public virtual void UpdateEntityAttach()
        {

        }

        //获取头顶信息位置
        public virtual Vector3 GetHeadInfoPos() 
		{
            // Uses the logical position. The result is also stored in mHeadInfoPos, and since
            // Vector3 is a struct, callers get a copy.
            mHeadInfoPos = mPosition;
            mHeadInfoPos.y += mHeadOffset;
            return mHeadInfoPos;
        }

        public Vector3 GetHeadInfoPosEx()
        {
            // Prefers the rendered instance's position, which can differ from mPosition because
            // SetPosition(Vector3) moves the instance only on the main client; without an instance
            // it falls back to the logical version.
            if (mInstance == null)
                return GetHeadInfoPos();

            mHeadInfoPos = mInstance.Pos;
            mHeadInfoPos.y += mHeadOffset; 
            return mHeadInfoPos;
        }
         
        /// 获取头顶信息条的屏幕坐标
        /// <remarks>
        /// UI屏幕坐标与游戏屏幕坐标的缩放关系为:1280/游戏屏幕宽度,720/游戏屏幕高度
        /// </remarks>
        public virtual Vector3 GetHeadBarPosNow(Camera mainCam)
        {
            Vector3 head = mPosition;
            head.y = mPosition.y + mHeadOffset;
            // Without a camera the last computed screen position is returned unchanged, which is
            // (0, 0, 0) after InitCommon.
            if (mainCam != null)
            {
               mBarScreenPos = mainCam.WorldToScreenPoint(head);
            }
            return mBarScreenPos;
        }

        //头像路径转化UGUI字符
        /// 获取NPC的头像图片用字符串
        public virtual string GetHeadIconImg()
        {
            // Looks up the NPC sheet by the ID in mSheetId and puts its head icon name inside the
            // fixed tag format below; returns empty when no sheet is found.
            BellaZo.NpcSheet sheet = SheetManager.GetInstance()
                    .GetNpcSheet(mSheetId.ID);
            if (null == sheet )
            {
                return string.Empty;
            }
            string atlas = string.Format("<I=0,64,64,0>{0}</I>",
                    sheet.mHeadIcon);
            return atlas;
        }

        public virtual void GetHeadIcon(ref string headName, ref string headAtlas)
        { 
        }
        
        public string GetHeadBarInfo()
        {
            return mHeadBarInfo;
        }

        /// <summary>
        /// Text the head panel shows for this entity (read back through GetHeadBarInfo).
        /// </summary>
        public virtual void SetHeadInfo(string headInfo)
        {
            mHeadBarInfo = headInfo;
        }

        public virtual void OnUpdateHeadPos(Vector3 pos)
        {
            
        }

        public virtual void OnUpdateHeadInfo()
        {
            mHeadBarInfo = string.Empty;
            // Empties the cached text and records when that happened, so GetRefurbishTick reports
            // the time of the last refresh.
            SetRefurbishTick(Common.ClientTime.GetInstance().TickTime);
        }

        public virtual void PushHeadPanelEvent(Common.GameEventID eId, bool isImmediately = false)
        {
            ClientEvent evt = ClientEventManager.GetInstance().AddEvent(eId);
            // If the event manager returns no event, nothing is sent.
            if (evt == null)
            {
                return;
            }
            evt.SetID(eId);
            // The entity's slot is the only parameter, so handlers can find the entity; with
            // isImmediately false the event is only added, not activated here.
            evt.AddParameter(mSlot);
            if (isImmediately)
            {
                ClientEventManager.GetInstance().ImmediatelyActiveEvent(evt);
            }
            
        }
        #endregion

        public virtual CAttack GetAttack(short id, short level)
        {
            // Attacks are shared definitions looked up by id and level; the base adds nothing
            // entity-specific.
            return CAttackListManager.GetInstance().GetAttackFromID(id, level);
        }

        public Vector3 GetPosition()
        {
            return mPosition;
        }

        public Vector3 GetPosOffset()
        {
            return mPosOffset;
        }

        public virtual void ComputeHeight()
        {
            // Snaps the target position to the ground, taking x and z from GetWantPos and y from
            // the scene height there. The float overload of SetPosition moves the position
            // instance on any client.
            Vector3 pos = GetWantPos();
            pos.y = SceneManager.GetInstance().GetHeight(pos);
            SetPosition(pos.x, pos.y, pos.z);
        }

        public virtual void SetPosition(Vector3 clientPos)
        {
            // Always updates the logical position, but moves the position instance only on the
            // main client; the float overload below moves it unconditionally.
            mPosition = clientPos;
            if (Global.IsMainClient())
            {
                //只有本地主客户端需要同步到引擎
                mPosInstance.Pos = mPosition;
            }
        }

        public virtual void SetPosition(float x, float y, float z)
        {
            mPosition.Set(x, y, z);
            mPosInstance.Pos = mPosition;
        }

        private void ComputeAngle(float cur, float dest)
        {
            // Works from the mWantOrg and mOrg fields and stores the signed shortest turn in
            // mRoAngle, in the range [-180, 180). Examples: mOrg 350 and mWantOrg 10 give delta
            // -340, below -180, so 20; mOrg 10 and mWantOrg 350 give 340, at least 180, so -20; a
            // delta of 90 stays 90. A delta of exactly 0 leaves mRoAngle at its previous value.
            float delta = mWantOrg - mOrg;
            if (delta > 0)
                    {
                if (delta >= 180)
                        {
                    mRoAngle = delta - 360;
                        }
                else
                        {
                    mRoAngle = delta;
                        }
                    }

            if (delta < 0)
                    {
                        if (delta >= -180)
                        {
                        mRoAngle = delta;
                            }
                        else
                            {
                        mRoAngle = 360 + delta;
                            }
                        }

        }

        public virtual void Dir(Vector3 destDir)
        {
            // Flattens the direction to the ground plane and normalises it, then takes the target
            // yaw in degrees from its look rotation. A zero or vertical input normalises to zero,
            // so SetLookRotation is skipped and the shared mTmpRotation keeps whatever rotation
            // was last built.
            destDir.y = 0;
            destDir.Normalize();

            mWantDir = destDir;
            if (mWantDir.x != 0 || mWantDir.z != 0)
            {
                mTmpRotation.SetLookRotation(mWantDir);
            }
            mWantOrg = mTmpRotation.eulerAngles.y;

            //计算角度满足，不同类型实体各自的转向
            ComputeAngle(mOrg, mWantOrg);

            mWantRotation = mTmpRotation;
              
        }

        protected void Dir(float wantOrg)
        {
            // Yaw-only variant: takes degrees directly, updates mRoAngle and builds mWantRotation
            // from Euler angles; mWantDir is not changed.
            mWantOrg = wantOrg; //线上0~360
            
            ComputeAngle(mOrg, mWantOrg);

            ComputeWantRotation(wantOrg);
				}

        public void HeadTo(float headAngleFromServer)
        {
            // The server heading is in radians; converting to degrees and adding 90 gives the
            // client yaw, with no wrap. Examples: 0 rad gives 90, π/2 gives 180, π gives 270.
            float angle = headAngleFromServer * Mathf.Rad2Deg + 90f;
            Dir(angle);
        }

        public void ComputeWantRotation(float wantOrg)
        {
            // Rotation about the vertical axis only.
            mTmpDir.Set(0, wantOrg, 0);
            mWantRotation.eulerAngles = mTmpDir;
        }

        public void SetWantRotation(Quaternion temp)
        {
            mWantRotation = temp;
        }

        public Quaternion GetWantRotation()
        {
            return mWantRotation;
        }


        public Vector3 GetWantPos()
        {
            // Returns the cached target while any component is non-zero; otherwise it rereads the
            // server coordinates, so a target exactly at the origin is reread on every call.
            if (mWantPos.x != 0 || mWantPos.y != 0 || mWantPos.z != 0)
            {
                return mWantPos;
            }

            GetS2CPositon();

            return mWantPos;
        }

        public float GetWantOrg()
        {
            // Without a valid database branch, or for slot 0, the cached yaw is returned as it is.
            if (!ZenraLix.DBRoot.CheckBranchNode(mDBEntry))
            {
                return mWantOrg;
            }
            if (mSlot == 0)
            {
                return mWantOrg;
            }
            // 0 also means "not yet read", so a real yaw of 0 triggers the read too.
            if (mWantOrg == 0)
            {
                // The OrientX leaf holds a float's bit pattern in an integer; GetBytes followed by
                // ToSingle reinterprets those bits. The result is in radians and is turned into
                // degrees plus 90, as in HeadTo. Example: the bits of 1.5707963 (π/2) give 0.5 ×
                // 180 + 90 = 180.
                int valuedir = (int)ZenraLix.DBRoot.GetInstance().GetValue64ByChildIndex(mDBEntry, EntityPropertyID.OrientX);
                byte[] bytesdir = System.BitConverter.GetBytes(valuedir);
                mWantOrg = System.BitConverter.ToSingle(bytesdir, 0);
                mWantOrg = (float)(mWantOrg / 3.1415926) * 180f + 90f;
            }
            return mWantOrg;
        }

        public Vector3 GetS2CPositon()
        {
            // Reads the server X, Y and Z children as integers, converts them to client units with
            // GameClient.ServerPosToClientPos and caches the result in mWantPos; without a valid
            // branch it returns the cached value untouched.
            if (!ZenraLix.DBRoot.CheckBranchNode(mDBEntry))
            {
                return mWantPos;
            }

            int valuex = (int)ZenraLix.DBRoot.GetInstance().GetValue64ByChildIndex(mDBEntry, EntityPropertyID.ServerPosX);
            int valuey = (int)ZenraLix.DBRoot.GetInstance().GetValue64ByChildIndex(mDBEntry, EntityPropertyID.ServerPosY);
            int valuez = (int)ZenraLix.DBRoot.GetInstance().GetValue64ByChildIndex(mDBEntry, EntityPropertyID.ServerPosZ);

            float x = 0.0f, y = 0.0f, z = 0.0f;
            GameClient.ServerPosToClientPos(valuex, valuey, valuez, ref x, ref y, ref z);

            mWantPos.x = x;
            mWantPos.y = y;
            mWantPos.z = z;

            return mWantPos;
       
        }


        public uint GetNpcAlias()
        {
            return mNPCAlias;
        }
                
        public void SetNpcAlias(uint alias)
        {
            mNPCAlias = alias;
        }

        public virtual void onStringAvailable(uint stringId, ref string value)
        { 
        }

        public virtual void onDynStringAvailable(uint stringId, ref string value)
        { 
        }

        /// <summary>
        /// 设置动态类型动画
        /// 攻击动作需要设置播放优先级，保证不会被下个动作马上打断
        /// </summary>
        public virtual bool SetAnimation(Common.TAnimStateStateId animState, WrapMode wrapMode = WrapMode.Default, Common.EAnimCrossFadeType type = Common.EAnimCrossFadeType.Default)
        {
           return true;
        }

        public BellaZo.CAnimationSheet GetAnimationSheet(string name, bool isHarvestable = false)
        {
            // Resolves a sheet by name, adding the ".animation" suffix when it is missing: "wolf"
            // and "wolf.animation" both look up "wolf.animation". An empty name or a failed lookup
            // falls back to "default.animation", except for harvestables, which get null instead.
            BellaZo.CAnimationSheet animSheet = null;
            if (string.IsNullOrEmpty(name))
            {
                if (isHarvestable)
                {
                    return null;
                }
                animSheet = SheetManager.GetInstance().GetCAnimationSheet("default.animation");
            }
            else
            {
                // The static builder is shared by all entities, so it is emptied before each use.
                mTmpStringBuffer.Length = 0;

                if (name.EndsWith(".animation"))
                {
                    mTmpStringBuffer.AppendFormat("{0}", name);
                }
                else
                {
                    mTmpStringBuffer.AppendFormat("{0}.animation", name);
                }
                animSheet = SheetManager.GetInstance().GetCAnimationSheet(mTmpStringBuffer.ToString());
                if (animSheet == null)
                {
                    if (isHarvestable)
                    {
                        return null;
                    }
                    animSheet = SheetManager.GetInstance().GetCAnimationSheet("default.animation");
                }
            }
            return animSheet;
        }

        public BellaZo.CAnimationSheet GetAnimationSheet()
        {
            return mAnimationSheet;
        }

        public virtual bool PlayAnimation(Common.TAnimStateStateId animState, float speedModifer = 1f)
        {
            return false;
        }

        public virtual bool IsAnimationPlaying()
        {
            return false;
        }

        public virtual void UpdateChildAnimation(MBEHAV.EMode mMode, Common.TAnimStateStateId animState, float speedModifer)
        {
            //此处不应考虑主人状态，因为骑行状态下坐骑和翅膀的状态都是站立而主人的状态切换走跑
            if (mWing != null)
            {
                mWing.PlayerAnim("stand");
            }

            if (mMountEntity != null)
            {
                //主人骑行状态下如果是玩家的FlyRun动作，坐骑播放Run动作，否则站立
                if (animState == Common.TAnimStateStateId.FlyRun)
                {
                    mMountEntity.PlayAnimation(Common.TAnimStateStateId.Run, 1f);
                }
                else
                {
                    mMountEntity.PlayAnimation(Common.TAnimStateStateId.Stand, 1f);
                }
            }
        }
        //递归的扩展包括子Entity
        public virtual void SetAllLayer(int layer)
        {
            // Sets the layer on this entity's own object first, which requires the instance and
            // its object to exist. Children are then found by slot: Server slots in the entity
            // table, Client slots in the object table.
            GetInstance().InstanceObject.layer = layer;

            EntityCL entity = null;

            if (mChildren == null)
                return;

            // Children are walked from the last entry down; an entry whose lookup returns null is
            // skipped.
            for (int index = mChildren.Length - 1; index >= 0; index--)
            {
                if (mChildren[index].mEntityType == ESlotType.Server)
                {
                    entity = EntityManager.GetInstance().GetEntity(mChildren[index].mSlotID);
                }
                else if (mChildren[index].mEntityType == ESlotType.Client)
                {
                    entity = EntityManager.GetInstance().GetObjEntity(mChildren[index].mSlotID);
                }
                if (entity != null)
                {
                    entity.GetInstance().InstanceObject.layer = layer;
                }
            }
        }

        public MBEHAV.EMode GetMode()
        {
            return mMode;
        }

        public MBEHAV.EMode GetTheoreticalMode() 
		{ 
			return mTheoreticalMode; 
		}

        public virtual bool SetMode(MBEHAV.EMode m) 
		{
            return true;
        }

        public virtual int GetBoneIDByName(Common.EStickBone boneName)
        {
            return Global.INVALIDPARAM;
        }
        public virtual Transform GetBoneByName(Common.EStickBone boneName)
        { 
            return null; 
        }

        public virtual Vector3 GetVisualBoneOffset(Common.EStickBone boneName,
            BellaZo.NpcSheet.VisualBones.VisualBoneType visualBoneType)
        {
            return BellaZo.NpcSheet.VisualBones.DefaultBone;
        }

        public bool CanTurn()
        {
            return mCanTurn;
        }
        
        public bool CanBeAttack()
        {
             return mAttackable;
        }

        public bool CanBeInvincibleNoWord()
        {
            return mInvincibleNoWord;
        }

        public bool CanBeInvincible()
        {
            return mInvincible;
        }

        public bool CanChargeable()
        {
            return mChargeable;
        }

        public virtual bool CanSelect()
        {
            return mSelectable;
        }

        //此音频附带effect、focas对象挂接
        public virtual void PlayAttachedAudio(BattleModule.AudioData audio, Vector3 offset, byte slot)
        {

        }
        //关闭动作附带的音频
        public virtual void StopCurAnimationAudio(bool removeAfterStop = true)
        {

        }

        /// <summary>
        /// Stops every sound attached to this entity and gives them back to AudioManager.
        /// </summary>
        public void StopAttachedAudio()
        {
            for (int i = 0; i < mAttachedAudio.Count; ++i)
            {
                AudioManager.AudioInof audioInfo = mAttachedAudio[i];
                // Null entries are skipped but still removed by the Clear below.
                if (audioInfo == null)
                {
                    continue;
                }
                // Each sound is stopped before it is handed back, as Reset does with the animation
                // sound.
                audioInfo.StopAudio();
                Singleton<AudioManager>.GetInstance().GiveBackAudioInfo(audioInfo);
            }
            mAttachedAudio.Clear();
        }

        public virtual void PlayAnimationAudio(BellaZo.AudioSheet audio,Common.TAnimStateStateId animState,  bool breakCurrent = false)
        {

        }

        public virtual bool IsDelayRemove()
        {
            return false;
        }

        public virtual void OnEntityBirth()
        {
            
        }

        public virtual void OnEntityDestroy()
        {
            // Only unbinds the slot and database node; the sheet and engine state are left to
            // LogicRemove and EngineRemove.
            mSlot = Global.INVALIDPARAM;
            mDBEntry = 0;
        }

        /// <summary>
        /// 计算单位的包围盒，并求出碰撞体参数
        /// </summary>
        /// <param name="go"></param>
        /// <param name="smrds"></param>
        /// <returns></returns>
        public CharacterController ComputBound(GameObject go, SkinnedMeshRenderer[] smrds)
        {
            // Reuses a CharacterController already on the object or adds one; the same component
            // is returned on every path.
            CharacterController handle = go.GetComponent<CharacterController>();
            if (handle != null)
            {
                //使用默认挂在的CharacterController
            }
            else
            {
                handle = go.AddComponent<CharacterController>();
            }

            // With no renderers the controller is zeroed and no bounds are recorded.
            if (smrds == null || smrds.Length < 1)
            {
                handle.radius = 0.0f;
                handle.height = 0.0f;
                return handle;
            }
            //计算最大外围半径
            SkinnedMeshRenderer
            Bound = smrds[0];
            // Only the first renderer is measured; the others do not affect the collider.
            if (Bound != null)
            {
                Vector3 vExtents = Bound.localBounds.extents;
                SetOriginalBoundsCenter(Bound.localBounds.center);

                //暂时实现横向、纵向的平均值代表半径
                float ra = vExtents.x + vExtents.z;
                // The radius is the sum of the x and z half-extents, scaled by 0.25 for slot 0 and
                // 0.5 for other slots. Example: extents (0.4, 1.0, 0.6) give a sum of 1.0, so
                // radius 0.25 for slot 0 and 0.5 otherwise, and height 2 × 1.0 - 0.05 = 1.95.
                if (mSlot == 0)
                { ra = ra * 0.25f; }
                else
                { ra = ra * 0.5f; }

                //碰撞范围设置的过大的话在多个单位重叠的情况下不继续寻路，导致近距离技能无法打到
                //调整高度，以足够攻击碰撞范围
                float he = vExtents.y * 2 - 0.05f;

                // A mesh that is lower than it is wide or deep gets a box collider sized to the
                // full bounds, and the controller is shrunk to zero radius, height and centre.
                // Example: extents (1.5, 0.5, 1.0) give a box of 3 × 1 × 2.
                if (vExtents.y < vExtents.x || vExtents.y < vExtents.z)
                {
                    handle.radius = 0.0f;
                    handle.height = 0.0f;

                    Vector3 center = handle.center;
                    center.Set(0, 0, 0);
                    handle.center = center;

                    BoxCollider boxCollider = go.GetComponent<BoxCollider>();
                    if (boxCollider != null)
                    {
                        boxCollider.enabled = true;
                    }
                    else
                    {
                        boxCollider = go.AddComponent<BoxCollider>();
                    }
					boxCollider.center = Bound.localBounds.center;
                    boxCollider.size = Bound.localBounds.extents * 2f;
                }
                else
                {
                    handle.radius = ra;
                    handle.height = he;
                    handle.center = Bound.localBounds.center;
                }
                // Extents are stored whenever the first renderer is non-null, in either collider
                // branch, and feed GetBounds and RefreshHeadOffset.
                SetOriginalBoundsExtends(Bound.localBounds.extents);
            }
            else
            {
                handle.radius = 0.0f;
                handle.height = 0.0f;
            }
            return handle;
        }

        //特效组，添加
        public List<AttachedFX> PlayAnimationFxSet(BattleModule.AnimationFxSetData animationFxSet, AttachedFX.TAttachedFxType fxType)
        {
            // Plays a whole effect set: the attack animation if one is named, the attached sound,
            // each FX entry and possibly a special effect. Returns only the FX objects that were
            // actually created, or null for a null set.
            if (animationFxSet == null)
            {
                return null;
            }

            List<AttachedFX> lists = new List<AttachedFX>();

            if (animationFxSet.m_AttackAnim != Common.TAnimStateStateId.UnknownState)
            {
                SetAnimation(animationFxSet.m_AttackAnim, WrapMode.Default, Common.EAnimCrossFadeType.Default);
            }

            //播放与动画挂接音频
            PlayAttachedAudio(animationFxSet.m_AudioData, Vector3.zero, mSlot);

            AttachedFX fx = null;
            // A null FX list is treated as empty.
            for (int index = 0; animationFxSet.m_FXList != null && index < animationFxSet.m_FXList.Count; index++)
            {
                fx = PlayAnimationFx(animationFxSet.m_FXList[index], fxType);
                if (fx != null)
                {
                    lists.Add(fx);
                }
            }
            // && binds tighter than ||, so the special effect plays for entities that are neither
            // player nor pet, for pets with mPlayerSlot 0, or when the dataset id is 0. A player,
            // or a pet with non-zero mPlayerSlot, that has a non-zero dataset id skips it.
            if (!IsPlayer() && !IsPet() || IsMyPet() || GetDatasetId() == 0)
            {
                animationFxSet.PlaySpecialEffect(GetDatasetId());
            }
            return lists;
        }

        //新增特效调用
        public AttachedFX PlayAnimationFx(BattleModule.AnimationFXData animationFx, AttachedFX.TAttachedFxType fxType)
        {
            // Returns null for missing data, or when the manager hands out no FX object.
            if (animationFx == null)
                return null;

            AttachedFX attachedFX = Singleton<CAttachedFxManager>.GetInstance().CreateAttachedFx();
            if (attachedFX == null)
            {
                return null;
            }
            // msTmpBuildInfo is static and shared, so it is reset and filled just before Create
            // reads it by reference.
            AttachedFX.msTmpBuildInfo.Reset();

            EntityType entityType = GetEntityType();
            // Mounts use the effect weight configured for users.
            if (entityType == EntityType.Mount)
                entityType = EntityType.User;

            var fxScale = Singleton<FxManager>.GetInstance().GetEntityTypeFxWeight(entityType);
            AttachedFX.msTmpBuildInfo.CfgData = animationFx;
            attachedFX.Create(this, ref AttachedFX.msTmpBuildInfo, fxType, fxScale);
            return attachedFX;
        }

        //清除虚拟属性树
        public void ClearVPTree()
        {
            // Zeroes both the current and the previous value of child 13, so a later dispatch of
            // that property reads 0 for both; an invalid leaf makes it return without writing.
            long propLeaf1 = ZenraLix.DBRoot.GetInstance().GetChildLeaf(mDBEntry, 13);//13 坐骑
            if (!ZenraLix.DBRoot.CheckLeafNode(propLeaf1))
            {
                return;
            }
          
            ZenraLix.DBRoot.GetInstance().SetValue64(propLeaf1, 0);
            ZenraLix.DBRoot.GetInstance().SetOldValue64(propLeaf1, 0);
        }

        /// <summary>
        /// Static: one builder for all entities, recreated by every Init and used by
        /// GetAnimationSheet.
        /// </summary>
        protected static StringBuilderEx mTmpStringBuffer;

        protected string mManagerKey;

        protected SkinnedMeshRenderer[] mSkinnedMeshRenderers = new SkinnedMeshRenderer[8];

        //当前动作音频记录
        protected AudioManager.AudioInof mCurAnimationAudio = null;

        // Child 
        protected WingEntity mWing;

        /// <summary>
        /// When set, RefreshHeadOffset lifts this entity by half the mount's head offset, and
        /// UpdateChildAnimation drives the mount's animation.
        /// </summary>
        protected MountEntity mMountEntity;
        protected bool m_StaRestMount;
        protected float m_MountRestTime;

        /// <summary>
        /// Low 32 bits of the PvP property; mDungeomId below holds the high 32 bits. Both are
        /// public and zeroed by InitCommon.
        /// </summary>
        public uint mPvpClamp;//PVPClamp
        public uint mDungeomId;//城战的index of city
        /// <summary>
        /// Set from the ArcID property by UpdateVisualPropertyEntityID.
        /// </summary>
        public long mEntityID;
        protected float mfCurrentGroundHeight;
        protected string mDefaultManagerKey;
        /// <summary>
        /// Mini-client state: mUseDefault is true while CheckRes has switched to default resources,
        /// mMiniComplete turns true when OnMiniComplete fires, and mMiniRegId holds the
        /// registration id, with 0 meaning none.
        /// </summary>
        protected bool mUseDefault;
        protected bool mMiniComplete;
        protected ulong mMiniRegId = 0;
        /// <summary>
        /// Cleared by EngineRemove.
        /// </summary>
        protected bool mForceHide = false;
    }

}
