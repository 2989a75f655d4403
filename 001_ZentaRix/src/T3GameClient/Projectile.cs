/*
 * Moves one projectile through three stages on each Update: waiting for its start time, flying,
 * and impacting, with Launch and Impact each run once behind the mLaunched and mImpacted flags.
 * The caster and the target are looked up by slot through EntityManager every time they are
 * needed. A moving target is therefore followed, and a caster or target that is gone falls back to
 * the stored positions. Particle instances come from FxManager and are handed back to it at impact
 * or on ShutDown, while an optional GhostProjectile moves the caster's model along the same path.
 * Reset clears every field so the instance can be used again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;
using BattleModule;

namespace T3GameClient
{
    /// <summary>
    /// One shot of a skill expression on its way from the caster (TargeterInfo) to the target
    /// (Target: an entity slot, or TargetPos when the slot is 0xFF). Between StartDate and
    /// mHitDate (Time.time seconds) its flying effects (ProjectileAspect) travel from the
    /// caster's aiming point to the target, on a parabola of ParabolaHight in Parabola mode;
    /// at mHitDate the impact effects (ImpactAspect) and, with PlayImpactAnim, the hit reaction
    /// play on the target, and the flying effects go back to FxManager mRascallyTime seconds later
    /// (or stay on the target with LetProjectileStickedOnTarget).
    /// </summary>
    public class Projectile : IDisposable, IPooledObjSupporter
    {
        public double StartDate;
        public double mHitDate;
        public AnimationFxSetData ProjectileAspect;
        public AnimationFxSetData ImpactAspect;
        public AttachedFX.TargeterInfo TargeterInfo;
        public ProjectileTarget Target;
        public ESpellMode Mode = ESpellMode.UnknownSpellMode;
        public float ParabolaHight;
        public float ProjectileSpeed;
        public float mRascallyTime;
        public bool PlayImpactAnim;
        public bool LetProjectileStickedOnTarget;
        public StickModeData ProjectileAimingPoint;

        /// <summary>
        /// Set by Launch, and by Impact or ShutDown, and cleared only by Reset; they keep each
        /// stage from running twice.
        /// </summary>
        private bool mLaunched = false;
        private bool mImpacted = false;
        private Vector3 mStartPos = Vector3.zero;
        /// <summary>
        /// The effects created at launch that this projectile still owns; emptied at impact or on
        /// ShutDown, once FxManager has them.
        /// </summary>
        private List<ParticleInstance> mFlyingFx = new List<ParticleInstance>();
        private GhostProjectile mGhost = null;

        public Projectile()
        {
            Reset();
        }

        public bool IsImpacted
        {
            get { return mImpacted; }
        }

        public bool IsLaunched
        {
            get { return mLaunched; }
        }

        /// <summary>
        /// The caster's model copy flies instead of an effect (Ghost mode): it hides, flies with
        /// the fly animation, then plays the attack animations at the target.
        /// </summary>
        public void InitGhostProjectile(CharacterEntity caster, SkillExpression skillExpression)
        {
            // Without a caster model there is nothing to copy, so no ghost is made and the
            // projectile flies with its effects only.
            if (caster == null || skillExpression == null || caster.GetInstance() == null || caster.GetInstance().InstanceObject == null)
            {
                return;
            }
            mGhost = new GhostProjectile();
            // The fly state is added first and the attack states after it in their listed order;
            // Launch and Impact each call GoNextStatus once.
            mGhost.AddAnimState((TAnimStateStateId)skillExpression.m_GhostFlyAnimState);
            if (skillExpression.m_GhostAttackAnimState != null)
            {
                for (int i = 0; i < skillExpression.m_GhostAttackAnimState.Length; ++i)
                {
                    mGhost.AddAnimState((TAnimStateStateId)skillExpression.m_GhostAttackAnimState[i]);
                }
            }
            mGhost.Init(caster);
        }

        /// <summary>
        /// Moves the projectile on to time now; returns false once it has nothing left to do.
        /// </summary>
        public bool Update(double now)
        {
            // Before the start time the projectile only waits and reports that it is still alive.
            if (now < StartDate)
            {
                return true;
            }
            if (!mLaunched)
            {
                // If the first Update past StartDate already reaches mHitDate, Launch and Impact
                // both run in this call: the effects are created at the start point and moved
                // straight to the hit point.
                Launch();
            }
            if (!mImpacted)
            {
                if (now >= mHitDate)
                {
                    Impact();
                }
                else
                {
                    Fly(now);
                    return true;
                }
            }
            // Reached only after impact; from then on every call steps the ghost animation once
            // and returns false.
            if (mGhost != null)
            {
                mGhost.UpdateAnim();
            }
            return false;
        }

        private void Launch()
        {
            mLaunched = true;
            CharacterEntity caster = GetCaster();
            if (caster != null)
            {
                // The start point is fixed here at launch, and only the target end moves during
                // flight; if the caster is gone, TargeterInfo.DefaultPos is used instead.
                mStartPos = GetStickPos(caster, TargeterInfo.StickMode);
            }
            else
            {
                mStartPos = TargeterInfo.DefaultPos;
            }

            if (mGhost != null)
            {
                mGhost.GoNextStatus();
                mGhost.SetPos(mStartPos);
            }

            if (ProjectileAspect == null || ProjectileAspect.m_FXList == null)
            {
                return;
            }
            for (int i = 0; i < ProjectileAspect.m_FXList.Count; ++i)
            {
                AnimationFXData fxData = ProjectileAspect.m_FXList[i];
                if (fxData == null)
                {
                    continue;
                }
                // One particle per non-null entry; entries that FxManager does not create are
                // skipped, so mFlyingFx can hold fewer effects than m_FXList.
                ParticleInstance fx = Singleton<FxManager>.GetInstance().CreateParticleInstance(fxData.m_sResName, mStartPos);
                if (fx != null)
                {
                    fx.creatorType = ParticleInstance.GetCreatorType(caster);
                    fx.Play();
                    mFlyingFx.Add(fx);
                }
            }
        }

        private void Fly(double now)
        {
            Vector3 targetPos = GetTargetPos();
            double flyTime = mHitDate - StartDate;
            // Example: StartDate 10, mHitDate 12 and now 11 give t = 1 / 2 = 0.5; a flight time of
            // zero or less puts t at 1 at once.
            float t = flyTime > 0.0 ? (float)((now - StartDate) / flyTime) : 1f;
            t = Mathf.Clamp01(t);
            Vector3 pos = Vector3.Lerp(mStartPos, targetPos, t);
            // With ParabolaHight 2 and t 0.5 the lift is 4 × 2 × 0.5 × 0.5 = 2, and it is 0 at
            // both ends, so the arc starts and ends on the straight line.
            if (Mode == ESpellMode.Parabola)
            {
                // Highest at mid flight: 4h * t * (1 - t).
                pos.y += 4f * ParabolaHight * t * (1f - t);
            }
            // The effects face along the straight start-to-target line, not along the arc; when
            // the two points are equal, identity is used because LookRotation would get a zero
            // vector.
            Quaternion rotate = targetPos != mStartPos ? Quaternion.LookRotation(targetPos - mStartPos) : Quaternion.identity;
            for (int i = 0; i < mFlyingFx.Count; ++i)
            {
                mFlyingFx[i].Pos = pos;
                mFlyingFx[i].Rotate = rotate;
            }
            if (mGhost != null)
            {
                mGhost.SetPos(pos);
                mGhost.LookAt(targetPos);
            }
        }

        private void Impact()
        {
            mImpacted = true;
            // The hit point is read again here, so a target that moved during the flight is hit
            // where it stands now.
            Vector3 hitPos = GetTargetPos();
            CharacterEntity target = GetTarget();
            CharacterEntity caster = GetCaster();

            for (int i = 0; i < mFlyingFx.Count; ++i)
            {
                ParticleInstance fx = mFlyingFx[i];
                fx.Pos = hitPos;
                // Sticking needs a live target that has a transform; otherwise the effect stays at
                // the hit point.
                if (LetProjectileStickedOnTarget && target != null && target.GetInstance() != null && target.GetInstance().GetTransform() != null)
                {
                    fx.Parent(target.GetInstance().GetTransform());
                }
                Singleton<FxManager>.GetInstance().AddFX(fx, mRascallyTime, false);
            }
            // Cleared so that ShutDown does not hand these effects to FxManager a second time.
            mFlyingFx.Clear();

            if (mGhost != null)
            {
                mGhost.GoNextStatus();
            }

            // A position target (slot 0xFF), or a target that has left EntityManager, gets no
            // impact effects and no hit reaction; the flying effects above are handed over either
            // way.
            if (target == null)
            {
                return;
            }
            if (ImpactAspect != null)
            {
                target.PlayAnimationFxSet(ImpactAspect, AttachedFX.TAttachedFxType.SkillFx);
            }
            if (PlayImpactAnim)
            {
                target.PlayHit(caster, hitPos);
            }
        }

        /// <summary>
        /// Takes the projectile off at once: its flying effects go straight back to FxManager.
        /// </summary>
        public void ShutDown()
        {
            for (int i = 0; i < mFlyingFx.Count; ++i)
            {
                mFlyingFx[i].Stop();
                Singleton<FxManager>.GetInstance().AddFX(mFlyingFx[i]);
            }
            mFlyingFx.Clear();
            if (mGhost != null)
            {
                mGhost.Dispose();
                mGhost = null;
            }
            // Marks the projectile as impacted, so a later Update neither flies nor impacts it and
            // returns false.
            mImpacted = true;
        }

        private CharacterEntity GetCaster()
        {
            if (!TargeterInfo.IsValid())
            {
                return null;
            }
            // Returns null when the slot holds no entity or holds one that is not a
            // CharacterEntity.
            return Singleton<EntityManager>.GetInstance().GetEntity(TargeterInfo.Slot) as CharacterEntity;
        }

        private CharacterEntity GetTarget()
        {
            if (Target.Slot == 0xFF)
            {
                return null;
            }
            return Singleton<EntityManager>.GetInstance().GetEntity(Target.Slot) as CharacterEntity;
        }

        private Vector3 GetTargetPos()
        {
            CharacterEntity target = GetTarget();
            if (target == null)
            {
                return Target.TargetPos;
            }
            // A live target is aimed at ProjectileAimingPoint on its model; otherwise the stored
            // TargetPos is used.
            return GetStickPos(target, ProjectileAimingPoint);
        }

        // The bone named by the stick mode (or the entity position) plus the stick offset.
        private static Vector3 GetStickPos(CharacterEntity entity, StickModeData stickMode)
        {
            Vector3 pos = entity.GetPosition();
            if (stickMode == null)
            {
                return pos;
            }
            Transform bone = entity.GetBoneByName(stickMode.m_StickBone);
            if (bone != null)
            {
                pos = bone.position;
            }
            // Example: with no such bone, an entity at (5,0,2) and an offset of (0,1.5,0) give
            // (5,1.5,2).
            pos.x += stickMode.m_fOffsetX;
            pos.y += stickMode.m_fOffsetY;
            pos.z += stickMode.m_fOffsetZ;
            return pos;
        }

        public void Reset()
        {
            // Reset only drops references: it does not stop or hand back the flying effects and
            // does not dispose the ghost, which ShutDown does.
            StartDate = 0;
            mHitDate = 0;
            ProjectileAspect = null;
            ImpactAspect = null;
            TargeterInfo.Reset();
            Target.Reset();
            Mode = ESpellMode.UnknownSpellMode;
            ParabolaHight = 0f;
            ProjectileSpeed = 0f;
            mRascallyTime = 0f;
            PlayImpactAnim = false;
            LetProjectileStickedOnTarget = false;
            ProjectileAimingPoint = null;
            mLaunched = false;
            mImpacted = false;
            mStartPos = Vector3.zero;
            mFlyingFx.Clear();
            mGhost = null;
        }

        public void Dispose()
        {
            // Disposing runs ShutDown: the effects go back to FxManager and the ghost is disposed.
            ShutDown();
        }
    }
}
