/*
 * Places one pooled particle effect relative to a game entity and keeps it there. Create reads the
 * effect's stick mode from its config and works out a spawn point from a bone, a weapon, a
 * collider top or the entity's position. It then asks FxManager for a particle instance at that
 * point. Update moves the instance each frame for the modes that are not parented to a transform,
 * and Clear or Dispose detach the instance and hand it back to FxManager. Callers such as BuffFX
 * count down mPlayDelay and call Play.
 */
using UnityEngine;
using System;
using Common;
using T3GameClient;
using BattleModule;
using System.Text;

public class AttachedFX : IDisposable, IPooledObjSupporter
{
    /// <summary>
    /// Sentinel stored in mPlayDelay once Play has run; IsPlayingOrPlayed tests for this same
    /// value.
    /// </summary>
    private const float PlayedConstVar = -1f;
    
    /// <summary>
    /// Creation parameters passed by reference to Create, which overwrites StickOffset with the
    /// offset from the config.
    /// </summary>
    public struct BuildInfo
    {
        public AnimationFXData CfgData;
        public StickModeData StickMode;
        public Vector3 StickOffset;
        public Matrix4x4 StaticMatrix;
        public float TimeOut;
        public double StartTime;
        public float DelayBeforeStart;

        /// <summary>
        /// Restores a 5-second TimeOut default; StaticMatrix is left as it was.
        /// </summary>
        public void Reset()
        {
            CfgData = null;
            StickMode = null;
            StickOffset.Set(0, 0, 0);
            TimeOut = 5.0f;
            StartTime = 0;
            DelayBeforeStart = 0.0f;
        }
    }

    /// <summary>
    /// Scratch values shared by every caller, so their contents hold only until the next caller
    /// overwrites them.
    /// </summary>
    public static BuildInfo msTmpBuildInfo = new BuildInfo();
    public static AnimationFxSet msAnimationFxSet = new AnimationFxSet();
    public static StringBuilderEx mTempString = new StringBuilderEx();

    public enum TAttachedFxType
    {
        SkillFx = 0,
        StaticFx,

        None,
    }
	
    /// <summary>
    /// A Slot of 255 marks an unset target, and IsValid checks nothing but the slot.
    /// </summary>
    public struct TargeterInfo
    {
        public byte Slot;    // the target slot
        public StickModeData StickMode;
        public Vector3 StickOffset;
        public Vector3 DefaultPos;
        public int TargeterBoneId;
        public Vector3 TargeterPos;

        public void Reset()
        {
            Slot = 255;
            StickMode = null;
            StickOffset.Set(0, 0, 0);
            DefaultPos.Set(0, 0, 0);
            TargeterPos.Set(0, 0, 0);
            TargeterBoneId = -1;
        }

        public bool IsValid()
        {
            return Slot != 255;
        }
    }

    /// <summary>
    /// Bone the effect is tied to, taken from the entity's bone lookup and cast to a byte; 255
    /// means no bone, and Update then falls back to the entity position.
    /// </summary>
    public byte UserBoneID = 255;
	
    protected T3GameClient.EParticleCreatorType mCreatorType;

    public T3GameClient.EParticleCreatorType creatorType
    {
        get
        {
            return mCreatorType;
        }

        set
        {
            mCreatorType = value;
        }
    }

    public ParticleInstance FX;
    public AnimationFXData AniFX;
    public Vector3  SpawnPos;  // Whenif you use Spawn Mode, 
    public double    SpawnTime;
    public double TimeOutDate;  // not TimeOut use TimeOutDate
    public EStickMode StickMode;
    public Vector3 Offset;
    public byte TargeterUserBoneID;
    /// <summary>
    /// Seconds left before Play should run. Create sets it from the config's milliseconds,
    /// BuffFX.UpdateFX counts it down, and Play replaces it with the -1 sentinel.
    /// </summary>
    public float mPlayDelay;
    /// <summary>
    /// Set while the instance reports no positive duration plus lifetime, so the timeout still
    /// needs correcting once it does.
    /// </summary>
    public bool mNeedAdjustParticleDuration = false;


    public AttachedFX()
    {
        Clear();
    }

    ~AttachedFX()
    {
    }

    /// <summary>
    /// True once Play has stored the -1 sentinel in mPlayDelay.
    /// </summary>
    public bool IsPlayingOrPlayed()
    {
		return mPlayDelay == -1f;
    }

    /// <summary>
    /// The sentinel is stored even when there is no instance, so an effect that failed to create is
    /// not tried again on every frame.
    /// </summary>
    public void Play()
    {
        if (FX != null)
        {
            FX.creatorType = creatorType;
            FX.Play();
        }

        mPlayDelay = AttachedFX.PlayedConstVar;
    }

    /// <summary>
    /// Returns the instance to the pool through Clear, then puts every placement field back to its
    /// unset value, which is 255 for both bone IDs.
    /// </summary>
    public virtual void Reset()
    {
        Clear();
        SpawnPos.Set(0, 0, 0);
        SpawnTime = 0;
        TimeOutDate = 0;
        StickMode = EStickMode.None;
        UserBoneID = 255;
        Offset.Set(0,0,0);
        TargeterUserBoneID = 255;
        mPlayDelay = 0f;
        mNeedAdjustParticleDuration = false;
    }

    public void Dispose()
    {
		if (FX != null)
		{
			// Detaches and stops the instance before returning it to the FxManager pool, as Clear
			// does.
			if (FX.InstanceObject != null)
			{
				FX.InstanceObject.transform.parent = null;
			}
			FX.Stop();
			Singleton<FxManager>.GetInstance().AddFX(FX, 0);
			FX = null;
		}
    }

    /// <summary>
    /// Releases any previous instance before building, because the four-argument overload assigns
    /// FX without releasing the old one.
    /// </summary>
    public void Create(EntityCL parent, ref BuildInfo buildInfo, TAttachedFxType fxType, int fxWeight = 10)
    {
        Clear();

        if (buildInfo.CfgData == null)
            return;
        
        Create(parent, null, ref buildInfo, fxType, fxWeight);
    }

    // Create
    public void Create(EntityCL parent, ParticleInstance instance, ref BuildInfo buildInfo, TAttachedFxType type, int fxWeight = 10)
    {
        // With no config nothing is built, and the fields keep whatever they held before.
        if (buildInfo.CfgData == null)
            return;

        // Starts from the caller's timeout; further down this is replaced by the instance's
        // duration plus lifetime when that sum is positive.
        TimeOutDate = buildInfo.TimeOut;

        // stick Mode
        StickModeData stickMode;
        // A config without stick data gives mode None, which creates no instance and so ends
        // Create at the FX null check.
        stickMode = buildInfo.CfgData.m_StickMode;
        if (stickMode != null)
        {
            StickMode = stickMode.m_StickMode;
            // Written back through the ref parameter, so the caller's BuildInfo also sees the
            // configured offset.
            buildInfo.StickOffset.Set(stickMode.m_fOffsetX, stickMode.m_fOffsetY, stickMode.m_fOffsetZ);
        }
        else
        {
            StickMode = EStickMode.None;
            buildInfo.StickOffset.Set(0, 0, 0);
        }

        SpawnTime = Time.time;
        AniFX = buildInfo.CfgData;
        // For example, a configured delay of 250 becomes 0.25 seconds.
        mPlayDelay = buildInfo.CfgData.m_fPlayDelay * 0.001f; // 以毫秒为单位
        Offset = buildInfo.StickOffset;
        // create the controlled FX
        bool bHide = false;
        if (AniFX != null)
        {
            // On low-quality devices that shut effects down, configs flagged for hiding still get
            // an instance, created hidden.
            if (Singleton<FxManager>.GetInstance().IsLQDeviceToShutDownFx() && AniFX.m_bHideOnLQDevice)
            {
                bHide = true;
            }
        }
        switch (StickMode)
        {
        case EStickMode.None:
            break;
        case EStickMode.Spawn:
            // Without a loaded model, the effect is spawned at the entity's position plus the
            // offset.
            if (parent.GetInstance() == null || parent.GetInstance().InstanceObject == null)
            {
                SpawnPos = Offset + parent.GetPosition();
                FX = Singleton<FxManager>.GetInstance().CreateParticleInstance(                    
                    AniFX.m_sResName, SpawnPos, fxWeight, bHide);
            }
            else
            {
                int boneID = parent.GetBoneIDByName(stickMode.m_StickBone);
                UserBoneID = (byte)boneID;

                if (boneID != 255)
                {
                    Transform trans = parent.GetInstance().GetBoneByID(boneID);
                    if (trans != null)
                    {
                        SpawnPos = Offset + trans.position;
                        FX = Singleton<FxManager>.GetInstance().CreateParticleInstance(
                            AniFX.m_sResName, SpawnPos, fxWeight, bHide);
                    }
                    else
                    {
                        SpawnPos = Offset + parent.GetPosition();
                        // When the bone ID exists but no transform is found, a placeholder
                        // resource named tempFxObject is spawned instead of the configured one.
                        FX = Singleton<FxManager>.GetInstance().CreateParticleInstance("tempFxObject", SpawnPos, fxWeight, bHide);
                    }
                }
                else
                {
                    SpawnPos = parent.GetPosition() + Offset;
                    FX = Singleton<FxManager>.GetInstance().CreateParticleInstance(
                        AniFX.m_sResName, SpawnPos, fxWeight, bHide);
                }
            }
            break;
        case EStickMode.UserBone:
        case EStickMode.Follow:
        case EStickMode.VisualBone:
        {
            Transform hookTransform = null;

            if (parent.GetInstance() == null || parent.GetInstance().InstanceObject == null)
            {
                SpawnPos = Offset + parent.GetPosition();
                FX = Singleton<FxManager>.GetInstance().CreateParticleInstance(
                    AniFX.m_sResName, SpawnPos, fxWeight, bHide);
            }
            else
            {
                int boneID = parent.GetBoneIDByName(stickMode.m_StickBone);
                UserBoneID = (byte)boneID;

                // The Foot stick bone passes here even without a bone ID, because it hooks onto
                // the model's root transform below.
                if (boneID == 255 && stickMode.m_StickBone != EStickBone.Foot)
                {
                    // no bone
                    SpawnPos = Offset + parent.GetPosition();
                    FX = Singleton<FxManager>.GetInstance().CreateParticleInstance(
                        AniFX.m_sResName, SpawnPos, fxWeight, bHide);
                }
                else
                {
                    if (stickMode.m_StickBone == EStickBone.Foot)
                    {
                        hookTransform = parent.GetInstance().GetTransform();
                    }
                    else
                    {
                        hookTransform = parent.GetInstance().GetBoneByID(boneID);
                    }

                    if (hookTransform != null)
                    {
                        SpawnPos = Offset + hookTransform.position;
                        FX = Singleton<FxManager>.GetInstance().CreateParticleInstance(
                        AniFX.m_sResName, SpawnPos, fxWeight, bHide);

                        if (FX != null)
                        {
                            if (StickMode == EStickMode.UserBone || StickMode == EStickMode.VisualBone)
                            {
                                // UserBone and VisualBone effects become children of the hook, so
                                // they move with it and Update does not reposition them; Follow
                                // effects stay unparented and Update moves them.
                                FX.Parent(hookTransform);

                                Transform trans = FX.GetTransform();
                                if (trans != null)
                                {
                                    // Zeroing the local position drops Offset and puts the effect
                                    // exactly on the hook; VisualBone then adds its per-bone
                                    // visual offset.
                                    FX.LocalPos = Vector3.zero;
                                    FX.scale = 1;
                                }

                                if (StickMode == EStickMode.VisualBone)
                                {
                                    FX.LocalPos += parent.GetVisualBoneOffset(stickMode.m_StickBone, BellaZo.NpcSheet.VisualBones.VisualBoneType.FxStickBone);
                                }
                            }
                        }
                    }
                    else
                    {
                        SpawnPos = Offset + parent.GetPosition();
                        FX = Singleton<FxManager>.GetInstance().CreateParticleInstance("tempFxObject", SpawnPos, fxWeight, bHide);
                        // With no hook, the effect is downgraded to Follow with no bone, so Update
                        // tracks the entity position instead.
                        StickMode = EStickMode.Follow;
                        UserBoneID = 255;
                    }
                }
            }
            break;
        }
        case EStickMode.AttachWeapon:
        {
            // Only a CharacterEntity parent can carry a weapon. For any other entity FX stays
            // null, and Create returns after the switch.
            CharacterEntity characterEntity = parent as CharacterEntity;
            if (characterEntity != null)
            {
                ExCharacterStaticWeapon wp = characterEntity.GetWeapon();
                if (wp != null)
                {
                    SpawnPos = Offset + wp.Pos;
                    FX = Singleton<FxManager>.GetInstance().CreateParticleInstance(AniFX.m_sResName, SpawnPos, fxWeight, bHide);
                    if (FX != null)
                    {
                        FX.AttachToWeapon(wp, Offset);
                    }
                }
                else if (characterEntity.GetInstance() != null)
                {
                    // Without a weapon object, falls back to the bone named HP_weaponR; if that
                    // lookup fails too, no instance is made.
                    int boneID = characterEntity.GetInstance().GetBoneIDByName("HP_weaponR");
                    if (boneID != 255)
                    {
                        Transform trans = parent.GetInstance().GetBoneByID(boneID);
                        if (trans != null)
                        {
                            SpawnPos = Offset + trans.position;
                            FX = Singleton<FxManager>.GetInstance().CreateParticleInstance(AniFX.m_sResName, SpawnPos, fxWeight, bHide);
                            if (FX != null)
                            {
                                FX.AttachToWeapon(trans, Offset);
                            }
                        }
                    }
                }
            }
            break;
        }
        case EStickMode.BoxColiderTop:
            if (parent.GetInstance() == null || parent.GetInstance().InstanceObject == null)
            {
                SpawnPos = Offset + parent.GetPosition();
                FX = Singleton<FxManager>.GetInstance().CreateParticleInstance(AniFX.m_sResName, SpawnPos, fxWeight, bHide);
            }
            else
            {
                Transform trans = parent.GetInstance().InstanceObject.transform;
                CharacterController coller = parent.GetInstance().CharacterController;
                BoxCollider boxCollider = parent.GetInstance().Boxcollider;

                // Raises Offset to the collider top in model space, using the CharacterController
                // when its height is non-zero and the BoxCollider otherwise. Example: controller
                // center (0,1,0), height 2 and offset (0,0.5,0) give (0,1.5,0), then (0,2.5,0).
                if (coller != null
                    && coller.height != 0)
                {
                    Offset = coller.center + Offset;
                    Offset.y += coller.height / 2;
                }
                else if (boxCollider != null)
                {
                    Offset = boxCollider.center + Offset;
                    Offset.y += boxCollider.size.y / 2;
                }

                // TransformPoint applies the model's position, rotation and scale, and Offset is
                // then kept as the world-space difference that Update adds to the entity position.
                // For an unrotated, unscaled model at (10,0,0), SpawnPos is (10,2.5,0) and Offset
                // becomes (0,2.5,0).
                SpawnPos = trans.TransformPoint(Offset);

                Offset = SpawnPos - trans.position;

                FX = Singleton<FxManager>.GetInstance().CreateParticleInstance(AniFX.m_sResName, SpawnPos, fxWeight, bHide);
            }
            break;
        default:
            break;
        }//switch

        // No instance was made (mode None, no weapon, or none returned by FxManager), so no
        // rotation, timeout or visibility is set.
        if (FX == null)
            return;

        FX.creatorType = creatorType;

        // set its rotate
        if (type == TAttachedFxType.StaticFx || !buildInfo.CfgData.m_bIfLookAtFront)
        {
            FX.LocalRotate = Quaternion.identity;
        }
        else if (type == TAttachedFxType.SkillFx && parent != null)
        {
            // when create fx for skill, we should get the parent's rotation when the skill is launched
            FX.Rotate = parent.GetWantRotation();
        }

        // Example: a duration of 2 and a lifetime of 1.5 give a 3.5-second timeout. A sum of zero
        // or less keeps the BuildInfo timeout and leaves the correction to
        // AdjustParticleInstanceTimeOut.
        float particlTime = FX.Duration + FX.LifeTime;
        if (particlTime > 0f)
        {
            this.TimeOutDate = particlTime;
            mNeedAdjustParticleDuration = false;
        }
        else
        {
            mNeedAdjustParticleDuration = true;
            
        }
        
        // Skill effects start inactive when IsSyncFxUp reports false, and static effects do so
        // when IsSceneFxUp reports false, except on SimpleNpc entities.
        if((type == TAttachedFxType.SkillFx)
            &&(!Singleton<FxManager>.GetInstance().IsSyncFxUp())
            &&(FX.InstanceObject != null))
        {
            //默认不显示
            FX.InstanceObject.SetActive(false);
        }
        // parent is dereferenced here and in most switch cases, so callers must pass a non-null
        // entity.
        if((parent.GetEntityType()!=EntityType.SimpleNpc)&&(type == TAttachedFxType.StaticFx)
        &&(!Singleton<FxManager>.GetInstance().IsSceneFxUp())
        &&(FX.InstanceObject != null))
        {
            //默认不显示
            FX.InstanceObject.SetActive(false);
        }
    }

    /// <summary>
    /// Recomputes only SpawnPos, using the same fallbacks as Create, and does not touch the
    /// instance; in Spawn mode the next Update copies it into FX.Pos. Parented modes and
    /// AttachWeapon fall through unchanged.
    /// </summary>
    public void ReSetPosition(EntityCL parent)
    {
        if (parent == null || AniFX == null)
        {
            return;
        }

        StickModeData stickMode = AniFX.m_StickMode;
        switch (StickMode)
        {
            case EStickMode.None:
                break;
            case EStickMode.Spawn:
                if (parent.GetInstance() == null || parent.GetInstance().InstanceObject == null)
                {
                    SpawnPos = Offset + parent.GetPosition();
                }
                else
                {
                    int boneID = parent.GetBoneIDByName(stickMode.m_StickBone);
                    UserBoneID = (byte)boneID;

                    if (boneID != 255)
                    {
                        Transform trans = parent.GetInstance().GetBoneByID(boneID);
                        SpawnPos = trans != null ? Offset + trans.position : Offset + parent.GetPosition();
                    }
                    else
                    {
                        SpawnPos = parent.GetPosition() + Offset;
                    }
                }
                break;
            case EStickMode.Follow:
                if (parent.GetInstance() == null || parent.GetInstance().InstanceObject == null)
                {
                    SpawnPos = Offset + parent.GetPosition();
                }
                else
                {
                    Transform hookTransform = null;
                    int boneID = parent.GetBoneIDByName(stickMode.m_StickBone);
                    UserBoneID = (byte)boneID;

                    if (boneID != 255)
                    {
                        hookTransform = parent.GetInstance().GetBoneByID(boneID);
                        SpawnPos = hookTransform != null ? Offset + hookTransform.position : Offset + parent.GetPosition();
                    }
                    else
                    {
                        SpawnPos = Offset + parent.GetPosition();
                    }
                }
                break;
            case EStickMode.BoxColiderTop:
                if (parent.GetInstance() == null || parent.GetInstance().InstanceObject == null)
                {
                    SpawnPos = Offset + parent.GetPosition();
                }
                else
                {
                    Transform trans = parent.GetInstance().InstanceObject.transform;
                    SpawnPos = trans.TransformPoint(Offset);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Detaching first means the returned instance no longer follows the entity's transform. AniFX
    /// is cleared in every case, which stops Update from moving anything.
    /// </summary>
    public void Clear()
    {
        if (FX != null && !FX.Empty())
        {
            if (FX.InstanceObject != null)
            {
                FX.InstanceObject.transform.parent = null;
            }
			
            FX.Stop();
            Singleton<FxManager>.GetInstance().AddFX(FX, 0);

            FX = null;
        }

        AniFX = null;
    }

    /// <summary>
    /// Works like Clear, but passes timeOut and false to AddFX instead of 0; BuffFX.Clear uses 0.1.
    /// </summary>
    public void Clear(float timeOut)
    {
        if (FX != null && !FX.Empty())
        {
            if (FX.InstanceObject != null)
            {
                FX.InstanceObject.transform.parent = null;
            }
			
            FX.Stop();
			Singleton<FxManager>.GetInstance().AddFX(FX, timeOut, false);

            FX = null;
        }

        AniFX = null;
    }

    // update
    public void Update(EntityCL parent)
    {
        // update position
        if (parent == null)
        {
            return;
        }

        // Nothing moves until both the config and the instance exist. UserBone, VisualBone and
        // AttachWeapon effects ride on the transforms they were attached to.
        if (AniFX != null && FX != null)
        {
            switch (StickMode)
            {
                case EStickMode.None:
                    break;
                case EStickMode.UserBone:
                case EStickMode.AttachWeapon:
                    break;
                case EStickMode.Follow:
                    // A bone ID other than 255 is stored only from a lookup made while the model
                    // existed, so GetInstance is used without a null check. The fallback adds
                    // GetPosOffset to the entity position.
                    if (UserBoneID != 255)
                    {
                        Transform bone = parent.GetInstance().GetBoneByID(UserBoneID);
                        if(bone!=null)
                            FX.Pos = bone.position + Offset;
                        else
                            FX.Pos = parent.GetPosition() + parent.GetPosOffset() + Offset;
                    }
                    else
                    {
                        FX.Pos = parent.GetPosition() + parent.GetPosOffset() + Offset;
                    }

                    break;
                case EStickMode.Spawn:
                    FX.Pos = SpawnPos;
                    break;
                // BoxColiderTop
                case EStickMode.BoxColiderTop:
                    if (parent != null && FX != null)
                    {
                        FX.Pos = parent.GetPosition() + Offset;
                    }
                    break;
                default:
                    break;
            }

            // Called on each update, so the timeout is corrected as soon as the particle reports a
            // positive length.
            AdjustParticleInstanceTimeOut();
        }
    }

    /// <summary>
    /// Corrects the timeout only once, the first time duration plus lifetime turns positive.
    /// Example: a timeout of 5 with duration 2 and lifetime 1.5 becomes 5 + 3.5 - 5 = 3.5.
    /// </summary>
    private void AdjustParticleInstanceTimeOut()
    {
        if (!mNeedAdjustParticleDuration) return;

        if (FX == null) return;

        float particlTime = FX.Duration + FX.LifeTime;
        if (particlTime <= 0f) return;

        mNeedAdjustParticleDuration = false;
        TimeOutDate = TimeOutDate + particlTime - 5f;    // 比粒子系统自己销毁时间早5秒回收，确保FX被回收
    }
};
