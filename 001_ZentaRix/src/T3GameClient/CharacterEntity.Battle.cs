/*
 * Drives a character's battle presentation: skill casting effects, projectile and hit timing,
 * applying server battle commands, knock-up and knock-down motion, floating combat text, and
 * checks on whether the character may attack or move. ShowSkillEffect sets mAttackTime through
 * PlaySkillEffect, and GenerateBullets then builds from it the static HitTimes list of per-target
 * arrival times. DoActions reads that list to time each target's commands, so GenerateBullets has
 * to run first for the same action. Logic commands either run at once through
 * ExcuteBattleCmdReally or are queued with ActionReportManager, and Show commands feed life bars
 * and floating text. Jump, UpdateJump and UpdateHitFly share the fly fields and work as one
 * vertical-motion state machine.
 */
using UnityEngine;
using System.Collections.Generic;
using ZentaRix;
using System;
using T3GameClient;
using BellaZo;
using BattleModule;
using Common;

namespace T3GameClient
{
	public partial class CharacterEntity : EntityCL
	{
		/// <summary>
		/// Resets a revived entity's death flags and animation and re-adds its head panel. When the
		/// entity is the local player's pet, the pet AI is first switched to its relive mode.
		/// </summary>
		public virtual void OnEntityRelive()
		{
			if (IsMyPet())
			{
				PetAIController petController = Singleton<PetAIController>.GetInstance();
				petController.ChangeAIType(EmPetAIType.Relive);
            }

			mIsPlayDeath = false;

			CancelDeadFlag();

			ForceSetAnimationStand();

			{
				// The head panel event carries this entity's slot, so the UI knows which panel to
				// rebuild.
				ClientEvent lvEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUIAddHeadPanel);
                if (lvEvent != null)
                {
                    lvEvent.SetID(GameEventID.GEUIAddHeadPanel);
                    lvEvent.AddParameter(mSlot);
                }
			}

			// Other entities play the relive effect at once for 5 seconds. The user only stores a
			// future time, mPlayReliveEffectTime, and the effect is left to whatever code checks
			// that time.
			if (!IsUser())
			{
                PlayCharacterEventFx(TCharacterStaticFXType.ReliveFx, 5.0f);
            }
			else
			{
				mPlayReliveEffectTime = Time.time + c_play_relive_effect_time;
			}
		}

        public bool IsWhirlWind()
        {
            if (mProperties == null)
            {
                return false;
            }
            return mProperties.IsWhirlWind();
        }

		public WingEntity GetWing()
		{
			return mWing;
		}

		public MountEntity GetMountEntity()
		{
			return mMountEntity;
		}                            
	
        /// <summary>
        /// Slot of the currently selected entity. SetUserDefaultTarget treats byte.MaxValue as
        /// "nothing selected yet".
        /// </summary>
        public virtual byte Selection
        {
            get { return mSelectionSlot; }
            set { mSelectionSlot = value; }
        }

        /// <summary>
        /// Entry point for showing a cast: it turns toward the target, plays the cast effect (which
        /// also stamps mAttackTime), hides the weapon during its configured window and draws the
        /// ground warning.
        /// </summary>
        public void ShowSkillEffect(BattleModule.SkillExpression skillExpression, byte slot)
        {
            if (skillExpression == null)
            {
                return;
            }

            // Slot 0 is handled as the user's own slot throughout this file, so the user's
            // position stage is cleared when they cast.
            if (mSlot == 0)
            {
                mStages.RemoveUserPostitionStage();
            }

            LookAtTarget(skillExpression, slot);

            PlaySkillEffect(skillExpression);

			if (mWeapon != null && skillExpression.m_WeaponEffectParam != null)
			{
				if(skillExpression.m_WeaponEffectParam.m_bHasEffect)
				{
					// Two countdowns bracket the weapon effect. The weapon is hidden at
					// m_fStartTime seconds and shown again at m_fEndTime seconds, both measured
					// from now.
					Singleton<CountDownManager>.GetInstance().RegisterCountDown(
						skillExpression.m_WeaponEffectParam.m_fStartTime,null,new CountDownManager.OnTimeUp(mWeapon.HideWeapon),
						CountDownManager.TimeChangeType.Second);

					Singleton<CountDownManager>.GetInstance().RegisterCountDown(
						skillExpression.m_WeaponEffectParam.m_fEndTime,null,new CountDownManager.OnTimeUp(mWeapon.ShowWeapon),
						CountDownManager.TimeChangeType.Second);
				}
			}

            ShowPreWarnning(skillExpression.m_PreWarnningData);
		}


        /// <summary>
        /// Draws the skill's ground warning shape as a DynamicMesh placed under this entity.
        /// </summary>
        private void ShowPreWarnning(BattleModule.PreWarnningData preWarnningData)
        {
            if (preWarnningData == null)
            {
                return;
            }

            Transform trans = GetInstance().GetTransform();
            if (trans == null)
            {
                return;
            }
            // The object is created as a child only to pick up the entity's world position. It is
            // then unparented so it stays in place if the entity moves.
            GameObject preWarnningObj = NGUITools.AddChild(trans.gameObject);
            if (preWarnningObj == null)
            {
                return;
            }
            preWarnningObj.name = "Warnning";
            preWarnningObj.layer = LayerMask.NameToLayer("Effect");
            preWarnningObj.transform.parent = null;

            Vector3 prePos = preWarnningObj.transform.position;
            // The ground height at that spot plus 0.1 keeps the mesh just above the terrain.
            prePos.y = SceneManager.GetInstance().GetHeight(prePos) + 0.1f;
            preWarnningObj.transform.localScale = Vector3.one;
            preWarnningObj.transform.position = prePos;

            DynamicMesh dynamicMesh = preWarnningObj.AddComponent<DynamicMesh>();
            dynamicMesh.CreateCustomMeshByParam(preWarnningData);
        }

		/// <summary>
		/// Fills the static HitTimes list with one arrival time per hit and spawns projectiles for
		/// the skill. DoActions later uses these times to schedule damage and text, so the list
		/// order follows the target order, with one entry per hit per target that was found.
		/// </summary>
		public void GenerateBullets(BattleModule.SkillExpression skillExpression, List<byte> targets,int actionIndex,bool createEffect,bool showUserExpressionByServer = false)
		{
			if (HitTimes == null)
			{
				HitTimes = new QuickList<float>();
			}
			// The list is shared by all entities and cleared on each call, so only the latest
			// call's timings survive.
			HitTimes.Clear();

			// Fallback with no projectiles: one time per target, spaced sContinueHitInterval apart
			// from mAttackTime. For example, three targets get mAttackTime, +1 interval and +2
			// intervals. Action indexes 2 and above always take this path.
			if (skillExpression == null || targets == null || createEffect == false || actionIndex >= 2)
			{
				for (int i = 0; targets != null && i < targets.Count; ++i)
				{
					float tHitTime = mAttackTime + i * sContinueHitInterval;
					HitTimes.Add(tHitTime);
				}
				return;
			}
			int tAttackCount = skillExpression.m_nHitCount;
			// The per-action projectile delay is scaled by MIN_MOVE_DIS before being added to
			// mAttackTime.
			float tDelay = skillExpression.GetProjectileDelayByActionIndex(actionIndex) * MIN_MOVE_DIS;
			float tBulletSpeed = skillExpression.m_fProjectileSpeed;
			// A zero or negative speed falls back to sDefaultProjectileSpeed, which also keeps the
			// divisions by speed below from dividing by zero.
			if (tBulletSpeed <= 0.0f)
			{
				tBulletSpeed = sDefaultProjectileSpeed;
			}
			float tBeginTimeLock = mAttackTime + tDelay;

			float tDis = 0.0f;

			AnimationFxSetData lProjFxSet = skillExpression.GetProjectileFXByActionIndex(actionIndex);

			switch (skillExpression.m_ProjectileMode)
			{
				case ESpellMode.Bomb:
				case ESpellMode.Spray:
				case ESpellMode.Parabola:
				case ESpellMode.TargetPoint:
				case ESpellMode.Ghost:
                case ESpellMode.Self:
				{
					// Every target gets its own projectile flying from the caster, and each of the
					// skill's m_nHitCount hits is spaced sContinueHitInterval apart.
					for (int i = 0; i < targets.Count; ++i)
					{
						CharacterEntity target = Singleton<EntityManager>.GetInstance().GetEntity(targets[i]) as CharacterEntity;
						if (target != null)
						{
							Vector3 tOffset = target.GetPosition() - mPosition;
							tOffset.y = 0.0f;
							tDis = tOffset.magnitude;
							// Distance is measured on the ground plane only. A zero distance is
							// raised to 0.01 so the travel time stays positive.
							if (tDis == 0.0f)
							{
								tDis = 0.01f;
							}
						}
						else
						{
							Debug.LogWarning("can not find target slot ID is: " + targets[i]);
							// A target missing from EntityManager adds no hit time, so later
							// entries in HitTimes shift up by one position.
							continue;
						}
						for (int j = 0; j < tAttackCount; ++j)
						{
							float hitTime = tBeginTimeLock + j * sContinueHitInterval;
							if (IsFxEntity())
							{
								// Effect entities stagger targets in groups of eight. For example,
								// target index 9 is delayed by one sContinueHpInterval and index 8
								// by none.
								hitTime += ((i % 8) * sContinueHpInterval);
							}

							if (createEffect)
							{
								// Travel time is distance divided by speed, and it is added only
								// when a projectile effect exists. For example, 6 units at speed
								// 12 arrive 0.5 s after hitTime.
								float lProjectileArriveTime = (lProjFxSet != null) ? hitTime + tDis / tBulletSpeed : hitTime;
								if (skillExpression.m_ProjectileMode == ESpellMode.Ghost)
								{
									lProjectileArriveTime += skillExpression.m_fGhostAttackDelay * MIN_MOVE_DIS;
								}
								
								HitTimes.Add(lProjectileArriveTime);

								// When the server-driven display is on and this target was already
								// pre-shown, only the timing is kept and no second projectile is
								// spawned.
								if (showUserExpressionByServer && BattleModule.SkillManager.IfPreShowExpression(targets[i]))
								{
									continue;
								}

								// With m_bOnlyPlayForMainTarget set, only the first target gets a
								// projectile, unless the display is server-driven.
								if (!skillExpression.m_bOnlyPlayForMainTarget || i == 0 || showUserExpressionByServer)
								{
									Projectile pro = Singleton<ProjectileManager>.GetInstance().CreateProjectile();
									if (pro == null)
									{
										continue;
									}
									pro.ProjectileAimingPoint = skillExpression.m_AimingStickMode;
									// A projectile that CreateCurrentAttackEndPart fails to set up
									// goes back to the manager through DestroyProjectile instead
									// of being queued.
									if (CreateCurrentAttackEndPart(ref pro, skillExpression, target, hitTime, lProjectileArriveTime, true, actionIndex, !showUserExpressionByServer))
									{
										if (skillExpression.m_ProjectileMode == ESpellMode.Ghost && !showUserExpressionByServer)
										{
											pro.InitGhostProjectile(this, skillExpression);
										}
										// The very first hit of the first target is flagged on the
										// projectile's target data.
										if (i == 0 && j == 0)
										{
											pro.Target.IsFirst = true;
										}
										Singleton<ProjectileManager>.GetInstance().AddProjectileToQueue(pro);
									}
									else
									{
										Singleton<ProjectileManager>.GetInstance().DestroyProjectile(pro);
									}
								}
							}
							else
							{
								HitTimes.Add(hitTime);
							}

						}
					}
				}
					break;
				// Chain mode hops from target to target. Each projectile starts at the previous
				// target, and each hop starts when the previous one arrives, so the times add up.
				case ESpellMode.Chain:
				{
					float hitTime = tBeginTimeLock;
					CharacterEntity lastTarget = this;

                    // When other players' effects are turned off on this hardware and the caster
                    // is not the user, only the timing is recorded. Every target gets the same
                    // start time, with no travel time added.
                    if (!HardWareQuality.PlayOtherFx && GetSlot() != 0)
                    {
                        for (int i = 0; i < targets.Count; ++i)
                        {
                            HitTimes.Add(hitTime);
                        }
                        return;
                    }

					for (int i = 0; i < targets.Count; ++i)
					{
						CharacterEntity tTarget = Singleton<EntityManager>.GetInstance().GetEntity(targets[i]) as CharacterEntity;
						if (tTarget == null)
						{
							// A missing link ends the chain, so the remaining targets get no hit
							// times.
							break;
						}
						if (tTarget != null)
						{
							Vector3 tOffset = tTarget.GetPosition() - lastTarget.GetPosition();
							tOffset.y = 0.0f;
							tDis = tOffset.magnitude;
							if (tDis == 0.0f)
							{
								tDis = 0.01f;
							}
						}

						float lProjectileArriveTime = hitTime + tDis / tBulletSpeed;
						HitTimes.Add(lProjectileArriveTime);
						
						Projectile pro = Singleton<ProjectileManager>.GetInstance().CreateProjectile();
						if (pro == null)
						{
							continue;
						}
						pro.ProjectileAimingPoint = skillExpression.m_AimingStickMode;
						// The projectile is built from lastTarget, so it flies from the previous
						// hop. The first hop always plays its effect, and later hops play it only
						// when the skill is not limited to its main target.
						if (lastTarget.CreateCurrentAttackEndPart(ref pro, skillExpression, tTarget, hitTime, lProjectileArriveTime, i == 0 ? true : !skillExpression.m_bOnlyPlayForMainTarget, actionIndex, true))
						{
							Singleton<ProjectileManager>.GetInstance().AddProjectileToQueue(pro);
						}
						else
						{
							Singleton<ProjectileManager>.GetInstance().DestroyProjectile(pro);
						}

						lastTarget = tTarget;
						hitTime = lProjectileArriveTime;
					}
				}
					break;
				default:
					break;
			}

		}

		/// <summary>
		/// Applies the commands of one battle action to every target in its dictionary, using the
		/// hit times that the latest GenerateBullets call stored.
		/// </summary>
		public static void DoActions(byte srcSlot, int index, CBattleAction battleAction, bool bShowExpression)
		{
			if (battleAction == null || HitTimes == null)
			{
				return;
			}

			Dictionary<byte, List<BattleCmdInfo>> tBattleCmdDict = battleAction.m_BattleCmdDict;
			if (tBattleCmdDict == null)
			{
				return;
			}

			bool bDead = false;
			int tCount = 0;
			BattleCmdInfo tBattleCmd = null;
			List<BattleCmdInfo> battleCmdList = null;

            CharacterEntity tSrcEntity = Singleton<EntityManager>.GetInstance().GetEntity(srcSlot) as CharacterEntity;

			foreach(var kvPair in tBattleCmdDict)
			{
                CharacterEntity tEntity = Singleton<EntityManager>.GetInstance().GetEntity(kvPair.Key) as CharacterEntity;
				if (tEntity == null)
				{
					continue;
				}

				// The time starts at now. When a source exists and the expression is shown, it
				// becomes the next unused HitTimes entry, and once the list runs out the last
				// entry is reused. For example, with HitTimes [1.2, 1.5], a third target also uses
				// 1.5.
				float tCurTime = Time.time;
				if (tSrcEntity != null && bShowExpression)
                {
                    tCurTime = tSrcEntity.mAttackTime;
					if (HitTimes.Count > 0)
					{
						tCurTime = tCount >= HitTimes.Count ? HitTimes[HitTimes.Count - 1] : HitTimes[tCount];
						tCount++;
					}
				}

				if (bShowExpression)
				{
                    // Later actions of the same skill are pushed back by index ×
                    // sContinueActionInterval.
                    tCurTime += index * sContinueActionInterval;
				}

				{
					tEntity.SetDeathTime(tCurTime, Vector3.zero);
				}

				battleCmdList = kvPair.Value;
				for (int i = 0; i < battleCmdList.Count; ++i)
				{
					tBattleCmd = battleCmdList[i];
					if (tBattleCmd == null || tBattleCmd.m_pbData == null)
					{
						continue;
					}

					// Each command is stamped with its source slot before it is dispatched.
					tBattleCmd.m_src = srcSlot;
					switch (tBattleCmd.m_type)
					{
						case BattleCmdInfoType.Logic:
						{
							if (bShowExpression == false)
							{
								// Without the shown expression, logic commands get time 0, which
								// makes ExcuteBattleCmd run them at once.
								tCurTime = 0.0f;
							}

							bDead = ExcuteBattleCmd(tBattleCmd, tCurTime);
							if (bDead)
							{
								// A command that was queued with ActionReportManager is removed
								// from this list, and i is stepped back so the next command is not
								// skipped.
								battleCmdList.RemoveAt(i);
								i--;
							}
						}
							break;
						case BattleCmdInfoType.Show:
						{
							// The offset adds up across the list because tCurTime is not reset.
							// For example, Show commands at i = 1 and i = 2 land 1 and 3 intervals
							// later.
							tCurTime += i * sContinueHpInterval;

							SetUserDefaultTarget(tBattleCmd);
							ShowTargetLifeBar(tBattleCmd);

							if (bShowExpression)
							{
								AddPbHpInfo(tBattleCmd, tCurTime);
								ShowBattleTextInfo(tBattleCmd, tCurTime);
							}
							else
							{
								// Without the shown expression, the displayed HP is synced
								// straight to the actual value and no delayed HP or text is
								// scheduled.
								SynActualHp(tBattleCmd.m_target);
							}
						}
							break;
						default:
							Debug.Log("oh no! must has some errors");
							break;

					}


				}
			}
       
		}

		/// <summary>
		/// Auto-selects an attacker for the user when the user (target slot 0) is hurt and nothing
		/// is selected yet.
		/// </summary>
		public static void SetUserDefaultTarget(BattleCmdInfo battleCmd)
		{
			if (battleCmd == null || battleCmd.m_pbData.ActionID != EFightAction.Hurt)
            {
                return;
            }

            if (battleCmd.m_target != 0)
            {
                return;
            }

			CharacterEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
			if (userEntity == null || userEntity.Selection != byte.MaxValue)
			{
				return;
			}
			userEntity.Selection = battleCmd.m_src;
		}

		/// <summary>
		/// For hurt, cure, MP-cure and dodge commands, shows the life bar of the other side when
		/// the user's player is involved. Pets are resolved to their player through
		/// AttackModeManager.GetPlayerEntity.
		/// </summary>
		public static void ShowTargetLifeBar(BattleCmdInfo battleCmd)
		{
			if (battleCmd == null || battleCmd.m_pbData == null)
			{
				return;
			}

			if (battleCmd.m_pbData.ActionID == EFightAction.Hurt ||
			    battleCmd.m_pbData.ActionID == EFightAction.Cure ||
			    battleCmd.m_pbData.ActionID == EFightAction.CureMp ||
			    battleCmd.m_pbData.ActionID == EFightAction.Dodge)
			{
                CharacterEntity targetEntity = null;
                CharacterEntity srcEntity = Singleton<EntityManager>.GetInstance().GetEntityByDatasetId(battleCmd.m_pbData.srcDatasetID) as CharacterEntity;
                CharacterEntity desEntity = Singleton<EntityManager>.GetInstance().GetEntity(battleCmd.m_target) as CharacterEntity;

                CharacterEntity srcPlayer = AttackModeManager.GetPlayerEntity(srcEntity);
                CharacterEntity desPlayer = AttackModeManager.GetPlayerEntity(desEntity);

				// When the user's side is the source, the target's bar is shown. Otherwise, when
				// the user's side is the target, the source's bar is shown.
				if (srcPlayer != null && srcPlayer.IsUser())
				{
					targetEntity = desEntity;
				}
				else if (desPlayer != null && desPlayer.IsUser())
				{
					targetEntity = srcEntity;
				}

				if (targetEntity == null)
				{
					return;
				}

				targetEntity.ShowLifeBar();
			}
		}


		/// <summary>
		/// Returns true only when the command was queued for later. The caller then gives up the
		/// command and removes it from its own list.
		/// </summary>
		public static bool ExcuteBattleCmd(BattleCmdInfo battleCmd, float excuteTime)
		{
			if (battleCmd == null || battleCmd.m_pbData == null)
			{
				return false;
			}

			battleCmd.m_fExcuteTime = excuteTime;
			// A time of zero or less runs the command immediately and reports it as not queued.
			if (excuteTime <= 0.0f)
			{
				ExcuteBattleCmdReally(battleCmd);
				return false;
			}

			ActionReportManager.GetInstance().AddBattleCmd(battleCmd);
			return true;
		}

        /// <summary>
        /// Dispatches a command by its action ID. Actions without a case here are ignored.
        /// </summary>
        public static void ExcuteBattleCmdReally(BattleCmdInfo battleCmd)
        {
            if (battleCmd == null)
            {
                return;
            }

            PBCmdUnit pbData = battleCmd.m_pbData;
            switch (pbData.ActionID)
            {
                case EFightAction.Dead:
                    DoDeadCmd(battleCmd);
                    break;
                case EFightAction.AddBuff:
                case EFightAction.RemoveBuff:
                case EFightAction.FlushBuff:
                    BuffChange(battleCmd);
                    break;
                case EFightAction.BeatBack:
                    PushCharacterEntity(battleCmd, true);
                    break;
                case EFightAction.Assault:
                    Charge(battleCmd, true);
                    break;
                case EFightAction.WinkMove:
                    FlashMove(battleCmd, true);
                    break;
                case EFightAction.BeTaunt:
                    Taunt(battleCmd);
                    break;
                case EFightAction.BeginBoot:
                case EFightAction.EndBoot:
                    DealBootCmd(battleCmd);
                    break;

            }
        }

		/// <summary>
		/// Reacts to buff commands. For add and flush, Param must hold exactly six values, and a
		/// zero in Param[4] means no reaction.
		/// </summary>
		public static void BuffChange(BattleCmdInfo battleCmd)
        {
            if (battleCmd == null)
            {
                return;
            }

            PBCmdUnit pbData = battleCmd.m_pbData;

            if (pbData == null)
            {
                return;
            }

            CharacterEntity target = Singleton<EntityManager>.GetInstance().GetEntity(battleCmd.m_target) as CharacterEntity;
            if (target == null)
            {
                return;
            }

            int tBuffId = pbData.Param.Count > 0 ? pbData.Param[0] : 0;
            if (pbData.ActionID == EFightAction.RemoveBuff)
            {
            }
            else
            {
                if (pbData.Param.Count != 6)
                {
                    return;
                }

                int tOnState = pbData.Param[4];
                if (tOnState == 0)
                {
                    return;
                }

                float tDuration = 0.0f;
                int tActionType = 0;

                // Param[1] is scaled by MIN_MOVE_DIS to get the duration, and Param[2] picks the
                // reaction. Only HitFall, which knocks the target down, and HitFly, which launches
                // it for that duration, do anything.
                tDuration = pbData.Param[1] * MIN_MOVE_DIS;
                tActionType = pbData.Param[2];
                if (tActionType == (int)EBuffActionType.HitFall)
                {
                    target.BeHitDown();
                    return;
                }
                else if (tActionType == (int)EBuffActionType.HitFly)
                {
                    target.HitFly(tDuration, battleCmd.m_fHitFlyStartHeight);
                    return;
                }

            }
        }

        /// <summary>
        /// Starts or extends a vertical launch that lasts duration seconds in total. It does
        /// nothing for zero or negative durations or while riding a mount.
        /// </summary>
        public void Jump(float duration, bool hitFly, bool stopMove = true)
		{
            if (duration <= 0 || IsRideMount())
            {
                return;
            }

            if (stopMove)
            {
                StopMove();
                DoSomethingBeforeMove();
            }

			StopUseSkillAI();

            if (IsFly())
            {
                // When already airborne, the stored speed is first brought to the current
                // instantaneous speed (v − g·t), so the new push adds to the motion in progress.
                mfVerticalSpeed = mfVerticalSpeed - mGravity * (Time.time - mfFlyStartTimePoint);
            }

            // Adding g·duration/2 gives a rise time of v/g. For example, from rest with duration 2
            // and gravity 10, v is 10 and the rise lasts 1 s, followed by a 1 s fall, for 2 s in
            // total.
            mfVerticalSpeed += mGravity * duration * 0.5f;
            mfUpMoveTime = mfVerticalSpeed / mGravity;

            // The extra start height set by HitFly is used once here and reset at the end of this
            // method.
            mfFlyStartHeight = mPosInstance.Pos.y + mfHitFlyStartAddHeight;
            mfFlyStartTimePoint = Time.time;

            mIsFly = true;
            mfFlyHeight = mfFlyStartHeight;
            mIsHitFly = hitFly;

            mfHitFlyStartAddHeight = 0;
        }

		/// <summary>
		/// Moves the height along the parabola h0 + v·t − g·t²/2, measured from the last launch
		/// point.
		/// </summary>
		private void UpdateJump()
        {
            if (!IsFly() || !IfShow())
            {
                return;
            }

            float tDelta = Time.time - mfFlyStartTimePoint;
            mfFlyHeight = mfFlyStartHeight + mfVerticalSpeed * tDelta - mGravity * tDelta * tDelta * 0.5f;
            // At the peak, the speed is brought to that moment (zero or below) and the launch is
            // restarted from the peak height, so IsJumpDown then reports falling. The flag is
            // cleared once the fall has lasted as long as the rise.
            if (mfVerticalSpeed > 0 && tDelta >= mfUpMoveTime)
            {
                mfVerticalSpeed = mfVerticalSpeed - mGravity * tDelta;
                mfFlyStartHeight = mfFlyHeight;
                mfFlyStartTimePoint = Time.time;
            }
            else if (mfVerticalSpeed <= 0 && tDelta >= mfUpMoveTime)
            {
                mIsFly = false;
            }

		}

        /// <summary>
        /// Rising means airborne with positive vertical speed. UpdateHitFly uses this to leave its
        /// Up stage.
        /// </summary>
        private bool IsJumpUp()
        {
            if (!IsFly())
            {
                return false;
            }

            if (mfVerticalSpeed > 0)
            {
                return true;
            }
            return false;
        }

        private bool IsJumpDown()
        {
            if (!IsFly())
            {
                return false;
            }

            if (mfVerticalSpeed <= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Launches the character for a hit-fly. The extra start height applies only when it is not
        /// already airborne, so a hit in mid-air continues from its current height.
        /// </summary>
        public void HitFly(float duration, float startHeight)
        {
            if (!IsFly())
            {
                mfHitFlyStartAddHeight = startHeight;
            }
            else
            {
                mfHitFlyStartAddHeight = 0.0f;
            }

            Jump(duration, true);

            // In whirlwind state, unless the current animation can be broken, the launch still
            // happens but the hit-fly animations are not started.
            if (IsWhirlWind() && !CurAnimationIsBrk())
            {
                return;
            }

            if (mAnimationSheet == null)
            {
                return;
            }
			
            CAnimationNameSheet tAnimationData = mAnimationSheet.GetAnimation(MBEHAV.EMode.NORMAL, TAnimStateStateId.gethitfly01);
            if (tAnimationData == null)
            {
                return;
            }

            // Starts the three-stage animation sequence that UpdateHitFly steps through.
            mHitFlyStatus = EmHitFlyStatus.Up;
            SetCurAnimationStop();
            SetAnimation(TAnimStateStateId.gethitfly01, WrapMode.Default, EAnimCrossFadeType.Default);
        }

		/// <summary>
		/// Moves from gethitfly01 to gethitfly02 when the rise ends and plays gethitfly03 on
		/// landing, then returns to None. Death cancels the sequence.
		/// </summary>
		private void UpdateHitFly()
        {
            if (mHitFlyStatus == EmHitFlyStatus.None)
            {
                return;
            }

            if (EntityIsDead())
            {
                CancelHitFly();
                return;
            }

            switch (mHitFlyStatus)
            {
                case EmHitFlyStatus.Up:
                {
                    if (!IsJumpUp())
                    {
                        mHitFlyStatus = EmHitFlyStatus.Down;
                        SetAnimation(TAnimStateStateId.gethitfly02, WrapMode.Default, EAnimCrossFadeType.Default);
                    }
                }
                break;
                case EmHitFlyStatus.Down:
                {
                    if (!IsFly())
                    {
                        SetAnimation(TAnimStateStateId.gethitfly03, WrapMode.Default, EAnimCrossFadeType.Default);
                        CancelHitFly();
                    }
                }
                break;
            }
        }

		private void CancelHitFly()
		{
			mHitFlyStatus = EmHitFlyStatus.None;
		}

        /// <summary>
        /// Stops movement and skill AI, then plays the knock-down animation unless the whirlwind
        /// state blocks it.
        /// </summary>
        public void BeHitDown()
        {
            StopMove();

            StopUseSkillAI();

            DoSomethingBeforeMove();

            if (IsWhirlWind() && !CurAnimationIsBrk())
            {
                return;
            }

            CAnimationNameSheet tAnimationData = mAnimationSheet.GetAnimation(MBEHAV.EMode.NORMAL, TAnimStateStateId.down);
            if (tAnimationData == null)
            {
                return;
            }

            SetCurAnimationStop();
            SetAnimation(TAnimStateStateId.down, WrapMode.Default, EAnimCrossFadeType.Default);
        }

		/// <summary>
		/// Ends any jump at once and re-applies the stored position.
		/// </summary>
		public void CancelJump()
		{
			mIsFly = false;
			mfVerticalSpeed = 0;

			SetPosition(mPosition.x, mPosition.y, mPosition.z);
		}

        /// <summary>
        /// The mount position is reset before the base height calculation.
        /// </summary>
        public override void ComputeHeight()
		{
			ResetMountPosition();
		    base.ComputeHeight();
		}

		/// <summary>
		/// Plays a skill's cast effect and projectiles from one slot to another without any server
		/// commands, always using level 1 of the skill config.
		/// </summary>
		public static void ShowSkillExpression(byte srcSlot, byte desSlot, int skillId)
		{
			CharacterEntity srcEntity = Singleton<EntityManager>.GetInstance().GetEntity(srcSlot) as CharacterEntity;
			CharacterEntity desEntity = Singleton<EntityManager>.GetInstance().GetEntity(desSlot) as CharacterEntity;

			if (srcEntity == null || desEntity == null)
			{
				return;
			}

			SkillCfgData skillCfgData = Singleton<BattleDataManager>.GetInstance().GetSkillCfgData(skillId, 1);
			if (skillCfgData == null)
			{
				return;
			}

			SkillUnitData skillUnitData = null;
			// Pets first look for unit data keyed by their sheet name. Everything else, and pets
			// without such data, use the first unit.
			if (srcEntity.IsPet())
			{
			    skillUnitData = skillCfgData.GetSkillUnitData(srcEntity.GetEntitySheetName());
			}
			if (skillUnitData == null)
			{
				skillUnitData = skillCfgData.GetSkillUnitDataByIndex(0);
			}
			if (skillUnitData == null)
			{
				return;
			}

			SkillExpression skillExpression = skillUnitData.m_ExpressionData;

			srcEntity.ShowSkillEffect(skillExpression, desEntity.GetSlot());
			List<byte> tTargets = new List<byte>();
			tTargets.Add(desEntity.GetSlot());

			srcEntity.GenerateBullets(skillUnitData.m_ExpressionData, tTargets, 0, true, false);
		}

		/// <summary>
		/// Sends floating combat text for a Show command, delayed by dt, to the head of the
		/// command's target.
		/// </summary>
		public static void ShowBattleTextInfo(BattleCmdInfo battleCmd, float dt)
        {
            if (battleCmd == null)
            {
                return;
            }

            PBCmdUnit pbData = battleCmd.m_pbData;
            if(pbData == null || pbData.Param == null)
            {
                return;
            }

			// 255 is kept when no entity or pet is found. When neither is found, both IDs stay 255
			// and match, so the filter below is passed.
			byte tHealthReceiverID = 255;
            byte tHealthRecoveryTargetID = battleCmd.m_target;
            uint tHealthReceiverDatasetID = pbData.srcDatasetID;
            CharacterEntity tEntity = Singleton<EntityManager>.GetInstance().GetEntityByDatasetId(tHealthReceiverDatasetID) as CharacterEntity;
            if (tEntity != null)
            {
				tHealthReceiverID = tEntity.GetSlot();
            }

			byte tUserPetID = 255;
			PetEntity tPetEntity = PetAIController.GetInstance().GetMyPetEntity();
			if (tPetEntity != null)
			{
				tUserPetID = tPetEntity.GetSlot();
			}

			// Text is shown only when the source is the user's pet, or when the source, the target
			// or the target-as-pet involves the user's side (slot 0 or the pet's slot).
			if (tHealthReceiverID != tUserPetID)
			{
				if (tHealthReceiverID != 0 && tHealthRecoveryTargetID != 0 && tHealthRecoveryTargetID != tUserPetID)
				{
					return;
				}
			}

			byte headID = battleCmd.m_target;
            // The style name is built by joining a head prefix and a style. For example, a
            // critical hit from the user gives "UserCriticalAttack", and a normal hit taken by the
            // user gives "UserBeNormalAttack".
            string headInfoName = GetHeadStr(tHealthReceiverID, tHealthRecoveryTargetID, tUserPetID, pbData.ActionID) + GetStyleName(pbData);
            string showStr = string.Empty;

			// A value of 0 suppresses text for hurt, cure and absorb. Other actions fall through
			// with empty text, which SendFloatTextInfo then drops.
			int tValue = GetValue(pbData);

			switch (pbData.ActionID)
            {
                case EFightAction.Hurt:
                    {
						if (tValue == 0)
						{
							return;
						}
                        showStr += " -" + tValue.ToString();
                    }
                    break;
                case EFightAction.Cure:
                    {
						if (tValue == 0)
						{
							return;
						}
						showStr += " +" + tValue.ToString();
                    }
                    break;
				case EFightAction.AbSorbHp:
					{
						if (tValue == 0)
						{
							return;
						}
						showStr += " -" + tValue.ToString();
					}
					break;
				case EFightAction.Dodge:
					{
						// A dodge sends the style name with empty text through the second sender,
						// which does not require text.
						SendFloatTextInfo2(headID, dt, headInfoName);
					}
					return;

				default:
                    break;
            }

			SendFloatTextInfo(headID, showStr, dt, headInfoName);
		}


		/// <summary>
		/// Picks the prefix from the user's point of view. Source user or pet gives "User" or
		/// "Pet". For cures the receiving side gives "User" or "Pet". For other actions the
		/// receiving side gives "UserBe" or "PetBe". Anything else gives an empty string.
		/// </summary>
		private static string GetHeadStr(byte src, byte target, byte userPet, EFightAction fightType)
		{
			if (src == 0)
			{
				return "User";
			}

			if (src == userPet)
			{
				return "Pet";
			}

			switch (fightType)
			{
				case EFightAction.Cure:
				{
					if (target == 0)
					{
						return "User";
					}
					
					if (target == userPet)
                    {
                        return "Pet";
                    }

                    return string.Empty;
				}
				default:
					break;
			}

            if (target == 0)
            {
                return "UserBe";
            }

            if (target == userPet)
            {
                return "PetBe";
            }

            return string.Empty;
		}
		
		/// <summary>
		/// For Hurt, the style comes from Param[2] when it is present. An unknown style or a
		/// missing parameter yields an empty string.
		/// </summary>
		private static string GetStyleName(PBCmdUnit pbData)
		{
			if (pbData == null)
			{
				return string.Empty;
			}
			switch (pbData.ActionID)
			{
				case EFightAction.Hurt:
					if (pbData.Param.Count > 2)
					{
				        switch (pbData.Param[2])
						{
							case (int)EFightStyle.Critical:
								return "CriticalAttack";
							case (int)EFightStyle.Parry:
								return "ParryAttack";
							case (int)EFightStyle.Normal:
								return "NormalAttack";
						}
					}
					break;
				case EFightAction.Cure:
					return "HealHP";
				case EFightAction.Dodge:
					return "AttackDodge";
				case EFightAction.PoDun:
					return "AttackShieldDamage";
				case EFightAction.CureMp:
					return "HealMP";
				case EFightAction.AbSorbHp:
					return "Absorb";
			}

            return string.Empty;
		}

		/// <summary>
		/// Reads the shown amount from a position that depends on the action: Param[0] for Hurt,
		/// Param[1] for the two cures and Param[3] for absorb. A list too short for that position,
		/// or any other action, gives 0.
		/// </summary>
		public static int GetValue(PBCmdUnit pbData)
		{
			if (pbData == null || pbData.Param == null)
			{
				return 0;
			}

            switch (pbData.ActionID)
            {
                case EFightAction.Hurt:
					return pbData.Param.Count > 0 ? pbData.Param[0] : 0;
                case EFightAction.Cure:
				case EFightAction.CureMp:
				    return pbData.Param.Count > 1 ? pbData.Param[1] : 0;
				case EFightAction.AbSorbHp:
					return pbData.Param.Count > 3 ? pbData.Param[3] : 0;
                default:
				    return 0;
            }
		}

		/// <summary>
		/// Queues a float text event with time lock dt. Empty text, an empty style name, or a
		/// missing or invisible entity produce no event.
		/// </summary>
		public static void SendFloatTextInfo(byte slotID, string text, float dt, string headInfoDataName)
		{
			if (string.IsNullOrEmpty(text))
			{
				return;
			}

			if (string.IsNullOrEmpty(headInfoDataName))
			{
				return;
			}

			EntityCL entity = Singleton<EntityManager>.GetInstance().GetEntity(slotID);
			if (entity == null || !entity.IsVisible)
			{
				return;
			}

			ClientEvent lvEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEFloatText);
			if (lvEvent != null)
			{
				lvEvent.SetTimelock(dt);
				lvEvent.AddParameter(slotID);
				lvEvent.AddParameter(text);
				lvEvent.AddParameter(headInfoDataName);
			}
		}

		public static void SendFloatTextInfo2(byte slotID, float dt, string headInfoDataName)
		{
			if (string.IsNullOrEmpty(headInfoDataName))
			{
				return;
			}

			EntityCL entity = Singleton<EntityManager>.GetInstance().GetEntity(slotID);
			if (entity == null || !entity.IsVisible)
			{
				return;
			}

			ClientEvent lvEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEFloatText);
			if (lvEvent != null)
			{
                string text = String.Empty;
				lvEvent.SetTimelock(dt);
				lvEvent.AddParameter(slotID);
				lvEvent.AddParameter(text);
				lvEvent.AddParameter(headInfoDataName);
			}
		}

        /// <summary>
        /// Turns the character at once to face a target slot, an editor map point or the mouse
        /// position. Only the horizontal direction is used.
        /// </summary>
        public void LookAtTarget(SkillExpression skillExpression, byte slot)
        {
            if (skillExpression == null)
            {
                return;
            }

            ExpressionDirectType expressiondirectType = skillExpression.m_DirectType;
            CharacterEntity tEntity = null;
            // Target mode is skipped when the slot is the caster's own.
            if (expressiondirectType == ExpressionDirectType.Target && slot != GetSlot())
            {
                tEntity = Singleton<EntityManager>.GetInstance().GetEntity(slot) as CharacterEntity;
                if (tEntity != null)
                {
                    Vector3 lookDirection = tEntity.GetPosition() - GetPosition();
                    lookDirection.y = 0;
                    DirAtOnce(lookDirection);
                }
            }
            else if (expressiondirectType == ExpressionDirectType.Point)
            {
                Vector3 lPos = GetMapEditorPos((int)skillExpression.m_DirectPoint.x, (int)skillExpression.m_DirectPoint.y);
                Vector3 lookDirection = lPos - GetPosition();
                lookDirection.y = 0;
                DirAtOnce(lookDirection);
            }
            else if (expressiondirectType == ExpressionDirectType.MousePos)
            {
                Vector3 tempTarget = GetMousePos();
                Vector3 lookDirection = tempTarget - GetPosition();
                lookDirection.y = 0.0f;
                DirAtOnce(lookDirection);
            }
        }

		/// <summary>
		/// Scales editor coordinates by 1000 and divides by 16 with the shift before building the
		/// position. For example, 2 becomes 2000 and then 125. The ushort cast keeps only the low
		/// 16 bits.
		/// </summary>
		public static Vector3 GetMapEditorPos(int posX, int posY)
		{
            posX *= 1000;
            posY *= 1000;                                   
			ushort x = (ushort)(posX >> 4);
			ushort y = (ushort)(posY >> 4);
			return GetSkillPosition(x, y);
		}

        /// <summary>
        /// Records the cast time even when there is no effect to play. GenerateBullets and
        /// DoActions build their timing on mAttackTime.
        /// </summary>
        public bool PlaySkillEffect(SkillExpression skillExpression)
        {
 			mAttackTime = Time.time;
			
            if (skillExpression == null || skillExpression.m_UseSkillFx == null)
			{
				return false;
			}
			 
			PlayAnimationFxSet(skillExpression.m_UseSkillFx);
			
            return true;
        }

        /// <summary>
        /// Every effect returned for the set is attached to the automatic effect list.
        /// </summary>
        public void PlayAnimationFxSet(AnimationFxSetData afs)
        {
            if (afs == null)
            {
                return;
            }

            List<AttachedFX> attachedFXList = PlayAnimationFxSet(afs, AttachedFX.TAttachedFxType.SkillFx);
            if (attachedFXList != null)
            {
                for (int i = 0; i < attachedFXList.Count; ++i)
                {
                    AttachFXInternal(attachedFXList[i], TAttachedFXList.FXListAuto);
                }
            }
        }

        /// <summary>
        /// Decides whether an action report may play now. It returns false only for a shown,
        /// non-preview skill that has a real attack animation, is neither delayed nor continued,
        /// and whose hard-straight time is not over.
        /// </summary>
        public bool JudgeActionReportIfCanExecute(SkillExpression skillExpression, bool bShowExpression, int skillLogicId, ActionReport actionReport)
        {
            if (actionReport == null || skillExpression == null || !bShowExpression)
            {
                return true;
            }

            // The user's own preview skill always passes.
            if (GetSlot() == 0 && skillLogicId == SkillManager.m_nPreShowExpressionSkillLogicId)
            {
                return true;
            }

            AnimationFxSetData animaFxData = skillExpression.m_UseSkillFx;
            if (animaFxData == null || animaFxData.m_AttackAnim == TAnimStateStateId.UnknownState)
            {
                return true;
            }

            if (actionReport.IsDelaySkill())
            {
                return true;
            }

            // A continued skill, or an expired hard-straight, interrupts the current animation
            // unless that animation is breakable.
            if (actionReport.IsContinueSkill() || IfHardStraightOver())
            {
                if (!CurAnimationIsBrk())
                {
                    SetCurAnimationStop();
                }
                return true;
            }

            return false; 
        }

        /// <summary>
        /// Marks the command's target dead. The local player's own pet is skipped.
        /// </summary>
        private static void DoDeadCmd(BattleCmdInfo battleCmd)
        {
            if (battleCmd == null)
            {
                return;
            }

            PBCmdUnit pbData = battleCmd.m_pbData;
            if (pbData == null) 
            {
                return;
            }

            CharacterEntity target = Singleton<EntityManager>.GetInstance().GetEntity(battleCmd.m_target) as CharacterEntity;
            if (target == null || target.IsMyPet())
            {
                return;
            }

            target.SetDead();
        }

		/// <summary>
		/// Checks one stage of a skill with UserCanAttack. The message flag it returns is not used.
		/// </summary>
		public bool JudgeSkillIfCanUse(SingleSkillLogic singleSkill, int skillStage)
        {
			if (singleSkill == null || EntityIsDead())
			{
				return false;
			}

			SkillUnitData skillLogicData = singleSkill.GetSkillUnitData(skillStage);
			if (skillLogicData == null)
			{
				return false;
			}

			bool msg1 = false;

            bool bCanUse = UserCanAttack(ref msg1, skillLogicData, singleSkill.GetSkillCfgData());

            return bCanUse;
        }

		/// <summary>
		/// Checks blocking states in order: giddy, sleep, confusion, silence (only for skills not
		/// usable while silent), fox, stone, whirlwind and the hit states. Each blocking state
		/// calls IsOutTime before returning false, and only whirlwind clears showMsg.
		/// </summary>
		public bool UserCanAttack(ref bool showMsg, SkillUnitData skillLogicData, SkillCfgData cfgData)
        {
            showMsg = true;
            if (skillLogicData == null || cfgData == null || mProperties == null)
            {
            	return false;	
            }

            if (mProperties.IsGiddyState())
            {
                mProperties.IsOutTime();
                return false;
            }

            if (mProperties.IsSleepState())
            {
                mProperties.IsOutTime();
                return false;
            }

            if (mProperties.IsConfusionState())
            {
                mProperties.IsOutTime();
                return false;
            }

            if (mProperties.IsSlientState() && cfgData.m_fIfCanUseWhenSilent == false)
            {
                mProperties.IsOutTime();
                return false;
            }

            if (mProperties.IsFoxState())
            {
                mProperties.IsOutTime();
                return false;
            }

            if (mProperties.IsStoneState())
            {
                mProperties.IsOutTime();
                return false;
            }
            
            if (mProperties.IsWhirlWind())
            {
                mProperties.IsOutTime();
                showMsg = false;
                return false;
            }

            if (IsSpecialProperies())
            {
                mProperties.IsOutTime();
                return false;
            }

            return true;
        }

        /// <summary>
        /// True while the character is knocked down, knocked into the air or pushed back.
        /// </summary>
        public bool IsSpecialProperies()
        {
            if (mProperties.IsHitDown() || mProperties.IsHitFly() || mProperties.IsHitBack())
            {
                return true;
            }

            return false;

        }

        /// <summary>
        /// Movement is blocked by giddy, confusion, fasten and the hit states. Sleep, silence, fox
        /// and stone are not checked here.
        /// </summary>
        public bool JudgePropertiesIfCanMove()
        {
            if(mProperties.IsGiddyState() || mProperties.IsConfusionState() ||mProperties.IsFastenState() || IsSpecialProperies())
            {
                mProperties.IsOutTime();
                return false;
            }

            return true;
        }

        public void AddAnimitionChangedDelgate(AnimitionChanged dl)
        {
            m_OnAnimitionChanged += dl;
        }
		
	}

}
