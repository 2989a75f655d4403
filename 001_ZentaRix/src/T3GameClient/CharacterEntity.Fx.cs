/*
 * Drives a character entity's animation choice and its visual effects. SetAnimation runs a
 * requested state through entity-kind, mount and mode rules, then hands the chosen sheet to the
 * animation manager. The material methods swap renderer shaders to a highlight shader and back.
 * Highlight requests share the HightLightIntension array, one slot per HightLightType, and the
 * strongest slot decides what is drawn, while OriginalShaders keeps each material's shader for
 * restoring. Attached effects live in separate lists filled by AttachFXInternal and advanced by
 * UpdateFX, which must run every frame for delayed effects to start and expired ones to be
 * destroyed.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using BellaZo;
using Common;
using BattleModule;

namespace T3GameClient
{
    // 角色实体
    public partial class CharacterEntity : EntityCL
    {
        #region 动作
        /// <summary>
        /// Returns false without playing when there is no animation sheet, when the entity is
        /// hidden, or when no clip is found for the final state. The requested state is rewritten
        /// in order: monsters and pure NPCs get Stand replaced by Stand1, ModifyAnimStateStateId
        /// applies mount and entity rules, and the force flag turns a resulting Stand into Stand1.
        /// Only then is a clip looked up, so each rewrite sees the previous one's output.
        /// </summary>
        public override bool SetAnimation( TAnimStateStateId animState, WrapMode wrapMode = WrapMode.Default, EAnimCrossFadeType type = EAnimCrossFadeType.Default )
        {
            if( mAnimationSheet == null || mIsHided == true )
                return false;

            // 如果是怪物或者普通NPC
            if( animState == TAnimStateStateId.Stand )
            {
                // For a monster that is not riding, Stand becomes Stand1 here, and
                // ModifyAnimStateStateId turns that Stand1 back into Stand because the entity is
                // neither user nor player; when a mount is ridden both paths end in FlyStand.
                if( IsMonster() || AttackModeManager.IsPureNpc( this ) )
                {
                    animState = TAnimStateStateId.Stand1;
                }
            }

            // 有云坐骑处于当前状态，修改为飞行时的状态
            // 待机状态和静止修改为飞行静止状态
            //跑动修改为飞行跑动状态

            TAnimStateStateId newAniSate = ModifyAnimStateStateId( animState );

            // Playback speed multiplier; it stays 1 for every state except GetHit below.
            float rate = 1.0f;
            // Applied after ModifyAnimStateStateId, so it also overrides the Stand that the
            // mapping produces for users and players in NORMAL mode.
            if( m_IsForceStand2Stand1Status == true && newAniSate == TAnimStateStateId.Stand )
            {
                newAniSate = TAnimStateStateId.Stand1;
            }

            CAnimationNameSheet animationName = null;

            // Living characters take clips from the NORMAL mode table whatever their current mode;
            // dead characters and all non-character entities use their current mode.
            if( IsCharacter() == true && mMode != MBEHAV.EMode.DEATH )
            {
                animationName = mAnimationSheet.GetAnimation( MBEHAV.EMode.NORMAL,
                                     newAniSate );
            }
            else
            {
                animationName = mAnimationSheet.GetAnimation( mMode,
                                         newAniSate );

                // When the current mode has no clip for the state, NORMAL Stand is used and the
                // state is changed to match, so the child animations and the manager are both told
                // Stand. A missing NORMAL Stand still ends at the null check below.
                if( animationName == null )
                {
                    animationName = mAnimationSheet.GetAnimation( MBEHAV.EMode.NORMAL,
                                        TAnimStateStateId.Stand );
                    newAniSate = TAnimStateStateId.Stand;
                }
            }

            if( animationName == null )
            {
                return false;
            }

            // Recorded before playback, so it holds the chosen sheet even when playAnim then
            // returns false.
            mCurAnimationSheet = animationName;

            if( newAniSate == TAnimStateStateId.GetHit )
            {
                // Hit reactions play at 80% speed; the same rate goes to the child animations so
                // they stay in step.
                rate = 0.8f;
            }

            if( newAniSate == TAnimStateStateId.Borm || newAniSate == TAnimStateStateId.GetHit )
            {
                // The flag is set on the sheet object itself, and nothing in this method clears it
                // again.
                mCurAnimationSheet.BrkPlaying = true;
            }

            // Child animations are updated before the main clip starts, with the same mode, final
            // state and rate.
            UpdateChildAnimation( mMode, newAniSate, rate );

            // The result of playAnim is returned as is, after the current sheet and child
            // animations have already been updated.
            bool playAnimRst = mAnimationManager.playAnim( mCurAnimationSheet, newAniSate, rate, wrapMode, type );

            return playAnimRst;
        }


        /// <summary>
        /// Returns 0 when there is no animation manager or nothing is playing, so callers cannot
        /// tell a zero-length clip from no clip.
        /// </summary>
        public float GetCurAnimationLength()
        {
            if( mAnimationManager == null )
            {
                return 0;
            }

            AnimationBase curAni = mAnimationManager.CurrentAnim;
            if( curAni == null )
            {
                return 0;
            }

            return curAni.GetAnimLength();
        }

        /// <summary>
        /// Maps a requested state to the one actually played and keeps mStandTime. Riding a mount
        /// turns Stand and Stand1 into FlyStand and Run into FlyRun; any other state passes through
        /// unchanged.
        /// </summary>
        private TAnimStateStateId ModifyAnimStateStateId( TAnimStateStateId animState )
        {
            // The StaticStateCount value is overwritten at once, so the result always starts from
            // the requested state.
            TAnimStateStateId newAniSate = TAnimStateStateId.StaticStateCount;
            newAniSate = animState;

            switch( animState )
            {
                case TAnimStateStateId.Stand1:
                    {
                        if( mMountEntity != null && mMountEntity.IsRidingNow() )
                        {
                            newAniSate = TAnimStateStateId.FlyStand;
                        }
                        else
                        {
                            // A user or player asking for Stand1 gets Stand only in NORMAL mode
                            // and keeps Stand1 in any other mode; every other entity kind that is
                            // not riding gets Stand.
                            if( IsUser() || IsPlayer() )
                            {
                                if( GetMode() == MBEHAV.EMode.NORMAL )
                                {
                                    newAniSate = TAnimStateStateId.Stand;
                                }
                            }
                            else
                            {
                                newAniSate = TAnimStateStateId.Stand;
                            }
                        }
                    }
                    break;
                case TAnimStateStateId.Stand:
                    {
                        if( mMountEntity != null && mMountEntity.IsRidingNow() )
                        {
                            newAniSate = TAnimStateStateId.FlyStand;
                        }
                    }
                    break;
                case TAnimStateStateId.Run:
                    {
                        if( mMountEntity != null && mMountEntity.IsRidingNow() )
                        {
                            newAniSate = TAnimStateStateId.FlyRun;
                        }
                    }
                    break;
                default:
                    break;
            }

            // Only players, users and NPCs track stand time. mStandTime is set once when Stand is
            // first reached and left alone on repeated Stand requests, so it keeps the time of the
            // first Stand; any other state resets it to 0. The value is taken during mapping,
            // before SetAnimation knows whether a clip exists.
            if( IsPlayer() == true || IsUser() == true || IsNPC() == true )
            {
                if( newAniSate == TAnimStateStateId.Stand )
                {
                    if( mStandTime == 0 )
                    {
                        mStandTime = Time.time;
                    }
                }
                else
                {
                    mStandTime = 0;
                }
            }

            return newAniSate;
        }
        #endregion

        /// <summary>
        /// Tints the renderer materials through the highlight shader. Requires the shader to be
        /// loaded, the entity Ready, and a renderer with at least one material; otherwise nothing
        /// changes, not even the intensity slot.
        /// </summary>
        public void ObjectMaterialChangeColor( Color color )
        {
            if( UserController.HightLightShader == null )
            {
                return;
            }

            if( mEntityStatus != TEntityStatus.Ready )
            {
                return;
            }

            if( GetInstance().InstanceObject.renderer == null )
            {
                return;
            }

            // Unity's renderer.materials gives this renderer its own material instances, so the
            // shader changes below affect only this entity.
            Material[] mtrls = GetInstance().InstanceObject.renderer.materials;
            if( mtrls.Length <= 0 )
            {
                return;
            }

            float finalIntension = 1.0f;
            // The ChangeColor slot is set to 1 whatever it held, and because the maximum also
            // starts at 1 the intensity is at least 1, so the branch below is taken for each
            // material.
            int curIndex = (int)HightLightType.ChangeColor;
            int maxCount = (int)HightLightType.Count;
            HightLightIntension[curIndex] = 1.0f;
            for( int i = 0; i < maxCount; i++ )
            {
                finalIntension = Mathf.Max( HightLightIntension[i], finalIntension );
            }

            for( int j = 0; j < mtrls.Length; j++ )
            {
                if( finalIntension > 0.0f )
                {
                    // A material already on the highlight shader only gets its color updated and
                    // the method returns at once, so materials after it are not visited in this
                    // call.
                    if( mtrls[j].shader.name == "Hide/HightLight" )
                    {
                        mtrls[j].SetColor( "_ColorFactor", color );

                        return;
                    }

                    // The shader is saved before the swap so RevertMaterial and ClearObjectEffect
                    // can restore it; the saved slot index matches the material index.
                    OriginalShaders[j] = mtrls[j].shader;
                    mtrls[j].shader = UserController.HightLightShader;
                    mtrls[j].SetColor( "_ColorFactor", color );
                    mtrls[j].SetFloat( "_HightLightIntension", finalIntension );
                }
            }
        }

        /// <summary>
        /// Withdraws one highlight type by setting its slot to -1, then recomputes the maximum
        /// starting from -1. If every slot is now -1, saved shaders are restored and their entries
        /// cleared. Otherwise highlighting stays: withdrawing ChangeColor resets the tint to white,
        /// and withdrawing another type rewrites the intensity with the remaining maximum. Example:
        /// ChangeColor at 1 and another type at 2; reverting the other type leaves a maximum of 1,
        /// so the intensity drops to 1 while the tint stays.
        /// </summary>
        public void RevertMaterial( HightLightType highLightType )
        {
            if( mEntityStatus != TEntityStatus.Ready )
            {
                return;
            }

            if( GetInstance().InstanceObject.renderer == null )
            {
                return;
            }

            Material[] mtrls = GetInstance().InstanceObject.renderer.materials;
            if( mtrls.Length <= 0 )
            {
                return;
            }

            int curIndex = (int)highLightType;
            HightLightIntension[curIndex] = -1.0f;

            float finalIntension = -1.0f;
            int maxCount = (int)HightLightType.Count;
            for( int i = 0; i < maxCount; i++ )
            {
                finalIntension = Mathf.Max( HightLightIntension[i], finalIntension );
            }

            for( int j = 0; j < mtrls.Length; j++ )
            {
                // Exact comparison works because -1 is both the start value and the marker for
                // withdrawn slots; any slot holding more than -1 raises the maximum above it.
                if( finalIntension == -1.0f )
                {
                    if( OriginalShaders[j] != null )
                    {
                        mtrls[j].shader = OriginalShaders[j];
                        OriginalShaders[j] = null;
                    }
                }
                else
                {
                    if( highLightType == HightLightType.ChangeColor )
                    {
                        mtrls[j].SetColor( "_ColorFactor", Color.white );
                    }
                    else
                    {
                        mtrls[j].SetFloat( "_HightLightIntension", finalIntension );
                    }
                }
            }
        }

        /// <summary>
        /// Records the intensity for one highlight type and applies the highest recorded value, but
        /// only when it exceeds 1, since the maximum starts at 1. When no slot is above 1 the value
        /// is stored and no shader is switched. Example: a request of 1.5 with no higher slot gives
        /// 1.5, swapping each material to the highlight shader at 1.5.
        /// </summary>
        public void ObjectMaterialChangeHightLight( HightLightType highLightType, float intension )
        {
            if( UserController.HightLightShader == null )
            {
                return;
            }

            if( mEntityStatus != TEntityStatus.Ready )
            {
                return;
            }

            if( GetInstance().InstanceObject.renderer == null )
            {
                return;
            }

            Material[] mtrls = GetInstance().InstanceObject.renderer.materials;
            if( mtrls.Length <= 0 )
            {
                return;
            }

            float finalIntension = 1.0f;
            int curIndex = (int)highLightType;
            int maxCount = (int)HightLightType.Count;

            // The stored value stays in later maxima until RevertMaterial sets the slot back to
            // -1.
            HightLightIntension[curIndex] = intension;
            for( int i = 0; i < maxCount; i++ )
            {
                finalIntension = Mathf.Max( HightLightIntension[i], finalIntension );
            }

            for( int j = 0; j < mtrls.Length; j++ )
            {
                Material mtrl = mtrls[j];

                if( finalIntension > 1.0f )
                {
                    // As in ObjectMaterialChangeColor, a material already on the highlight shader
                    // is updated alone and the method returns.
                    if( mtrl.shader.name == "Hide/HightLight" )
                    {
                        mtrl.SetFloat( "_HightLightIntension", finalIntension );

                        return;
                    }

                    OriginalShaders[j] = mtrl.shader;
                    mtrl.shader = UserController.HightLightShader;
                    mtrl.SetFloat( "_HightLightIntension", finalIntension );
                }
            }
        }

        /// <summary>
        /// Restores every saved shader and clears the saved entries without touching
        /// HightLightIntension, so slot values remain as they were.
        /// </summary>
        public virtual void ClearObjectEffect()
        {
            Material[] mtrls = GetInstance().InstanceObject.renderer.materials;
            if( mtrls.Length <= 0 )
            {
                return;
            }

            for( int j = 0; j < mtrls.Length; j++ )
            {
                if( OriginalShaders[j] != null )
                {
                    mtrls[j].shader = OriginalShaders[j];
                    OriginalShaders[j] = null;
                }
            }
        }

        /// <summary>
        /// Stops whatever clip the manager is currently playing; does nothing when none is playing.
        /// </summary>
        public void SetCurAnimationStop()
        {
            if( mAnimationManager.CurrentAnim == null )
            {
                return;
            }
            mAnimationManager.CurrentAnim.Stop();
        }

        /// <summary>
        /// The current clip is stopped before Stand is requested, so the stop happens even when
        /// SetAnimation then returns false, for example while the entity is hidden.
        /// </summary>
        public void ForceSetAnimationStand()
        {
            SetCurAnimationStop();
            SetAnimation( TAnimStateStateId.Stand );
        }

        /// <summary>
        /// Pauses the current clip; ContinueAnimation resumes it and TimeOut forwards a timeout,
        /// each doing nothing when no clip is playing.
        /// </summary>
        public void PauseAnimation()
        {
            if( mAnimationManager.CurrentAnim == null )
            {
                return;
            }

            mAnimationManager.CurrentAnim.Pause();
        }

        public void ContinueAnimation()
        {
            if( mAnimationManager.CurrentAnim == null )
            {
                return;
            }

            mAnimationManager.CurrentAnim.Continue();
        }

        public void TimeOut()
        {
            if( mAnimationManager.CurrentAnim == null )
            {
                return;
            }

            mAnimationManager.CurrentAnim.TimeOut();
        }

        //这个函数只会被怪物重载调用，播放相应的特效
        public virtual void PlayHit( EntityCL caster, Vector3 hitPos )
        {
        }

        /// <summary>
        /// Entities with a nonzero slot refresh their head position from mPosition before moving,
        /// while slot 0 skips the move entirely when invisible. The vector goes to Unity's
        /// CharacterController.Move, which treats it as a displacement from the current position,
        /// not as a point to reach.
        /// </summary>
        public virtual void Action_MoveTo( Vector3 desternation )
        {
            if( mSlot != 0 )
            {
                OnUpdateHeadPos( mPosition );
            }
            else
            {
                if( IsVisible == false )
                {
                    return;
                }
            }


            if( GetPosInstance().CharacterController == null )
            {
                return;
            }
            GetPosInstance().CharacterController.Move( desternation );
        }

        /// <summary>
        /// Returns false only when a manager exists and its current clip reports not breakable;
        /// with no manager it returns true.
        /// </summary>
        public bool CurAnimationIsBrk()
        {
            if( ( mAnimationManager != null ) && ( mAnimationManager.CurrentAnim.IsBrk() == false ) )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// False when there is no animation manager.
        /// </summary>
        public override bool IsAnimationPlaying()
        {
            if( mAnimationManager != null )
            {
                return mAnimationManager.IsAnimationPlaying();
            }

            return false;
        }

        /// <summary>
        /// Per-frame entry point: attached effects first, then equipment-quality effects, then the
        /// mount state, which gets Unity's smoothed frame time rather than the raw delta.
        /// </summary>
        public void UpdateFX()
        {
            UpdateAttachedFX();
            UpdateEquipQualityStaticFX();
            UpdateMountState(Time.smoothDeltaTime);
        }

        /// <summary>
        /// Counts down each waiting effect's mPlayDelay by the frame time and, once it reaches 0 or
        /// below, moves the effect onto this entity and starts it; every effect is updated whether
        /// started or not. Example: a delay of 0.12 with 0.05-second frames goes 0.07, 0.02, -0.03
        /// and starts on the third frame.
        /// </summary>
        public void UpdateAttachedFX()
        {
            // 更新挂载在人物上的特效
            //跟随当前播放动作的特效会在下一次动作开始以后自然失效
            AttachedFX attachedFX = null;
            // The count is read once, so effects added to this list during the loop wait until the
            // next frame.
            int count = mAttachedFXListForCurrentAnim.Count;
            for( int i = 0; i < count; ++i )
            {
                attachedFX = mAttachedFXListForCurrentAnim[i];
                if( attachedFX != null )
                {
                    if( attachedFX.IsPlayingOrPlayed() == false )
                    {
                        attachedFX.mPlayDelay -= Time.deltaTime;
                        if( attachedFX.mPlayDelay <= 0 )
                        {
                            attachedFX.ReSetPosition( this );
                            attachedFX.Play();
                        }
                    }

                    attachedFX.Update( this );
                }
            }

            mBuffFX.OnUpdate( this );

            for( int i = mStaticFx.Count - 1; i >= 0; --i )
            {
                attachedFX = mStaticFx[i];
                if( attachedFX != null )
                {
                    if( attachedFX.IsPlayingOrPlayed() == false )
                    {
                        attachedFX.mPlayDelay -= Time.deltaTime;
                        if( attachedFX.mPlayDelay <= 0 )
                        {
                            attachedFX.ReSetPosition( this );
                            attachedFX.Play();
                        }
                    }
                    attachedFX.Update( this );
                }
            }
            //播放出来就需要删除的特效放在后面，否则没有播放的特效会被提前删掉
            for( int i = mAttachedFXListToRemove.Count - 1; i >= 0; --i )
            {
                AttachedFX fx = mAttachedFXListToRemove[i];
                if( fx == null )
                {
                    continue;
                }

                // Removal has two triggers: the effect's FX reports empty, checked only after its
                // spawn frame, or a nonzero TimeOutDate lies in the past. Example: attached at
                // time 10 with a lifetime of 3, TimeOutDate is 13 and the effect is destroyed on
                // the first frame after 13.
                bool shouldRemove = false;

                //如果是在当前帧生成的特效在本帧可能看不到特效,下一帧才会看到
                if( ( fx.SpawnTime != Time.time ) && ( fx.FX != null ) && fx.FX.Empty() )
                {
                    shouldRemove = true;
                }

                //超过存活时间则删除
                if( ( fx.TimeOutDate != 0 ) && ( Time.time > fx.TimeOutDate ) )
                {
                    shouldRemove = true;
                }

                if( shouldRemove )
                {
                    // Walking from the end keeps RemoveAt from shifting entries not yet visited;
                    // the effect leaves the list before it is cleared and handed back to the
                    // manager.
                    mAttachedFXListToRemove.RemoveAt( i );
                    fx.Clear();
                    CAttachedFxManager.GetInstance().DestroyAttachedFx( fx );
                }
                else
                {
                    // Surviving entries are advanced like the other lists: delay countdown,
                    // reposition and start, then update.
                    if( fx.IsPlayingOrPlayed() == false )
                    {
                        fx.mPlayDelay -= Time.deltaTime;
                        if( fx.mPlayDelay <= 0 )
                        {
                            fx.ReSetPosition( this );
                            fx.Play();
                        }
                    }
                    fx.Update( this );
                }
            }
        }

        /// <summary>
        /// Destroys and removes every current-animation effect, looping or not; null slots are
        /// removed too, so the list ends empty.
        /// </summary>
        public void StopAttachedFXForCurrrentAnim( bool stopLoopingFx = true )
        {
            //如果是循环的也停止播放，说明不需要保留
            for( int i = mAttachedFXListForCurrentAnim.Count - 1; i >= 0; --i )
            {
                AttachedFX fx = mAttachedFXListForCurrentAnim[i];
                if( fx != null )
                {
                    fx.Clear();
                    CAttachedFxManager.GetInstance().DestroyAttachedFx( fx );
                }
                mAttachedFXListForCurrentAnim.RemoveAt( i );
            }
        }

        /// <summary>
        /// Same teardown for the timed-removal list, returning early when the list does not exist.
        /// </summary>
        public void StopAttchedFXToRemove()
        {
            if( mAttachedFXListToRemove == null )
            {
                return;
            }
            //如果是循环的也停止播放，说明不需要保留
            for( int i = mAttachedFXListToRemove.Count - 1; i >= 0; --i )
            {
                AttachedFX fx = mAttachedFXListToRemove[i];
                if( fx != null )
                {
                    fx.Clear();
                    CAttachedFxManager.GetInstance().DestroyAttachedFx( fx );
                }
                mAttachedFXListToRemove.RemoveAt( i );
            }
        }

        /// <summary>
        /// Uses the automatic list choice, so the effect's own repeat mode decides where it goes.
        /// </summary>
        public bool AttachFX( AttachedFX fx )
        {
            return AttachFXInternal( fx, TAttachedFXList.FXListAuto );
        }

        /// <summary>
        /// Stamps the creator type, then files the effect into one list. While the entity is
        /// hidden, anything but a static effect is destroyed at once instead of attached; that is
        /// the only path returning true, and every attached case returns false.
        /// </summary>
        public bool AttachFXInternal( AttachedFX fx, TAttachedFXList targetList )
        {
            if( fx == null )
            {
                return false;
            }

            fx.creatorType = ParticleInstance.GetCreatorType( this );

            if( mIsHided && targetList != TAttachedFXList.FxListStatic )
            {
                // 对象隐藏时删除所有挂接特效
                CAttachedFxManager.GetInstance().DestroyAttachedFx( fx );
                return true;
            }

            switch( targetList )
            {
                case TAttachedFXList.FXListToRemove:
                    {
                        // The relative lifetime becomes an absolute deadline: a lifetime of 3
                        // attached at time 10 becomes 13, the value UpdateAttachedFX compares
                        // against.
                        fx.TimeOutDate += Time.time;
                        mAttachedFXListToRemove.Add( fx );
                    }
                    break;
                case TAttachedFXList.FXListCurrentAnim:
                    {
                        mAttachedFXListForCurrentAnim.Add( fx );
                    }
                    break;
                case TAttachedFXList.FXListAuto:
                    {
                        // Effects whose animation data respawns, and effects with no animation
                        // data, go to the timed-removal list; other animation effects stay tied to
                        // the current animation until StopAttachedFXForCurrrentAnim or
                        // RemoveAllAttachedFX drops them.
                        if( fx.AniFX != null )
                        {
                            ERepeatMode repeatMode = fx.AniFX.m_RepeatMode;
                            if( repeatMode == ERepeatMode.Respawn )
                            {
                                fx.TimeOutDate += Time.time;
                                mAttachedFXListToRemove.Add( fx );
                            }
                            else
                            {
                                mAttachedFXListForCurrentAnim.Add( fx );
                            }
                        }
                        else
                        {
                            fx.TimeOutDate += Time.time;
                            mAttachedFXListToRemove.Add( fx );
                        }
                    }
                    break;

                case TAttachedFXList.FxListStatic:
                    // Static effects start playing here; UpdateAttachedFX only delay-starts
                    // entries still reporting not playing or played.
                    mStaticFx.Add( fx );
                    fx.Play();
                    break;
                default:
                    // Unlisted targets go to the removal list without their TimeOutDate being
                    // turned into an absolute time.
                    mAttachedFXListToRemove.Add( fx );
                    break;
            }

            return false;
        }
        #region 装备品级特效函数
        /// <summary>
        /// Same delay-and-play step as the other lists, except that effects are not repositioned
        /// before starting.
        /// </summary>
        private void UpdateEquipQualityStaticFX()
        {
            if( mEquipQualityStaticFX == null )
            {
                return;
            }

            AttachedFX attachedFX = null;
            int count = mEquipQualityStaticFX.Count;
            for( int i = count - 1; i >= 0; --i )
            {
                attachedFX = mEquipQualityStaticFX[i];
                if( attachedFX != null )
                {
                    if( attachedFX.IsPlayingOrPlayed() == false )
                    {
                        attachedFX.mPlayDelay -= Time.deltaTime;
                        if( attachedFX.mPlayDelay <= 0 )
                        {
                            attachedFX.Play();
                        }
                    }

                    attachedFX.Update( this );
                }
            }
        }

        /// <summary>
        /// Builds effects for the given equipment quality. The config ID is
        /// C_EQUIP_QUALITY_ANIMATIONFXSET_ID plus the quality, so quality 3 reads the set at that
        /// base plus 3. Skipped when the list does not exist, or for entities with a nonzero slot
        /// when the hardware setting turns off other characters' effects; missing config data adds
        /// nothing.
        /// </summary>
        protected void AddEquipQualityStaticFX( int maxEquipQuality )
        {
            if( mEquipQualityStaticFX == null || ( HardWareQuality.PlayOtherFx == false && ( mSlot != 0 ) ) )
            {
                return;
            }

            int fxSetId = C_EQUIP_QUALITY_ANIMATIONFXSET_ID + maxEquipQuality;
            AnimationFxSetData fxSetData = Singleton<BattleDataManager>.GetInstance().GetConfigData( BattleCfgType.eAnimationFxSetCfgType, fxSetId, 0 ) as AnimationFxSetData;
            if( fxSetData != null )
            {
                // The created effects are kept only in mEquipQualityStaticFX, so
                // UpdateEquipQualityStaticFX drives them and UpdateAttachedFX does not.
                List<AttachedFX> fxList = PlayAnimationFxSet( fxSetData, AttachedFX.TAttachedFxType.StaticFx );

                //这里如果添加到 mStaticFx 会被当做角色身上固有得static fx，处理位置过早
                if( fxList != null )
                {
                    for( int index = 0; index < fxList.Count; index++ )
                    {
                        mEquipQualityStaticFX.Add( fxList[index] );
                    }
                }
            }
        }

        /// <summary>
        /// Clears every non-null entry and hands it back to the manager, then empties the list once
        /// at the end.
        /// </summary>
        public void ClearEquipQualityStaticFX()
        {
            if( mEquipQualityStaticFX == null )
            {
                return;
            }
            int count = mEquipQualityStaticFX.Count;
            for( int i = 0; i < count; ++i )
            {
                if( mEquipQualityStaticFX[i] == null )
                {
                    continue;
                }

                mEquipQualityStaticFX[i].Clear();
                CAttachedFxManager.GetInstance().DestroyAttachedFx( mEquipQualityStaticFX[i] );

            }
            mEquipQualityStaticFX.Clear();
        }

        /// <summary>
        /// Shows or hides each equipment-quality effect's instance object; entries without an FX or
        /// instance are skipped, and effects being reactivated are told to play again.
        /// </summary>
        public virtual void SwitchEquipQualityStaticFX( bool active )
        {
            if( mEquipQualityStaticFX == null )
            {
                return;
            }

            AttachedFX attachedFX = null;
            int count = mEquipQualityStaticFX.Count;
            for( int i = 0; i < count; ++i )
            {
                attachedFX = mEquipQualityStaticFX[i];
                if( attachedFX == null
                    || attachedFX.FX == null
                    || attachedFX.FX.InstanceObject == null )
                {
                    continue;
                }

                //只有在需要处理的时候才处理 （避免触发不必要的逻辑：比如mWeapon.SwitchWeaponFx(active);最终又会去重复调用SwitchStaticFxs(active)）
                if( attachedFX.FX.InstanceObject.activeSelf == active )
                {
                    continue;
                }

                attachedFX.FX.InstanceObject.SetActive( active );

                if( active )
                {
                    //这里没用SwitchFX 因为里面的ParticleEffectHandle不存在播放的函数
                    attachedFX.Play();
                }
            }
        }
        #endregion

        // 移除所有的特效
        public void RemoveAllAttachedFX()
        {
            // 动作期间挂接
            if( mAttachedFXListForCurrentAnim != null )
            {
                // Tears down every effect group: current-animation, timed-removal, both aura
                // slots, buff, static and equipment-quality. Each list is emptied after its loop,
                // so every entry is destroyed before the list is cleared.
                int count = mAttachedFXListForCurrentAnim.Count;
                for( int i = 0; i < count; ++i )
                {
                    if( mAttachedFXListForCurrentAnim[i] == null )
                    {
                        continue;
                    }

                    mAttachedFXListForCurrentAnim[i].Clear();
                    CAttachedFxManager.GetInstance().DestroyAttachedFx( mAttachedFXListForCurrentAnim[i] );
                }

                mAttachedFXListForCurrentAnim.Clear();
            }

            // 立即播放然后等播放完以后删除的挂接
            if( mAttachedFXListToRemove != null )
            {
                int count = mAttachedFXListToRemove.Count;
                for( int i = 0; i < count; ++i )
                {
                    if( mAttachedFXListToRemove[i] == null )
                    {
                        continue;
                    }

                    mAttachedFXListToRemove[i].Clear();
                    CAttachedFxManager.GetInstance().DestroyAttachedFx( mAttachedFXListToRemove[i] );
                }

                mAttachedFXListToRemove.Clear();
            }

            // 光环
            if( mAuraFX != null )
            {
                // mAuraFX has two fixed slots; each is destroyed and set to null rather than
                // removed.
                for( int i = 0; i < 2; ++i )
                {
                    if( mAuraFX[i] != null )
                    {
                        mAuraFX[i].Clear();
                        CAttachedFxManager.GetInstance().DestroyAttachedFx( mAuraFX[i] );
                        mAuraFX[i] = null;
                    }
                }
            }

            // BUFF
            if( mBuffFX != null )
            {
                // Buff effects are cleared through their own container rather than one by one.
                mBuffFX.Clear();
            }

            if( mStaticFx != null )
            {
                for( int i = 0; i < mStaticFx.Count; ++i )
                {
                    mStaticFx[i].Clear();
                    CAttachedFxManager.GetInstance().DestroyAttachedFx( mStaticFx[i] );
                }
                mStaticFx.Clear();
            }
            ClearEquipQualityStaticFX();
        }

        /// <summary>
        /// Removes only static and equipment-quality effects, leaving current-animation, timed,
        /// aura and buff effects in place.
        /// </summary>
        protected void ClearStaticAndEquipQualityStaticFX()
        {
            if( mStaticFx != null )
            {
                for( int i = 0; i < mStaticFx.Count; ++i )
                {
                    mStaticFx[i].Clear();
                    CAttachedFxManager.GetInstance().DestroyAttachedFx( mStaticFx[i] );
                }
                mStaticFx.Clear();
            }
            ClearEquipQualityStaticFX();
        }

        /// <summary>
        /// Removes the current-animation, timed-removal and aura effects, and keeps buff, static
        /// and equipment-quality effects.
        /// </summary>
        public void RemoveAllFXAboutBattle()
        {
            if( mAttachedFXListForCurrentAnim != null )
            {
                int count = mAttachedFXListForCurrentAnim.Count;
                for( int i = 0; i < count; ++i )
                {
                    if( mAttachedFXListForCurrentAnim[i] == null )
                    {
                        continue;
                    }

                    mAttachedFXListForCurrentAnim[i].Clear();
                    CAttachedFxManager.GetInstance().DestroyAttachedFx( mAttachedFXListForCurrentAnim[i] );
                }

                mAttachedFXListForCurrentAnim.Clear();
            }

            // 立即播放然后等播放完以后删除的挂接
            if( mAttachedFXListToRemove != null )
            {
                int count = mAttachedFXListToRemove.Count;
                for( int i = 0; i < count; ++i )
                {
                    if( mAttachedFXListToRemove[i] == null )
                    {
                        continue;
                    }

                    mAttachedFXListToRemove[i].Clear();
                    CAttachedFxManager.GetInstance().DestroyAttachedFx( mAttachedFXListToRemove[i] );
                }

                mAttachedFXListToRemove.Clear();
            }

            // 光环
            if( mAuraFX != null )
            {
                for( int i = 0; i < 2; ++i )
                {
                    if( mAuraFX[i] != null )
                    {
                        mAuraFX[i].Clear();
                        CAttachedFxManager.GetInstance().DestroyAttachedFx( mAuraFX[i] );
                        mAuraFX[i] = null;
                    }
                }
            }
        }

        // 获取buff id
        public int[] GetAllBuffID()
        {
            // Returns null when the buff container does not exist.
            if( mBuffFX == null )
            {
                return null;
            }

            return mBuffFX.GetAllBuffID();
        }

        // 播放BUFF特效
        public bool PlayBuffFX( long fxIds )
        {
            // Passes fxIds to the buff container, which decides what to show; false when the
            // container does not exist.
            if( mBuffFX == null )
            {
                return false;
            }

            return mBuffFX.UpdateBuffFX( this, fxIds );
        }

        // 播放角色状态相关的特效
        public void PlayCharacterEventFx( TCharacterStaticFXType type, float timeOut = 5.0f )
        {
            // Collects effect names from the entity's sheet for the event type: users and players
            // from the character sheet, NPCs from the NPC sheet after the check in IsPlayFxEvent,
            // pets from the pet sheet. Other entity types find nothing and return. Dialogue plays
            // one random name under a cooldown; every other type walks all names and routes each
            // by its text to a special effect, a speech bubble or an animation effect set.
            List<string> effances = null;
            switch( GetEntityType() )
            {
                case EntityType.User:
                case EntityType.Player:
                    CharacterSheet characterSheet = mSheet as CharacterSheet;
                    if( characterSheet != null )
                    {
                        effances = characterSheet.GetStaticEffect( type );
                    }
                    break;
                case EntityType.NPC:
                    if( IsPlayFxEvent( type ) == false )
                    {
                        return;
                    }

                    NpcSheet npcSheet = mSheet as NpcSheet;
                    if( npcSheet != null )
                    {
                        effances = npcSheet.GetStaticEffect( type );
                    }
                    break;
                case EntityType.Pet:
                    PetSheet petSheet = mSheet as PetSheet;
                    if( petSheet != null )
                    {
                        effances = petSheet.GetStaticEffect( type );
                    }
                    break;
                default:
                    break;
            }

            if( effances == null || effances.Count == 0 )
            {
                return;
            }

            // 播放对话特效
            if( type == TCharacterStaticFXType.Dialogue )
            {
                // With DialogCD 10 and a last dialog at time 20, calls before time 30 return
                // without playing; without settings there is no cooldown.
                if( xyjClient.Setting != null && ( Time.time < ( m_fLastDialogTime + xyjClient.Setting.DialogCD ) ) )
                {
                    return;
                }

                m_fLastDialogTime = Time.time;

                // Picks an index in 0..Count-1 by rounding, so the two end entries are half as
                // likely as the middle ones. Example: with 3 names the value spans 0 to 2; about 0
                // to 0.5 gives 0, 0.5 to 1.5 gives 1, and 1.5 to 2 gives 2.
                double randomValue = UnityEngine.Random.value * ( effances.Count - 1 );
                int index = (int)( System.Math.Round( randomValue ) );
                string strName = effances[index];
                PlayAnimationFx( type, strName );
                return;
            }


            for( int i = 0; i < effances.Count; ++i )
            {
                string name = effances[i];
                if( string.IsNullOrEmpty( name ) == true )
                {
                    continue;
                }

                // The name is resolved to a config ID; an ID of 0 or missing config data skips the
                // name.
                if( name.Contains( "special_effect" ) == true )
                {
                    int sheetID = BattleAsset.GetStringID( name );
                    if( sheetID == 0 )
                    {
                        continue;
                    }

                    SpecialEffectData data = Singleton<BattleDataManager>.GetInstance().GetConfigData( BattleCfgType.eSpecialEffectCfgType, sheetID, 0 ) as SpecialEffectData;
                    if( data == null )
                    {
                        continue;
                    }

                    SpecialEffect sfxEff = SpecialEffect.GetBuiledSpecialEffect( data );
                    if( sfxEff != null )
                    {
                        //非本角色主动播放的过场和死亡的特效用id播放，其它的不播放
                        if( ( IsPlayer() == false ) || ( GetDatasetId() == 0 ) || ( type == TCharacterStaticFXType.Death ) )
                        {
                            // For a player the effect plays only when its dataset ID is 0 or the
                            // event is Death; for any other entity it always plays, with the
                            // dataset ID passed to Play.
                            sfxEff.Play( GetDatasetId() );
                        }
                    }
                }
                else if( name.Contains( "bubble_speak" ) == true )
                {
                    BubbleSpeakSheet bs = Singleton<SheetManager>.GetInstance().GetBubbleSpeakSheet( name );
                    if( bs != null )
                    {
                        // Normal events loop the speech bubble, with a distance from the NPC
                        // sheet's protect interval times MIN_MOVE_DIS, or 0 when the sheet is not
                        // an NPC sheet; other event types show it once.
                        if( type == TCharacterStaticFXType.Normal )
                        {
                            NpcSheet npcSheet = mSheet as NpcSheet;
                            float distance = 0f;
                            if( npcSheet != null )
                            {
                                distance = npcSheet.GetProtectIntervel( type ) * MIN_MOVE_DIS;
                            }
                            CBubbleSpeakManager.GetInstance().ShowSpeakContentLoop( this, bs, distance );
                        }
                        else
                        {
                            CBubbleSpeakManager.GetInstance().ShowSpeakContentOnce( this, bs );
                        }
                    }
                }
                else
                {
                    PlayAnimationFx( type, name );
                }
            }
        }

        /// <summary>
        /// Resolves a sheet name to an animation effect set, creates its effects as skill effects
        /// and attaches each through the automatic list choice; a name resolving to 0 or to no
        /// config does nothing.
        /// </summary>
        private void PlayAnimationFx( TCharacterStaticFXType type, string sheetName )
        {
            int sheetID = BattleAsset.GetStringID( sheetName );
            if( sheetID == 0 )
            {
                return;
            }

            AnimationFxSetData fxSetData = Singleton<BattleDataManager>.GetInstance().GetConfigData( BattleCfgType.eAnimationFxSetCfgType, sheetID, 0 ) as AnimationFxSetData;
            if( fxSetData != null )
            {
                List<AttachedFX> fxList = PlayAnimationFxSet( fxSetData, AttachedFX.TAttachedFxType.SkillFx );

                if( fxList != null && fxList.Count > 0 )
                {
                    for( int index = 0; index < fxList.Count; index++ )
                    {
                        AttachFXInternal( fxList[index], TAttachedFXList.FXListAuto );
                    }
                }
            }
        }

        /// <summary>
        /// 判断是否允许播放NPC的事件特效，受保护间隔限制。
        /// </summary>
        /// <returns>返回true则允许播放。返回false则不允许。</returns>
        private bool IsPlayFxEvent( TCharacterStaticFXType type )
        {
            // Requires an NPC sheet with a sheet ID. When the hardware setting turns off other
            // effects, only events with a nonzero event control pass. Then Normal always passes;
            // other types pass once the protect interval has elapsed since the last pass, or when
            // the sheet ID differs from the last one recorded. Every pass records the current time
            // and sheet ID, so Normal events also restart the interval.
            NpcSheet npcSheet = mSheet as NpcSheet;
            if( npcSheet == null )
            {
                return false;
            }

            // The interval from the sheet is multiplied by MIN_MOVE_DIS before being compared with
            // elapsed Time.time seconds.
            float protectCd = npcSheet.GetProtectIntervel( type ) * MIN_MOVE_DIS;
            uint eventControl = npcSheet.GetEventControl( type );

            //如果硬件不行 且 不是由策划控制 则不需要播放
            if( HardWareQuality.PlayOtherFx == false
                && eventControl == 0 )
            {

                return false;
            }

            if( npcSheet.sheetID == null )
            {
                return false;
            }

            if( ( type == TCharacterStaticFXType.Normal ) ||
                ( Time.time - mLastTime >= protectCd ) ||
                ( mLastNpcID != npcSheet.sheetID.ID ) )
            {
                mLastTime = Time.time;
                mLastNpcID = npcSheet.sheetID.ID;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Creates the set's effects as static effects and files them in mStaticFx, where they
        /// start immediately and are kept even while the entity is hidden.
        /// </summary>
        public void PlayCharacterStaticFx( AnimationFxSetData afs )
        {
            if( afs == null )
            {
                return;
            }

            List<AttachedFX> fxList = PlayAnimationFxSet( afs, AttachedFX.TAttachedFxType.StaticFx );

            if( fxList != null && fxList.Count > 0 )
            {
                for( int index = 0; index < fxList.Count; index++ )
                {
                    AttachFXInternal( fxList[index], TAttachedFXList.FxListStatic );
                }
            }
        }

        /// <summary>
        /// True only for Attack1 through Attack9; every other state returns false.
        /// </summary>
        bool NeedOpenMeleeWeaponTrailForAnim( TAnimStateStateId state )
        {
            switch( state )
            {
                case TAnimStateStateId.Attack3:
                case TAnimStateStateId.Attack5:
                case TAnimStateStateId.Attack4:
                case TAnimStateStateId.Attack6:
                case TAnimStateStateId.Attack7:
                case TAnimStateStateId.Attack8:
                case TAnimStateStateId.Attack9:
                case TAnimStateStateId.Attack1:
                case TAnimStateStateId.Attack2:
                    return true;
                default:
                    return false;
            }
        }

        #region 角色固定特效处理
        /// <summary>
        /// Shows or hides each static effect's instance object; entries lacking an FX or instance
        /// are skipped, and effects being reactivated are told to play again.
        /// </summary>
        public virtual void SwitchStaticFxs( bool active )
        {
            if( mStaticFx == null )
            {
                return;
            }

            AttachedFX attachedFX = null;
            int count = mStaticFx.Count;
            for( int i = 0; i < count; ++i )
            {
                attachedFX = mStaticFx[i];
                if( attachedFX == null
                    || attachedFX.FX == null
                    || attachedFX.FX.InstanceObject == null )
                {
                    continue;
                }

                //只有在需要处理的时候才处理 （避免触发不必要的逻辑：比如mWeapon.SwitchWeaponFx(active);最终又会去重复调用SwitchStaticFxs(active)）
                if( attachedFX.FX.InstanceObject.activeSelf == active )
                {
                    continue;
                }

                attachedFX.FX.InstanceObject.SetActive( active );

                if( active )
                {
                    //这里没用SwitchFX 因为里面的ParticleEffectHandle不存在播放的函数
                    attachedFX.Play();
                }
            }
        }
        // 开关武器上的特效
        public virtual void SwitchWeaponFx( bool active )
        {
            if( mWeapon == null )
            {
                return;
            }

            mWeapon.SwitchFx( active );
        }
        /// <summary>
        /// 开关角色身上的特效
        /// </summary>
        /// <param name="active">显示与否</param>
        public virtual void SwitchAllStaticFxs( bool active )
        {
            // 刷新武器上的特效的显示情况
            SwitchStaticFxs( active );
            // Body static effects are switched first, then weapon effects, then equipment-quality
            // effects; because each switch skips objects already in the wanted state, a weapon
            // call that switches static effects again changes nothing further.
            SwitchWeaponFx( active );
            SwitchEquipQualityStaticFX( active );
        }
        #endregion

        #region 特定信息处理
        public CAttackIDSheet GetCurrentAttackID()
        {
            return mCurrentAttackID;
        }

        public Vector3 GetMousePos()
        {
            return mMousePos;
        }

        public void SetMousePos( float x, float y, float z )
        {
            mMousePos.Set( x, y, z );
        }

        /// <summary>
        /// Decodes a packed mouse position received as a long. The bits are written into
        /// mUnMousePos, read back as two position parts and a create time, decoded to integer
        /// server coordinates and converted to client space. The height is replaced with the scene
        /// height at that point, and a changed create time is passed to SetCreateTickTime.
        /// </summary>
        public void UpdateMousePos( long prop )
        {
            // mUnMousePos is static on EntityCL, so it is filled and read back within this call.
            EntityCL.mUnMousePos.MpValue = (ulong)prop;
            float serX = 0.0f;
            float serY = 0.0f;
            float serZ = 0.0f;

            int tmpX = 0;
            int tmpY = 0;
            int tmpZ = 0;
            GameClient.GetInstance().GetNetManager().Properties.DecodePossition( ref tmpX
                , ref tmpY
                , ref tmpZ
                , EntityCL.mUnMousePos.Pos1
                , EntityCL.mUnMousePos.Pos2
                , 0 );

            GameClient.ServerPosToClientPos( tmpX, tmpY, tmpZ, ref serX, ref serY, ref serZ );

            mMousePos.x = serX;
            mMousePos.y = serY;
            mMousePos.z = serZ;

            // The decoded y is dropped in favor of the scene height at the decoded x and z.
            mMousePos.y = SceneManager.GetInstance().GetHeight( mMousePos );

            // Create time is forwarded only when it differs, so SetCreateTickTime overrides are
            // not called for repeats.
            if( mCreateTime != EntityCL.mUnMousePos.CreateTime )
            {
                SetCreateTickTime( EntityCL.mUnMousePos.CreateTime );
            }
        }

        public virtual void SetCreateTickTime( uint cTime )
        {
            mCreateTime = cTime;
        }

        /// <summary>
        /// Looks up the attack by the sheet's spell ID and level; the sheet and its nested info are
        /// read directly and must be present.
        /// </summary>
        public CAttack GetAttack( CAttackIDSheet id )
        {
            return GetAttack( id.AttackInfo.SpellInfo.ID, id.AttackInfo.SpellInfo.Level );
        }

        /// <summary>
        /// Fills a projectile description from a skill expression for one action index: timing,
        /// optional bullet and hit effects, caster slot and position, and flight settings. Returns
        /// false and leaves destPB untouched when the expression is null.
        /// </summary>
        bool CreateCurrentAttackEndPart( ref Projectile destPB, SkillExpression skillExpression, CharacterEntity target, double spawnDate, double hitDate, bool playHitFX, int actionIndex, bool ifCreateBullet = true )
        {
            if( skillExpression == null )
            {
                return false;
            }

            destPB.StartDate = spawnDate;
            destPB.mHitDate = hitDate;
            // With ifCreateBullet false there is no projectile effect, and with playHitFX false no
            // hit effect, while every other field is still filled.
            destPB.ProjectileAspect = ifCreateBullet ? skillExpression.GetProjectileFXByActionIndex( actionIndex ) : null;
            destPB.ImpactAspect = playHitFX ? skillExpression.GetHitFXByActionIndex( actionIndex ) : null;
            destPB.TargeterInfo.Slot = mSlot;
            destPB.TargeterInfo.DefaultPos = GetPosition();
            destPB.Mode = skillExpression.m_ProjectileMode;

            if( target != null )
            {
                destPB.Target.Slot = target.mSlot;
            }
            else
            {
                // Without a target, slot 0xFF is written and the flight aims at the last decoded
                // mouse position.
                destPB.Target.Slot = 0xFF;
                destPB.Target.TargetPos = mMousePos;
            }

            // The configured height is divided by 100, so 250 becomes 2.5.
            destPB.ParabolaHight = skillExpression.m_fParabolaHeight * 0.01f;
            destPB.ProjectileSpeed = skillExpression.m_fProjectileSpeed;
            // The delete delay is multiplied by MIN_MOVE_DIS, the same factor applied to NPC
            // protect intervals.
            destPB.mRascallyTime = skillExpression.m_fDeleteDelay * MIN_MOVE_DIS;
            destPB.TargeterInfo.StickMode = skillExpression.m_CasterStickMode;
            destPB.PlayImpactAnim = skillExpression.m_bPlayHitAnim;
            destPB.LetProjectileStickedOnTarget = skillExpression.m_bLetProjectileStickedOnTarget;
            return true;
        }

        #endregion

        // 连击信息处理
        protected virtual void SetCombatHits( int combatHits, float dt )
        {

        }

        /// <summary>
        /// Combat-hit methods here are base versions: the hit count is 0 and the update calls do
        /// nothing, while the countdown and the last maximum are kept in fields for derived
        /// classes.
        /// </summary>
        public virtual int GetCombatHits()
        {
            return 0;
        }

        public virtual void AddCombatHits( float dt )
        {

        }

        public virtual void clearCombatHits()
        {

        }

        public virtual void handleCombatHits( float dt )
        {

        }

        public virtual float getCombatHitsOverTime()
        {
            return mCombatHitsOverTime;
        }

        public virtual void resetCombatHitsOverTime()
        {
            // Restarts the countdown from the CombatHitsOverTime constant.
            mCombatHitsOverTime = CombatHitsOverTime;
        }

        public virtual int getMaxCombatHits()
        {
            return mLastMaxCombatHits;
        }

        public virtual void clearMaxCombatHits()
        {
            mLastMaxCombatHits = 0;
        }

        public virtual void setMaxCombatHits( int maxCombatHits )
        {
            mLastMaxCombatHits = maxCombatHits;
        }

        /// <summary>
        /// Accepts mode values from 1 up to and including MODECOUNT; 0 and larger values return
        /// false. Setting the current mode again returns true with no side effects. Otherwise the
        /// wanted and current modes are both updated before ChangeBehaviourMode receives the old
        /// and new modes, so mMode already holds the new mode during that call.
        /// </summary>
        public override bool SetMode( MBEHAV.EMode m )
        {
            if( (int)m == 0 || (int)m > (int)MBEHAV.EMode.MODECOUNT )
            {
                return false;
            }

            if( m == mMode )
            {
                return true;
            }

            MBEHAV.EMode oldMode = mMode;
            mModeWanted = m;
            mMode = m;

            ChangeBehaviourMode( oldMode, mMode );

            return true;
        }
    }
}
