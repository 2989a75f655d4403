/*
 * Shared entity logic for the user's character, other players and NPCs. It holds per-character
 * stats, movement, flight and mount state, FX lists, and static scratch buffers shared by every
 * instance. Init allocates the containers once and Reset clears them; both finish with InitCommon,
 * which restores the scalar defaults. BuildEntity runs LogicBuild and then EngineBuild, which
 * picks a spawn type from the sheet and wires the visual-property and property-change callbacks.
 * Each frame one of the update methods runs. Until the entity is Ready and has its first position,
 * they only flush queued stages through ApplyAllStage; after that they advance position,
 * animation, FX and shadows.
 */
using System;
using System.Collections.Generic;
using Common;
using BellaZo;
using UnityEngine;
using Mathf = UnityEngine.Mathf;
using T3GameClient;
using BattleModule;
using static xyjClient;
namespace T3GameClient
{
    public partial class CharacterEntity : EntityCL
    {
        /****************************************************
         *主角/玩家/npc共用的entity类。
         ***************************************************/
        protected const float cChangeDirAngleSpeed = 720.0f;
        private const float c_RestHeightAdjustH = 0.5f;
        private const float c_LowHeightAdjustH = 0.5f;
        private const float c_HighHeightAdjustH = 1.0f;

        private const float c_FlyLowHeight = 1.0f;
        private const float c_FlyHighHeight = 5.5f;
        private const float c_FlyHeightAcc = 29.4f;
        //初始挂载(未下坐骑)时间
        private const float C_INIT_MOUNT_TIME = 0.2f;

        private const float MIN_MOVE_DIS = 0.001f;
        private const float MAX_MOVE_DIS = 12.0f;

        public bool mPlayBlockRun = false;
        public float mPlayBlockRunTime = 0.0f;
        public float C_PlayBlockRunDuration = 0.5f;

        private const int MAX_LEFT_STAGES_CNT = 30;
        protected UnityEngine.Shader mSrcShader;
        public bool mIsReturnAlpha = false;
        protected float m_fHardStraight = -1f;
        protected Vector2 mLastMovePosition = Vector2.zero;
        protected ExCharacterStaticWeapon mWeapon = null;
        private bool HasWeapon = false;
        private ObjectTrail objTrail;

        const float MAX_POSITION_MOVE_DELAY = 5.0f;
        const int C_EQUIP_QUALITY_ANIMATIONFXSET_ID = 3458;      //装备品质动画特效id
        private const float DEAD_LIFE_BAR_INIT_TIME = 7.6f;
        private const float SHOW_LIFE_BAR_TIME = 8.0f;
        private const float SYN_VPB_INTERVAL = 4.0f;
        //当前毒状态下颜色
        protected Color mOldColor;
        //等级
        protected byte mLevelValue;
        //经验
        protected long mExpValue;
        //下一等级的要求经验
        protected long mMaxExpValue;
        //Vip等级
        protected byte mVipLevelValue;
        //Vip经验
        protected long mVipExpValue;
        //真气
        protected long mZhenQiValue;
        //精力
        protected int mEnergy;
        //最大精力
        protected int mMaxEnergy;
        //购买精力次数
        protected int mBuyEnergyTimes;
        //购买精力消耗元宝
        protected int mBuyEnergyPrice;
        //可领取好友赠送精力次数
        protected int mFriendGetEnergyTimes;
        //可赠送好友精力次数
        protected int mGiveEnergy2FriendNum;
        //活力
        protected int mVitality;
        //最大活力
        protected int mMaxVitality;
        //灵气
        protected int mLingQiValue;
        //友好度
        protected int mFriendValue;
        //充值元宝数
        protected int mRushValue;
        //帮派俸禄
        protected int mGuildSalary;
        //帮派贡献
        protected int mGuildContribution;
        //帮派资金
        public int mGuildAssets;
        //声望
        public int mRenown;
        //功勋
        public int mExploit;
        //武道点
        public int mQiLi;
        //pvp积分
        public int mPvPScore;
        //pvp荣誉值
        public uint mPvPHonor;
        //坚壁清野花费
        protected int mRecoverMedicinePrice;
        //功法修炼值
        protected int mSkillCultivationValue;
        //重力
        private float mGravity;
        //速度
        public float mSerSpeed;
        //行走移动速度
        public float mWalkSpeed;
        protected float mRunSpeed;
        protected float mCurMoveSpeed;
        protected float mSpeedModifer;

        protected string mAnimConfig;
        protected GameObject mBlackShadow;
        protected ProjectorShadow mShadowComponent = null;
        protected ProjectorShadow mSelectEffect = null;  //选中缸人底下的特效
        //垂直速度
        protected float mfVerticalSpeed;
        protected float mfUpMoveTime = 0f;
        protected float mfHitFlyStartAddHeight = 0f;
        protected float mfFlyStartHeight = 0f;
        protected float mfFlyStartTimePoint = 0f;

        protected bool mIsFly = false;
        protected float mfFlyHeight = 0f;
        protected bool mIsHitFly = false;
        protected EmHitFlyStatus mHitFlyStatus = EmHitFlyStatus.None;

        public float mfCurChargeSpd = 0f;
        public float mfCurHitBackSpd = 0f;

        protected float m_fWalkFrontTimePoint = 0;
        protected float m_fWalkFrontDis = 0;  //自动靠近的offset距离
        protected bool m_bWalkFront = false;

        public EmAllowMoveType m_AllowMoveType = EmAllowMoveType.CannotMove;
        // 下坐骑的起飞状态
        public EMountFlyState m_MountFlyState = EMountFlyState.eMFS_None;
        // 这两个参数是计算坐骑挂载高度的
        private float m_EndToHeight = 0.0f;
        private float m_MountFlyHeight = 0f;
        private float m_fFlyHeightSpd = 0.0f;

        //entity加载完成时间,此时间用于角色清除buff参考
        protected float mfEntityCreateTime = 0.0f;
        protected bool mIsInitMount = false;
        public bool IsInitMount
        {
            get { return mIsInitMount; }
            set { mIsInitMount = value; }
        }

        // 上一次显示对话泡泡的时间，防止泡泡刷屏设定的参数
        public int mSSCampType = 0;
        protected float m_fLastDialogTime = 0;
        private bool m_bHighFlag = false;
        public bool HighFlag
        {
            get { return m_bHighFlag; }
        }

        /// <summary>
        /// Both FX lists are created in Init and only cleared in Reset, so Reset must not run on an
        /// entity that has never been through Init.
        /// </summary>
        private List<AttachedFX> mAttachedFXListForCurrentAnim = null;
        private List<AttachedFX> mAttachedFXListToRemove = null;

        protected BuffFXList mBuffFX;
        //aura效果
        private AttachedFX[] mAuraFX = null;

        protected CAttack mCurrentAttack =null;
        /// <summary>
        /// Created once in Init. Reset calls its Reset instead of replacing it, so the same
        /// instance lives for the whole entity.
        /// </summary>
        private CAttackIDSheet mCurrentAttackID = null;
        protected Vector3 mMousePos = new Vector3();
        protected uint mCreateTime = 0;
        protected bool mIsPlayDeath = false;

        public float mAttackTime = 0;
        protected bool mIsPreShowSkillExpressionSucess = false;
        protected int mAttackMode = 0;
        protected int mAttackTargetType = 0;
        public GameObject BlackShadow { get { return mBlackShadow; } }

        /// <summary>
        /// Does nothing while no shadow object exists. Unity's implicit bool conversion also treats
        /// a destroyed shadow object as false.
        /// </summary>
        public void shdowShadow(bool shadow)
        {
            if (mBlackShadow)
            {
                mBlackShadow.SetActive(shadow);
            }
        }
        protected long mGuild = 0;
        public long GuildId
        {
            get { return mGuild; }
        }
        protected bool mFirstUpdateVisual = true;

        protected CStageSet mStages;
        private double mDeathTime = 0.0f;
        private Vector3 mHitPos = new Vector3();
        private bool mHitBreak = false;
        /// <summary>
        /// Seconds derived from ClientTime's tick count (milliseconds / 1000). It is refreshed each
        /// time an update flushes stages before the entity is ready, and again in EngineBuild.
        /// </summary>
        private double mLastFrameTime = 0.0f;

        protected Vector3 mFirstPos = new Vector3();
        protected float mDist2FirstPos;
        protected Vector3 mDestPos = new Vector3();
        protected float mDist2DestPos;
        protected uint mChargePosTick;


        protected Common.EmMoveType mCurMoveType = Common.EmMoveType.Normal;
        protected Propertis mProperties;

        private UnityEngine.Shader[] OriginalShaders;
        private float[] HightLightIntension;
		/// <summary>
		/// These statics are shared by every character entity, not kept per instance.
		/// </summary>
		protected static float mFlyHeight = 1.8f;
        protected static float mMaxScale = 2.0f;

        protected static float CombatHitsOverTime = 3.0f;
        protected static ulong[] mVP = new ulong[32];
        protected static QuickList<float> HitTimes = new QuickList<float>();
        /// <summary>
        /// Static scratch vectors shared by all entities. ApplyAllPosStage writes mTempPos and
        /// InitCommon zeroes it, so a value left there by one entity can be overwritten by another
        /// entity's call.
        /// </summary>
        protected static Vector3 mDeltaPos = Vector3.zero;
        protected static Vector3 mTempPos = Vector3.zero;
        protected static Vector3 mTargetPos = Vector3.zero;
        protected static UnionBars mTmpNewValue = new UnionBars();
        protected static UnionBars mTmpOldValue = new UnionBars();

        protected static float mGLocalZ = 1f;
        protected static float mBLocalZ = 1.15f;
        /// <summary>
        /// One builder shared by all entities, so any text built in it must be used before another
        /// entity writes to it.
        /// </summary>
        public static System.Text.StringBuilderEx mDamageText = new System.Text.StringBuilderEx(32);

        private static float sContinueActionInterval = 0.005f;
        private static float sContinueHitInterval = 0.005f;
        private static float sContinueHpInterval = 0.005f;
        private static float sDefaultProjectileSpeed = 15.0f;
        private static float sChargeSpeed = 18.0f;
        private static float sHitBackSpeed = 18.0f;
        private static float sQuickestMoveSpeed = 50.0f;

        protected CharacterSpawn mRide = null;
        protected GameObject mRideObj = null;
        protected bool mIsRide = false;
        /// <summary>
        /// byte.MaxValue marks "no slot" in these pet, mount and rider fields; InitCommon puts
        /// every one of them back to it.
        /// </summary>
        public byte mPetSlot = byte.MaxValue;
        protected byte mMount = byte.MaxValue;
        protected byte mTheoreticalMount = byte.MaxValue;  //上一次挂载坐骑的sheetID 
        protected byte mRider = byte.MaxValue;
        protected byte mTheoreticalRider = byte.MaxValue;
        protected int mMountSheet = 0;

        protected int mCombatHits = 0;
        protected int mLastMaxCombatHits = 0;
        /// <summary>
        /// Starts at the static CombatHitsOverTime value, and InitCommon restores it to that value
        /// on every reset.
        /// </summary>
        protected float mCombatHitsOverTime = CombatHitsOverTime;
        //角色离用户的距离
        float mUserDistance = 0.0f;
        /// <summary>
        /// Returns the value cached by the last UpdateEntityDistance call; reading it does not
        /// recompute the distance.
        /// </summary>
        public float UserDistance
        {
            get { return mUserDistance; }
        }
        private float mLastTime = 0.0f;
        private uint mLastNpcID = 0;

        protected bool m_isDead = false;
        protected float m_isDeadResetTime = 0;

        private float mStandTime = 0.0f;
        //PK标示状态
        private TPkValueType m_PKValueType = TPkValueType.TPkValue_None;
        public TPkValueType PKValueType
        {
            set { m_PKValueType = value; }
            get { return m_PKValueType; }
        }
        protected float m_fLastCheckFriend = 0.0f;
        protected EmFriendShipType m_FriendShipType = EmFriendShipType.EmNone;
        public EmFriendShipType FriendShipType { get { return m_FriendShipType; } }

        protected List<AttachedFX> mEquipQualityStaticFX = null; //品质静态特效

        protected bool m_IsForceStand2Stand1Status = false; // 强制使角色站立状态从stand2变为stand1(狐化状态，骗过攻击等内容需求)
        protected int m_SpecialBattleStatus = 0;
  
        protected Vector3 mLastPosition;
        protected byte mSelectionSlot;

        protected AnimitionChanged m_OnAnimitionChanged = null;

        private bool mIsNeedFirstSynPb;
        private bool mIsShowBar;
        private float mShowLifeBarTime;
        private float m_fSynVpbInterval;
        private int m_nCurPBHp;
        private int m_nCurPBMaxHp;
        private int m_nCurPBActualHp;
        private int m_nCurPBActualMaxHp;
        private List<CFlushLifeBarData> m_LifeBarDataList;
        private bool m_isUseVpbSynHp = true;

        public CharacterEntity()
        {

        }
        ~CharacterEntity()
        {
        }

        /// <summary>
        /// Runs base.Init first, then allocates the per-entity containers: two aura slots, ten
        /// saved shaders, and four highlight values set to -1. InitCommon runs last so the scalar
        /// defaults match what Reset produces.
        /// </summary>
        public override void Init()
        {
            base.Init();

            mCurrentAttackID = new CAttackIDSheet();
            mBuffFX = new BuffFXList(this);
            
            // Fixed at two entries; Reset loops over Length, so changing the size here is enough.
            mAuraFX = new AttachedFX[2];
 
            mAttachedFXListForCurrentAnim = new List<AttachedFX>();
            mAttachedFXListToRemove = new List<AttachedFX>();

            mStages = new CStageSet();
            mBars = new EnttityBars();
            OriginalShaders = new UnityEngine.Shader[10];
            mProperties = new Propertis();

            HightLightIntension = new float[4];
            // Each of the four entries starts at -1; Reset writes the same value back.
            for (int i = 0; i < 4; ++i)
                HightLightIntension[i] = -1.0f;

            InitCommon();
        }

        /// <summary>
        /// Hides buff FX, switches off static FX and removes battle FX before setting mIsHided.
        /// SetEntityComponent later reads that flag to choose the hidden placeholder object.
        /// </summary>
        public override void OnHideObj()
        {
            if (mBuffFX != null)
            {
                mBuffFX.HideFX();
            }
            SwitchAllStaticFxs(false);
            RemoveAllFXAboutBattle();
            mIsHided = true;
        }

        /// <summary>
        /// Shows buff FX again and stops the current animation when CurAnimationIsBrk reports
        /// false. It then adjusts the death pose before static FX come back and the hidden flag
        /// clears.
        /// </summary>
        public override void OnShowObj()
        {
            if (mBuffFX != null)
            {
                mBuffFX.ShowFX();
            }

            if (!CurAnimationIsBrk())
            {
                SetCurAnimationStop();
            }

            AdjustDeathStatus();
            SwitchAllStaticFxs(true);

            mIsHided = false;
        }

        /// <summary>
        /// Returns a used entity to a reusable state without reallocating the containers made in
        /// Init. mVpInfo becomes a new instance, so EngineBuild has to run again to reattach the
        /// visual callbacks. The weapon is reset and dropped, while the shadow component is reset
        /// and kept. Shader slots are nulled but the array itself is kept. InitCommon then restores
        /// the scalar defaults.
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            mAnimationManager.Reset();

            mAnimationSheet = null;
            mCurAnimationSheet = null;

            mAttachedFXListForCurrentAnim.Clear();
            mAttachedFXListToRemove.Clear();

            mBuffFX.Reset();

            mSrcShader = null;
      
            // Each existing aura FX is cleared before its slot is nulled, so its effect does not
            // linger after the entity is reused.
            for (int i = 0; i < mAuraFX.Length; ++i)
            {
                if (mAuraFX[i] != null)
                {
                    mAuraFX[i].Clear();
                    mAuraFX[i] = null;
                }
            }

            for (int i = 0; i < 4; ++i)
                HightLightIntension[i] = -1.0f;

            mCurrentAttack = null;
            mCurrentAttackID.Reset();
            mVpInfo = new VisualPropertyInfo();
            mStages.Reset();
            mBars.Reset();

            mBlackShadow = null;
            mRide = null;
            mRideObj = null;
            if (mWeapon != null)
                 mWeapon.Reset();
            mWeapon = null;
            mProperties.Reset();

            if (mShadowComponent != null)
            {
                mShadowComponent.Reset();
            }

            for (int i = 0; i < OriginalShaders.Length; ++i)
            {
                if (OriginalShaders[i] != null)
                {
                    OriginalShaders[i] = null;
                }
            }

            InitCommon();
        }
        /// <summary>
        /// This field initializer runs GameObject.Find on each entity construction. The result is
        /// null when no root object with that name exists.
        /// </summary>
        private GameObject mAudioMounter = GameObject.Find("/AudioMounter");

        /// <summary>
        /// Zeros every property value and clears buff FX. The ProjectileManager and UserAIManager
        /// calls go to global singletons, so they cancel all projectiles and clear all user AI
        /// state, not just this entity's.
        /// </summary>
        public void ClearBattleData()
        {
            if (mProperties != null)
                mProperties.SetValue(0);

            mBuffFX.Clear();
            ProjectileManager.GetInstance().CancleAllProjectile();
            ProjectileManager.GetInstance().ShutDownUnActivedProjectileImmediately();
            Singleton<UserAIManager>.GetInstance().Clear();

            m_SpecialBattleStatus = 0;
        }

        /// <summary>
        /// Shared by Init and Reset. Gravity becomes 9.8, and the run, walk and current speeds
        /// become Setting.DefoultSpeed while the server speed becomes 0. mAttackTime is stamped
        /// with the current Time.time. mSheet is nulled here, so a later EngineBuild depends on
        /// LogicBuild setting it again.
        /// </summary>
        private void InitCommon()
        {
            mSheet = null;
            mIsPreShowSkillExpressionSucess = false;

            mLevelValue = 0;
            mExpValue = 0;
            mMaxExpValue = 0;
            mVipLevelValue = 0;
            mVipExpValue = 0;
            mGravity = 9.8f;
            mSerSpeed = 0.0f; //默认移动速度为0
            mRunSpeed = Setting.DefoultSpeed;
            mWalkSpeed = Setting.DefoultSpeed;
            mCurMoveSpeed = Setting.DefoultSpeed;
            mSpeedModifer = 1.0f;
            mCurMoveType = Common.EmMoveType.Normal;
            mAnimConfig = string.Empty;
            mIsReturnAlpha = false;
            mEntityStatus = TEntityStatus.None;
            mIsPlayDeath = false;
            mAttackTime = Time.time;
            mMousePos.Set(0.0f, 0.0f, 0.0f);
            mFirstUpdateVisual = true;
            mDeathTime = 0.0f;
            mHitPos.Set(0.0f, 0.0f, 0.0f);
            mLastFrameTime = 0.0f;
            mTempPos.Set(0.0f, 0.0f, 0.0f);
            mFirstPos.Set(0.0f, 0.0f, 0.0f);
            mDist2FirstPos = 0.0f;
            mDestPos.Set(0.0f, 0.0f, 0.0f);
            mDist2DestPos = 0.0f;
            mHeadOffset = 0.0f;
            mCreateTime = 0;
            mCombatHits = 0;
            mLastMaxCombatHits = 0;
            mCombatHitsOverTime = CombatHitsOverTime;
            mIsRide = false;
            mMount = byte.MaxValue;
            mTheoreticalMount = byte.MaxValue;
            mRider = byte.MaxValue;
            mTheoreticalRider = byte.MaxValue;
            mPetSlot = byte.MaxValue;
            mUserDistance = 0.0f;
            m_isDead = false;
            mIsFly = false;
            mfFlyHeight = 0.0f;
            mfVerticalSpeed = 0.0f;

            m_fHardStraight = -1f;
            m_AllowMoveType = EmAllowMoveType.CannotMove;
            mIsShowBar = false;
            mHitFlyStatus = EmHitFlyStatus.None;
            mfCurChargeSpd = 0.0f;
            mfCurHitBackSpd = 0.0f;
            mfHitFlyStartAddHeight = 0.0f;
            m_fWalkFrontTimePoint = 0.0f;
            mfFlyStartTimePoint = 0.0f;
            PKValueType = TPkValueType.TPkValue_None;
            // The list is created only once and kept across resets; its contents are not cleared
            // here.
            if (mEquipQualityStaticFX == null)
                mEquipQualityStaticFX = new List<AttachedFX>();

            m_bWalkFront = false;
            m_bHighFlag = false;

            m_MountFlyState = EMountFlyState.eMFS_None;
            mSSCampType = 0;
            IsInitMount = false;
            mGuild = 0;
            m_FriendShipType = EmFriendShipType.EmNone;
            m_fLastCheckFriend = 0;

            m_IsForceStand2Stand1Status = false;
            m_SpecialBattleStatus = 0;
        }

        /// <summary>
        /// Maps camp types 1, 2 and 3 to the localized strings "SSCamp1" to "SSCamp3". Every other
        /// value, including the default 0, falls through to the "Non" key.
        /// </summary>
        public string GetCurCampName()
        {
            switch (mSSCampType)
            {
                case 1:
                    return GalsaTix.StringManagerParser.instance().GetStaticStringVal("SSCamp1");
                case 2:
                    return GalsaTix.StringManagerParser.instance().GetStaticStringVal("SSCamp2");
                case 3:
                    return GalsaTix.StringManagerParser.instance().GetStaticStringVal("SSCamp3");
                default:
                    return GalsaTix.StringManagerParser.instance().GetStaticStringVal("Non");
            }
        }

        public override void Dispose()
        {

        }
        /// <summary>
        /// mActive is stored even when no instance object exists yet; only an existing object is
        /// toggled.
        /// </summary>
        public override void SetActive(bool b)
        {
            mActive = b;
            if (GetInstance().InstanceObject != null)
            {
                GetInstance().InstanceObject.SetActive(b);
            }
        }

        /// <summary>
        /// Flushes queued stages on every call, even when the entity is ready. It returns false
        /// until the entity is Ready and its first position has arrived; after that it updates FX
        /// only, with no position or animation step.
        /// </summary>
        public override bool OnUnvisbleUpdate(float deltaTime)
        {
            mLastFrameTime = ((float)ClientTime.GetInstance().TickTime) / 1000.0f;
            ApplyAllStage();
            if (mEntityStatus != TEntityStatus.Ready || mIsFirstPos)
            {
                return false;
            }

            UpdateFX();
            return true;
        }

        public override bool OnHideObjUpdate(float deltaTime)
        {
            bool retT = false;
            // Setting.UseNewUpdateWay chooses between the two hidden-object update paths below.
            if (Setting.UseNewUpdateWay)
            {
                retT = NewHideObjUpdate(deltaTime);
            }
            else
            {
                retT = OldHideObjUpdate();
            }

            return retT;
        }
        /// <summary>
        /// Mirrors OnUnvisbleUpdate, applying stages every frame and then FX once ready, and
        /// additionally ticks the shadow and selection effect.
        /// </summary>
        private bool OldHideObjUpdate()
        {
            mLastFrameTime = ((float)ClientTime.GetInstance().TickTime) / 1000.0f;
            ApplyAllStage();
            if (mEntityStatus != TEntityStatus.Ready || mIsFirstPos)
            {
                return false;
            }

            UpdateFX();

            if (mShadowComponent != null)
            {
                mShadowComponent.OnUpdate();
            }

            if (mSelectEffect != null)
            {
                mSelectEffect.OnUpdate();
            }           
            return true;
        }
        /// <summary>
        /// Stages are flushed only while the entity is not ready. Once ready, it advances position
        /// and mount state but skips FX and animation, then ticks the shadow and selection effect.
        /// </summary>
        private bool NewHideObjUpdate(float deltaTime)
        {
            if (mEntityStatus != TEntityStatus.Ready || mIsFirstPos)
            {
                mLastFrameTime = ((float)ClientTime.GetInstance().TickTime) / 1000.0f;
                ApplyAllStage();
                return false;
            }

            OnUpdatePosition(deltaTime);
            UpdateMountState(deltaTime);

            if (mShadowComponent != null)
            {
                mShadowComponent.OnUpdate();
            }

            if (mSelectEffect != null)
            {
                mSelectEffect.OnUpdate();
            }
            return true;
        }
        /// <summary>
        /// Captures the visibility flag before the base class updates it and acts only on an
        /// invisible-to-visible change. It then reapplies mPosition and resets the shadow projector
        /// at the current position.
        /// </summary>
        public override void OnUpdateEntityVisible()
        {
            bool oldIsVisible = IsVisible;
            base.OnUpdateEntityVisible();

            if (oldIsVisible == true)
            {
                return;
            }
            if (mShadowComponent != null && IsVisible == true)
            {
                SetPosition(mPosition);
                mShadowComponent.Reset();
            }
        }

        /// <summary>
        /// Runs the shared per-frame steps in a fixed order: friendship check, jump, hit-fly,
        /// attack walk-front, life bar, then dead-flag reset.
        /// </summary>
        public override void OnUpdateCommon()
        {

            UpdateFriendShipWithUser();

            UpdateJump();
            UpdateHitFly();
            UpdateAttackWalkFront();
            ShowLifeBarUpdate();
            ResetDeadFlagUpdate();
        }

        public float UpdateEntityDistance()
        {
            float x = Mathf.Abs(UserEntity.UserPostion.x - mPosition.x);
            float z = Mathf.Abs(UserEntity.UserPostion.z - mPosition.z);
            mUserDistance = Mathf.Max(x, z);

            return mUserDistance;
        }

        /// <summary>
        /// Visible-entity path: while not ready it only flushes stages. Once ready it runs
        /// position, animation manager, FX, shadow and selection effect in that order, and stages
        /// are no longer applied here.
        /// </summary>
        public override bool OnUpdate(float deltaTime)
        {
            
            if (mEntityStatus != TEntityStatus.Ready || mIsFirstPos)
            {
                mLastFrameTime = ((float)ClientTime.GetInstance().TickTime) / 1000.0f;
                ApplyAllStage();
                return false;
            }

            OnUpdatePosition(deltaTime);       
            mAnimationManager.OnUpdate();               
            UpdateFX();

            if (mShadowComponent != null)
            {
                mShadowComponent.OnUpdate();
            }

            if (mSelectEffect != null)
            {
                mSelectEffect.OnUpdate();
            }
            return true;
        }

        public override string GetHalfAtlas()
        {
            return string.Empty;
        }
        public override string GetHalfIcon()
        {
            return string.Empty;
        }
        /// <summary>
        /// Each call asks the spawn to generate a new object; it returns null when no spawn exists.
        /// </summary>
        public override GameObject GetAvatarInstance()
        {
            if (mCharacterSpawn == null) return null;
            return mCharacterSpawn.Generate();
        }
        /// <summary>
        ///最开始创建是logic的创建。 
        /// </summary>
        public override bool BuildEntity(byte slot, EntitySheet entitySheet)
        {
            try
            {
                mfEntityCreateTime = Time.time;
                LogicBuild(slot, entitySheet);
                if (Global.IsRobot())
                {
                    return true;
                }

                return EngineBuild();
            }
            catch (Exception e)
            {
                Debug.LogWarning("CharacterBuildEntity: " + e.ToString());
            }
            return false;
        }

        /// <summary>
        /// Requires mSheet to be set by LogicBuild. If the base build fails, it stops there. FX
        /// sheets return right after the base build, with no spawn and no callbacks. An existing
        /// spawn is reused; otherwise the sheet type decides between an NPC spawn, a player spawn
        /// and a pet NPC spawn. An unknown type logs an error, leaves the spawn null and still
        /// returns true.
        /// </summary>
        public override bool EngineBuild()
        {
            mSheetId = mSheet.sheetID;

            mLastFrameTime = ((float)ClientTime.GetInstance().TickTime) / 1000.0f;

            if (!base.EngineBuild())
                return false;

            if (mSheet.mSheetType == EntitySheet.ESheetType.eST_Fx)
            {
                return true;
            }

            if (mCharacterSpawn == null)
            {
                switch (mSheet.mSheetType)
                {
                    case EntitySheet.ESheetType.eST_Creature:
                        mCharacterSpawn = new NPCSpawn(GetNPCType());
                        break;
                    case EntitySheet.ESheetType.eST_RaceStates:
                        mCharacterSpawn = new PlayerSpawn();
                        break;
                    case EntitySheet.ESheetType.eST_Pet:
                        mCharacterSpawn = new NPCSpawn(NPCType.Pet);
                        break;
                    default:
                        Debug.LogError("mSheetType===" + mSheet.mSheetType);
                        break;
                }
            }

            if (mCharacterSpawn != null)
            {
                mCharacterSpawn.Build(mSheet);
                mCharacterSpawn.SetSlot(mSlot, GetDatasetId());
            }

            // reinited the visual call back fun
            mVpInfo.OnUpdateShowInfo = UpdateShowInfo;
            mVpInfo.OnChangeEquipmentInfo = ChangeEquipmentInfo;
            mVpInfo.OnChangeWeaponInfo = ChangeWeaponInfo;
            mVpInfo.OnChangeWingInfo = ChangeWingInfo;
            mVpInfo.OnChangeMountInfo = ChangeMountInfo;
            mVpInfo.OnChangeMountFlyState = ChangeMountFlyStateVPB;
            mProperties.OnPropertyChanged = PropertyChanged;

            // Queued stages are discarded here, so stages queued before EngineBuild are never
            // applied.
            if (mStages != null)
            {
                mStages.Reset();
            }


            return true;
        }

        /// <summary>
        /// Lists the 26 state properties that may carry a buff effect; PropertyChanged uses it to
        /// decide whether to look up buff FX.
        /// </summary>
        private bool IsHaveEffectState(TProperty property)
        {
            switch (property)
            {
                case TProperty.isGiddyState:
                case TProperty.isSleepState:
                case TProperty.isConfusionState:
                case TProperty.isSlientState:
                case TProperty.isTieState:
                case TProperty.isFastenState:
                case TProperty.isFoxState:
                case TProperty.isStoneState:
                case TProperty.isBlindState:
                case TProperty.isPhysicalAvoidState:
                case TProperty.isMagicAvoidState:
                case TProperty.isInvincibleState:
                case TProperty.isReverseDamageState:
                case TProperty.isReflectDamageState:
                case TProperty.isTransformationHP:
                case TProperty.isEnchanceDmgToMonster:
                case TProperty.isIceState:
                case TProperty.isPoisonState:
                case TProperty.isElectricityState:
                case TProperty.isFireState:
                case TProperty.isWindState:
                case TProperty.isLigthState:
                case TProperty.isFancyState:
                case TProperty.isWhirlWindStateP1:
                case TProperty.isWhirlWindStateM1:
                case TProperty.isInvincibleNoWordState:
                    return true;
                default:
                    break;
            }

            return false;
        }

        /// <summary>
        /// Properties outside 0..63 are ignored. For a listed state, the buff config ID is 3001 +
        /// (property - 32). For example, a property value of 40 looks up buff 3009, and that buff's
        /// show ID is added to or removed from the buff FX as the flag turns on or off. The switch
        /// below then mirrors certain flags into fields; invincible and fox states get both the FX
        /// and the flag update.
        /// </summary>
        private void PropertyChanged(TProperty property, bool value)
        {
            if ((int)property < 0 || (int)property > 63)
                return;

            
            if (IsHaveEffectState(property))
            {
                int state = 3001 + (int)(property - 32);
                //是否存在特效
                BattleModule.BUFFData cfg = BattleDataManager.GetInstance().GetConfigData(BattleCfgType.Buff, state, 0) as BattleModule.BUFFData;
                if (cfg != null)
                {
                    if (value)
                    {
                        mBuffFX.AddOtherBuffFx(this, cfg.m_nShowID);
                    }
                    else
                    {
                        mBuffFX.RemoveOtherBuffFx(this, cfg.m_nShowID);
                    }
                }
            }

            switch (property)
            {
                case TProperty.isSelectable:
                    mSelectable = value;
                    break;
                case TProperty.isChargeable:
                    mChargeable = value;
                    break;
                case TProperty.isAttackable:
                    mAttackable = value;
                    break;
                case TProperty.isInvincibleState:    //isInvincibleState  全身充满金黄色的气不可攻击
                    mInvincible = value;
                    break;
                case TProperty.isInvincibleNoWordState:   //isInvincibleNoWordState  身上发出灼热光波  仍然可以攻击  只是飘字和伤害被屏蔽
                    mInvincibleNoWord = value;
                    break;
                case TProperty.isFoxState:
                    m_IsForceStand2Stand1Status = value;
                    break;
            }
        }

        /// <summary>
        /// Server-side child slots resolve through GetEntity and all other slots through
        /// GetObjEntity. Children that cannot be found are skipped.
        /// </summary>
        public virtual void CheckAllChildEntityAttach()
        {
            EntityCL child = null;
            for (int i = 0; i < mChildren.Length; i++)
            {
                if (mChildren[i].mEntityType == ESlotType.Server)
                {
                    child = EntityManager.GetInstance().GetEntity(mChildren[i].mSlotID);
                }
                else
                {
                    child = EntityManager.GetInstance().GetObjEntity(mChildren[i].mSlotID);
                }
                if (child != null)
                {
                    child.UpdateEntityAttach();
                }
            }
        }

        /// <summary>
        /// Moves the collider centre down by half of flyHeight and grows its height by flyHeight,
        /// so the top stays put and the bottom extends down. Example: height 2, centre y 1,
        /// flyHeight 1 gives centre 0.5 and height 3, so the span changes from 0..2 to -1..2.
        /// Repeated calls add up, since nothing restores the old size.
        /// </summary>
        public void UpdateColliderHeight(float flyHeight)
        {
            CharacterController collider = mInstance.InstanceObject.GetComponent<CharacterController>();
            if (collider == null)
            {
                return;
            }
            float oldHeight = collider.height;
            Vector3 oldCenter = collider.center;
            //碰撞盒中心点当前高度
            oldCenter.Set(collider.center.x, collider.center.y - flyHeight / 2, collider.center.z);
            collider.center = oldCenter;

            collider.height = oldHeight + flyHeight;
        }

        /// <summary>
        /// Creates and registers the instance object only when none exists yet. A hidden entity
        /// uses a pooled "TemObj" or a hidden spawn and gets fixed skinned-mesh bounds. A visible
        /// entity may take a pooled object by mManagerKey before falling back to generating one. It
        /// then links the object to the scene, computes bounds, scale and head offset, resets or
        /// adds the tracker, and raises GEEntityInstanceCreated with the slot.
        /// </summary>
        public virtual void SetEntityComponent()
        {
            if (GetInstance().InstanceObject == null)
            {
                GameObject RealGameObject = null;

                if (mIsHided || mForceHide)
                {
                    RealGameObject = CharacterSpawnManager.GetInstance().GetGameObjectFromList("TemObj");
                    if (RealGameObject == null)
                    {
                        RealGameObject = mCharacterSpawn.Generate(mIsHided || mForceHide);
                    }
                    if (RealGameObject == null)
                    {
                        return;
                    }
                    SkinnedMeshRenderer ren = RealGameObject.GetComponent<SkinnedMeshRenderer>();
                    if (null != ren)
                    {
                        ren.localBounds = GetSkinnedMeshRendererBounds();
                    }
                }
                else
                {
                    // The pooled-object path is taken for entities that are not an NPC, the user
                    // or a pet, or when the spawn reports CharacterSoIsNull.
                    if ((!IsNPC() && !IsUser() && !IsPet()) || mCharacterSpawn.CharacterSoIsNull())
                    {
                        RealGameObject = CharacterSpawnManager.GetInstance().GetGameObjectFromList(mManagerKey);

                        if (RealGameObject != null && mCharacterSpawn != null)
                        {
                            mCharacterSpawn.SetBoneData(RealGameObject);
                            PlayerEntity pPlayerEntity;
                            pPlayerEntity = this as PlayerEntity;
                            if (pPlayerEntity != null)
                            {
                                int count = RealGameObject.transform.childCount;
                                for (int i = 0; i < count; i++)
                                {
                                    Transform child = RealGameObject.transform.GetChild(i);
                                    if (null != child.gameObject.renderer)
                                    {
                                        // Reading renderer.material gives this renderer its own
                                        // material copy, so the recolouring only affects this
                                        // object.
                                        Material material = child.gameObject.renderer.material;
                                        uint styleId = 0;
                                        // The child named "hair" takes the hair style ID and every
                                        // other child the cloth style ID. A style ID of 0 skips
                                        // recolouring. The R, G and B channel colours go to
                                        // indices 0, 1 and 2.
                                        if (child.name == "hair")
                                        {
                                            styleId = mVpInfo.HairStyleID;
                                        }
                                        else
                                        {
                                            styleId = mVpInfo.ClothStyleID;
                                        }
                                        if (styleId != 0)
                                        {
                                            ColorConfInfo info = Singleton<CreatePlayerManager>.GetInstance().GetColorInfo(styleId);
                                            if (info != null)
                                            {
                                                mCharacterSpawn.ChangeMatColor(material, info.m_RChannelColor, 0);
                                                mCharacterSpawn.ChangeMatColor(material, info.m_GChannelColor, 1);
                                                mCharacterSpawn.ChangeMatColor(material, info.m_BChannelColor, 2);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Falls back to generating a new object when no pooled one was found; only the
                    // user and players record the spawn's bone name.
                    if (RealGameObject == null)
                    {
                        RealGameObject = mCharacterSpawn.Generate(mIsHided || mForceHide);
                        if (IsUser() || IsPlayer())
                        {
                            mBoneName = mCharacterSpawn.GetBoneName();
                        }
                    }
                }
                // With no object at this point, nothing is linked and no creation event is raised.
                if (RealGameObject == null)
                {
                    return;
                }
                GetInstance().Cast(RealGameObject, true);
                CharacterSpawnManager.GetInstance().AddCharacterDataToRoot(RealGameObject);
            }
            Singleton<SceneObjManager>.GetInstance().Link(GetInstance().InstanceObject, this);

            ComputBound(GetInstance().InstanceObject, GetInstance().Renderers);

            SetOriginalScale(GetInstance().InstanceObject.transform.localScale);
            RefreshFinalScale();
            RefreshHeadOffset();

            CharacterGameObjectTracker go = GetInstance().InstanceObject.GetComponent<CharacterGameObjectTracker>();
            if (go != null)
            {
                go.Reset();
            }
            else
            {
                GetInstance().InstanceObject.AddComponent<CharacterGameObjectTracker>();
            }

            ClientEvent ev = ClientEventManager.GetInstance().AddEvent(GameEventID.GEEntityInstanceCreated);

            if (ev != null)
            {
                ev.SetID(GameEventID.GEEntityInstanceCreated);
                ev.AddParameter(mSlot);
            }
        }

        /// <summary>
        /// Inits the visual data.
        /// </summary>
        protected void InityNewObject()
        {
            if (GetInstance().InstanceObject == null)
            {
                return;
            }
            if (mAnimationManager != null)
            {
                mAnimationManager.OnInit(this, GetInstance().InstanceObject);
            }

            if (GetInstance().InstanceObject != null)
            {
                if (GetInstance().InstanceObject.renderer != null)
                {
                    mSrcShader = GetInstance().InstanceObject.renderer.material.shader;
                }
            }

            // Compute Bound

            ComputBound(GetInstance().InstanceObject, GetInstance().Renderers);

            SetOriginalScale(GetInstance().InstanceObject.transform.localScale);
            RefreshFinalScale();
            RefreshHeadOffset(); //计算头上文字高低

            CharacterGameObjectTracker go = GetInstance().InstanceObject.GetComponent<CharacterGameObjectTracker>();
            if (go != null)
            {
                go.Reset();
            }
            else
            {
                GetInstance().InstanceObject.AddComponent<CharacterGameObjectTracker>();
            }
        }
        /// <summary>
        /// Applies every queued stage in list order with the flag set to true, then resets the set,
        /// so each queued stage is applied once.
        /// </summary>
        public void ApplyAllStage()
        {
            List<CStage> stage = mStages.GetStageList();
            for (int i = 0; i < stage.Count; i++)
            {
                ApplyStage(stage[i], true);
            }
            mStages.Reset();

        }

        /// <summary>
        /// Scans the queued stages for position data and skips null entries. Each stage that has a
        /// position overwrites the shared mTempPos and has property 0 removed, so the last one in
        /// the list wins. The stages stay queued, and SetPosition runs once at the end only if a
        /// position was found.
        /// </summary>
        public void ApplyAllPosStage()
        {
            CStage s = null;
            List<CStage> stage = mStages.GetStageList();
            bool hasPosition = false;
            for (int i = 0; i < stage.Count; i++)
            {
                s = stage[i];
                if (null == s) continue;
                if (s.GetPosition(ref mTempPos))
                {
                    hasPosition = true;
                    s.RemoveProperty(0u);
                }
            }

            if (hasPosition)
            {
                SetPosition(mTempPos);
            }
        }
    }
}
