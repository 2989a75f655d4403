/*
 * Runs a character entity's per-frame movement and facing, and stores its stats. OnUpdatePosition
 * drives each frame: it computes a time step, refreshes ground height and checks the stage queue.
 * It then loops UpdateStages (picks the next waypoint and path length), ComputeSpeed (sets the
 * speed for the head stage) and MovePosition (steps toward the waypoint with gravity or fly
 * height). After the loop, OnUpdateDir eases the yaw toward mWantOrg, monsters turn to their
 * target, and stuck movement is found by comparing positions between moving frames. Several stat
 * setters queue a ClientEvent after storing the value, and animation changes update layer, audio,
 * effects and weapon trail.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AnimationOrTween;
using MBEHAV;
using Common;
using LorvoNor;
using BellaZo;

namespace T3GameClient
{
    public partial class CharacterEntity : EntityCL
    {
        #region EntityCL methods

        /// <summary>
        /// Pure NPCs, teleporters, mounted riders and effect entities count as grounded without
        /// asking physics, so MovePosition never applies gravity to them. Calling this also changes
        /// state: a falling jump clears mIsFly, and a grounded result zeroes mfVerticalSpeed so the
        /// next fall starts from rest.
        /// </summary>
        public bool IsGrounded()
        {
            //纯NPC,传送阵没有那种东西,所以返回就行
            if (AttackModeManager.IsPureNpc(this) || IsTeleporter() || IsRideMount() || IsFxEntity())
            {
                return true;
            }
            // With no CharacterController on the position instance, the entity is treated as
            // grounded and gets no vertical integration.
            CharacterController character = GetPosInstance().CharacterController;
            if (character == null)
            {
                return true;
            }
            bool isGrounded = character.isGrounded;
            if(IsJumpDown())
            {
                mIsFly = false ;
            }
            // During the rising part of a jump the result is false even if the controller reports
            // contact, so MovePosition keeps integrating vertical speed until the jump turns
            // downward.
            if(IsJumpUp())
            {
                return false;
            }
            if(isGrounded == true)
            {
                // Vertical speed resets only on a grounded result; while airborne it keeps
                // building from MovePosition's gravity steps.
                mfVerticalSpeed = 0.0f;
            }
            return isGrounded;
        }
        #endregion

        #region Rider

        public void SetRider(byte r)
        {
            mRider = r;
        }

        public byte GetMount()
        {
            return mMount;
        }

        public byte GetRider()
        {
            return mRider;
        }
        #endregion
        
        //死亡且的时间,用于演死亡动画
        public void SetDeathTime(double deathTime, Vector3 hitPos)
        {
            mDeathTime = deathTime;
            mHitPos = hitPos;
        }
        //玩家自己的攻击目标
        public void SetAttackerSlot(byte slot)
        {
        }

        /// <summary>
        /// CheckVPTreeHPInfo runs for every entity whenever a local user exists, before the
        /// selection test. The target HP event is queued only when the user's Selection equals this
        /// entity's slot, and it carries just the slot, so listeners must read HP from the entity
        /// itself.
        /// </summary>
        public virtual void UpdateHP(int curHp, int maxHp) 
        {
            UserEntity user;
            user = Singleton<UserController>.GetInstance().mUser;
            if (user == null)
            {
                return;
            }
#region   CheckVPTreeHPInfo
            CheckVPTreeHPInfo();
#endregion
            
            if (user.Selection != this.mSlot)
            {
                return;
            }
            
            // AddEvent can return null; the slot parameter is added only when an event was
            // created, and the same null check guards every event-raising setter below.
            ClientEvent _event = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEUpdateTargetHP);
            if (_event != null)
            {
                _event.AddParameter(this.mSlot);
            }   
        }
        public virtual void UpdateMP(int curMp, int maxMp) { }
		public virtual void UpdateNewShadow() {}

		// 显示升级按钮，
		public void SetLevelUpEnabled( bool isEnabled )
		{
			// Queues GELevelUpEnabled with the flag as its only parameter; SetID sets the same ID
			// that was passed to AddEvent.
			ClientEvent _event = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GELevelUpEnabled);
            
            if ( _event != null )
            {
                _event.SetID(Common.GameEventID.GELevelUpEnabled);
				
				_event.AddParameter( isEnabled );
            }
		}

         //Property
        /**
		 * 设置经验上限
		 * @param exp
		 */
		public void SetMaxExp( Int64 maxExp)
		{
			// The event carries the raw Int64, while SetLevel and SetEnergy send strings, so each
			// listener must read the parameter type its sender uses.
			mMaxExpValue = maxExp;

            ClientEvent _event = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEMaxExpChanged);
            if (_event != null)
            {
                _event.SetID(Common.GameEventID.GEMaxExpChanged);
                _event.AddParameter(maxExp);
            }
		}

        /**
		 * 设置等级
		 * @param level
		 */
		public void SetLevel( byte level, bool isUserCreate = false )
		{
			mLevelValue = level;

            ClientEvent _event = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GELevelChanged);
            if (_event != null)
            {
                _event.SetID(Common.GameEventID.GELevelChanged);
                
                // The level goes out as text, so level 35 is sent as "35", followed by the
                // isUserCreate flag; listeners read the two parameters in this order.
                string strLevel = level.ToString();
                _event.AddParameter(strLevel);
                _event.AddParameter(isUserCreate);
                
            }
		}

        /**
		 * 设置经验
		 * @param exp
		 */
		public void SetExp( Int64 exp )
		{
			// Stores experience and sends it as a raw Int64 in GEExpChanged.
			mExpValue = exp;

            ClientEvent _event = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEExpChanged);
            if (_event != null)
            {
                _event.SetID(Common.GameEventID.GEExpChanged);
                _event.AddParameter(exp);
            }
		}
		 /**
		 * 设置真气
		 * @param zhenQi
		 */
		public virtual void SetZhenQi( Int64 zhenQi )
		{
			// Virtual so subclasses can add behaviour; this version stores the value and sends it
			// as Int64 in GEZhenQiChanged.
			mZhenQiValue = zhenQi;

            ClientEvent _event = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEZhenQiChanged);
            if (_event != null)
            {
                _event.SetID(Common.GameEventID.GEZhenQiChanged);
				_event.AddParameter(zhenQi);
            }
		}
		/**
		 * 设置精力
		 * @param energy
		 */
		public void SetEnergy( int energy )
		{
			mEnergy = energy;

            ClientEvent _event = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEEnergyChanged);
            if (_event != null)
            {
                _event.SetID(Common.GameEventID.GEEnergyChanged);
                // Energy is sent as text, for example 120 becomes "120".
                string strEnergy = energy.ToString();
                _event.AddParameter(strEnergy);
            }
		}

		/**
		 * 设置最大精力
		 * @param energy
		 */
		public void SetMaxEnergy( int energy )
		{
			// Only the cap is stored and no event is queued; readers see the new value the next
			// time they call GetMaxEnergy.
			mMaxEnergy = energy;
		}
		
		/**
		 * 设置活力
		 * @param vitality
		 */
		public void SetVitality(int vitality)
		{
			// Vitality is sent as text, the same way as energy.
			mVitality = vitality;
			
			ClientEvent _event = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEVitalityChanged);
            if (_event != null)
            {
                _event.SetID(Common.GameEventID.GEVitalityChanged);
                _event.AddParameter(vitality.ToString());
            }
		}
		
		/**
		 * 设置最大活力
		 * @param vitality
		 */
		public void SetMaxVitality(int vitality)
		{
			// Stores the cap with no event, like SetMaxEnergy.
			mMaxVitality = vitality;
		}
		/**
		 * 设置修练值
		 * @param skillCultivationValue
		 */
		public void SetSkillCultivation(int skillCultivation)
		{
			mSkillCultivationValue = skillCultivation;

			ClientEvent _event = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GESkillCultivationChanged);
            if (_event != null)
            {
                _event.SetID(Common.GameEventID.GESkillCultivationChanged);
                // Cultivation is sent as a raw int, unlike energy and vitality.
                _event.AddParameter(skillCultivation);
            }
		}

		/**
		 * 设置灵气值
		 * @param Value
		 */
		public void SetLingQiValue(int Value)
		{
			mLingQiValue = Value;
		}
		
		/**
		 * 设置积分	
		 * @param Value
		 */
		public void SetFriendValue(int Value)
		{
			mFriendValue = Value;
		}
		
		/**
		 * 设置精力
		 * @param Value
		 */
		public void SetEnergyValue(int Value)
		{
			// Writes the same field as SetEnergy but queues no GEEnergyChanged event.
			mEnergy = Value;
		}
		
		/**
		 * 设置诛仙功勋
		 * @param Value
		 */
		public void SetRushValue(int Value)
		{
			mRushValue = Value;
		}

        /** 当前玩家的帮派的国库*/
        public void SetGuildSalary(int Value)
        {
            mGuildSalary = Value;
        }

        /** 修改玩家的的帮派个人贡献度*/
        public void SetGuildContribution(int Value)
        {
            mGuildContribution = Value;
        }

        /** 获取玩家的的帮派个人贡献度*/
        public int GetGuildContribution()
        {
            return mGuildContribution;
        }

        /** 获取玩家所属帮派的国库*/
        public int GetGuildSalary()
        {
            return mGuildSalary;
        }
		
		/** 取得诛仙功勋*/
		public int GetRushValue()
		{
			return mRushValue;
		}
		
		/** 取得灵气值*/
		public int GetLingQiValue()
		{
			return mLingQiValue;
		}
		
		/** 取得积分*/
		public int GetFriendValue()
		{
			return mFriendValue;
		}

        /**
		 * 取得等级
		 * @return
		 */
		public byte GetLevelValue()
		{
			return mLevelValue;
		}

        /**
		 * 取得经验
		 * @return
		 */
		public Int64 GetExpValue()
		{
			return mExpValue;
		}

        /**
		 * 取得经验上限
		 * @return
		 */
		public Int64 GetMaxExpValue()
		{
			return mMaxExpValue;
		}
		
		/**
		 * 取vip等级
		 */
		public byte GetVipLevelValue()
		{
			return mVipLevelValue;
		}
		/**
		 * 取vip的经验
		 */
		public Int64 GetVipExpValue()
		{
			return mVipExpValue;
		}
        /**
		 * 取得真气
		 * @return
		 */
		public Int64 GetZhenQiValue()
		{
			return mZhenQiValue;
		}

        /**
		 * 取得精力
		 * @return
		 */
		public int GetEnergy()
		{
			return mEnergy;
		}

		/**
		 * 取得最大精力
		 * @return
		 */
		public int GetMaxEnergy()
		{
			return mMaxEnergy;
		}
		/**
		 * 购买精力次数
		 * @return
		 */
		public int GetBuyEnergyTimes()
		{
			return mBuyEnergyTimes;
		}
		/**
		 * 购买精力价格
		 * @return
		 */
		public int GetBuyEnergyPrice()
		{
			return mBuyEnergyPrice;
		}
		/**
		 * 好友赠送精力数量
		 * @return
		 */
		public int GetFriendGetEnergyTimes()
		{
			return mFriendGetEnergyTimes;
		}
		/**
		 *  赠送好友精力数量
		 * @return
		 */
		public int GetGiveEnergy2FriendNum()
		{
			return mGiveEnergy2FriendNum;
		}
		/**
		 * 取得活力
		 * @return
		 */
		public int GetVitality()
		{
			return mVitality;
		}
		
		//取活力上限
		public int GetMaxVitality()
		{
			return mMaxVitality;
		}
		
		/**
		 * 取得恢复丹的价值
		 * @return
		 */
		public int GetRecoverMedicinePrice()
		{
			return mRecoverMedicinePrice;
		}

        /**
		 * 取得修练值
		 * @return
		 */
		public int GetSkillCultivationValue()
		{
			return mSkillCultivationValue;
		}

        /**
		 * 取得攻击模式
		 * @return
		 */
		public int GetAttackMode()
		{
			return mAttackMode;
		}
        /// <summary>
        /// Client-side change: an unchanged mode returns early, so no repeat combat-mode message
        /// goes to the server. This method queues no GEAttackModeChanged event.
        /// </summary>
        public virtual void SetAttackMode(int newMode)
        {
            if (mAttackMode == newMode)
            {
                return;
            }
            
            mAttackMode = newMode;
            MsgDungeon.SendSetCombatMode(newMode);
        }
        /// <summary>
        /// Server-side path: it stores the mode without sending it back, and queues
        /// GEAttackModeChanged so listeners refresh. SetAttackMode does the opposite on both
        /// counts.
        /// </summary>
        public void InitAttackModeByServer(int newMode)
        {
            mAttackMode = newMode;
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEAttackModeChanged);
            return;
        }

        public int GetAttackTargetType()
        {
            return mAttackTargetType;
        }
        
        public void SetAttactTargetType(int newType)
        {
            mAttackTargetType = newType;
        }

        /// <summary>
        /// Returns an empty string, never null, before the bars object exists.
        /// </summary>
        public override string GetShortName()
        {
            if (mBars == null)
            {
                return String.Empty;
            }
            return mBars.mShowName;
        }

        public override EnttityBars GetBars()
        {
            return mBars;
        }

        /// <summary>
        /// Falls back to an empty string when bars are missing, the same way GetShortName does.
        /// </summary>
        public string GetRealName()
        {
            if (mBars == null)
            {
                return String.Empty;
            }
            return mBars.mRealName;
        }

        /// <summary>
        /// Facing stays fixed during fall-down, hit-fly or quick-move. During whirlwind it may
        /// change only while the current animation is breakable.
        /// </summary>
        private bool CanChangeDir()
        {
            if (IsFallDownOrHitFlyOrQuickMove())
            {
                return false;
            }
            if(IsWhirlWind() == true)
            {
                if(CurAnimationIsBrk() == false)
                {
                    return false;
                }
            }

            return true;
        }
        //把位置的y设置到地面高度
        public override void SetPosition(Vector3 clientPos)
        {
            // The height is decided in three steps: terrain height first; a mounted rider then
            // takes m_MountFlyHeight; a flying entity is raised to mfFlyHeight when that is above
            // the terrain. Example: terrain 2, fly height 5, flying gives y 5; terrain 6 keeps y
            // 6.
            clientPos.y = SceneManager.GetInstance().GetHeight(clientPos);
            if (IsRideMount())
            {
                clientPos.y = m_MountFlyHeight;
            }
            if (mIsFly && mfFlyHeight > clientPos.y)
            {
                clientPos.y = mfFlyHeight;
            }
            base.SetPosition(clientPos);

            // The height the base call left in the position instance becomes the new fly height,
            // so later calls hold that altitude while mIsFly stays set.
            mfFlyHeight = mPosInstance.Pos.y;
        }
        
        public override void SetPosition(float x, float y, float z)
        {
            // Clearing flight first means the y argument is discarded: the height is always the
            // terrain height, or the mount height when riding.
            mfFlyHeight = 0.0f;
            mIsFly = false;
            Vector3 newPos = new Vector3(x,y,z);
            SetPosition(newPos);
        }

        protected void OnUpdatePosition(float deltaTime)
        {
            //根据移动速度计算时间步长
            float restTime = (float)ComputeTimeStep(ClientTime.GetInstance().TickTime / 1000.0f);
            // totalTime keeps the whole step for counting down stage execute delays, while
            // restTime is spent as the entity reaches waypoints.
            float totalTime = restTime;
            //强制更新，比如跳到某个地点之后更新坐标防止跳跃不同步问题
            FlushGroundHeight();
            
            HardStraightUpdate();
            // The cached position is read only after the forced ground and hard-straight updates,
            // so stage distances start from where the entity really is.
            mPosition = GetPosInstance().Pos;
            
            if (!StagesValidCheck())
            {
                return;
            }
            
            bool bUpdate = false;
            bool bBreak = false;
            // Grounded state is read once here; after that, MovePosition refreshes it through the
            // ref parameter at every step.
            bool isGrounded = IsGrounded();
            // Each pass rebuilds the path, then moves toward the first waypoint. Reaching a
            // waypoint spends only part of the time, and the next pass uses the rest. Example:
            // restTime 0.1 at speed 5 covers 0.5; a waypoint 0.2 away uses 0.04, leaving 0.06.
            while (restTime > 0.0f)
            {
                //先做状态的更新
                UpdateStages(isGrounded);
                UpdateAnimationState();
                List<CStage> stages = mStages.GetStageList();
                // With no stages left, the entity only falls while airborne, and all remaining
                // time is used up here.
                if (stages.Count == 0)
                {
                    if (!isGrounded)
                    {
                        mTempPos.Set(0.0f, 0.0f, 0.0f);
                        MovePosition(ref isGrounded, restTime, mTempPos);
                    }
                    mLastFrameTime += restTime;
                    restTime = 0.0f;
                    continue;
                }

                Single moveTime = restTime;
                Single computedSpeed = 0.0f;
                Single moveSpeed = 0.0f;

                #region 往目标模型上靠拢
                // Only the head stage sets the speed and move type for this pass.
                CStage curStage = stages[0];
                if (curStage == null)
                {
                    continue;
                }
                ComputeSpeed(curStage);
                // The delay counts down by totalTime. UpdateStages stops scanning at any stage
                // whose delay is still positive.
                if (curStage.mfExecuteDelay > 0)
                {
                    curStage.mfExecuteDelay -= totalTime;
                }

                if (mDist2FirstPos > 0.0f)
				{
                    // Once the hard-straight period is over and the entity is not knocked down,
                    // flying or quick-moving, StopAnimIfCannotBrk runs before the step.
                    if (IfHardStraightOver() && IsFallDownOrHitFlyOrQuickMove() == false)
                    {
                        StopAnimIfCannotBrk();
                    }

                    // Speed follows Time.timeScale. mSpeedModifer applies only to Normal and
                    // WalkFront moves, so hit-back and charge ignore it.
                    moveSpeed = mCurMoveSpeed * Time.timeScale;
                    if (IsNormalMove(curStage))
                    {
                        moveSpeed *= mSpeedModifer;
                    }
                    
                    Single newDist = moveTime * moveSpeed;
                    // The step reaches or passes the waypoint: moveTime is scaled to the fraction
                    // needed, and the entity moves by the exact remaining delta.
                    if (newDist >= mDist2FirstPos)
                    {
                        //本次移动量将接触到第一个坐标
                        moveTime = moveTime * mDist2FirstPos / newDist;
                        mTempPos = mFirstPos - mPosition;
                        MovePosition(ref isGrounded, moveTime, mTempPos);
                        mDist2FirstPos = 0.0f;
                        // Clearing the waypoint and resetting to Normal lets the next UpdateStages
                        // pass pick a fresh first position.
                        mFirstPos.Set(0.0f, 0.0f, 0.0f);
                        mCurMoveType = EmMoveType.Normal;
                    }
                    else
                    {
                        mCurMoveType = curStage.mMoveType;
                        // While between points, the entity faces the final destination mDestPos
                        // rather than the nearer waypoint.
                        if (CanChangeDir())
                        {
                            Dir(mDestPos - mPosition);
                        }
                        // Lerp uses the fraction of the waypoint distance covered; for example a
                        // 0.5 step toward a point 2 away moves a quarter of the way. Y is zeroed
                        // because MovePosition handles height.
                        mTempPos = Vector3.Lerp(mPosition, mFirstPos, newDist / mDist2FirstPos);
                        mTempPos -= mPosition;
                        mTempPos.y = 0.0f;
                        MovePosition(ref isGrounded, moveTime, mTempPos);
                    }

                    computedSpeed = moveTime;
                    bUpdate = true;
                }
                else
                {   //若已经到达目标点且位置坐标比地面高，则更新位置
                    // The path is finished, but an airborne entity still falls for the remaining
                    // time before the loop ends; computedSpeed stays 0 here.
                    if (!isGrounded)
                    {
                        mTempPos.Set(0.0f, 0.0f, 0.0f);
                        MovePosition(ref isGrounded, restTime, mTempPos);
                    }
                    bBreak = true;
                }
                #endregion

                restTime -= computedSpeed;
                mLastFrameTime += computedSpeed;

                if (bBreak)
                {
                    break;
                }
            }


            OnUpdateDir(deltaTime);
            LookAtTarget(bUpdate);
            
            // Time left unspent after a break is still added to mLastFrameTime.
            if (restTime > 0)
            {
                mLastFrameTime += restTime;
            }

            // The local user and its own pet check for being stuck with MIN_MOVE_DIS; other
            // entities use DealOtherMoveBlock, which is gated by a setting.
            if (IsUser() || IsMyPet())
            {
                DealMoveBlock(bUpdate);
            }
            else
            {
                DealOtherMoveBlock(bUpdate);
            }

            if (bUpdate && IsUser())
            {
                Singleton<CDialogBtnShowController>.GetInstance().FlushStatus();
            }
        }

        /// <summary>
        /// Compares the horizontal (x, z) position between consecutive frames that moved.
        /// Vector2.zero means there is no previous sample, so the first moving frame only records
        /// its position; a real position at the origin counts the same way. Moving no more than
        /// MIN_MOVE_DIS counts as blocked, which drops the user's position stages.
        /// </summary>
        private void DealMoveBlock(bool moveFlag)
        {
            if (!moveFlag)
            {
                // A frame without movement clears the sample, so blocking is judged only across
                // two moving frames in a row.
                mLastMovePosition = Vector2.zero;
                return;
            }

            Vector2 oldPos = mLastMovePosition;
            Vector3 curPos = GetPosInstance().Pos;
            mLastMovePosition.x = curPos.x;
            mLastMovePosition.y = curPos.z;

            if (oldPos == Vector2.zero)
            {
                return;
            }

            float fdist = Vector2.Distance(oldPos, mLastMovePosition);
            
            if (fdist <= MIN_MOVE_DIS)
            {
                mStages.RemoveUserPostitionStage();
                SetPointRemove();
            }
        }

        /// <summary>
        /// Runs only when ForceSynOtherPlayerPos is on and the entity is a player or a pet. Two
        /// moving frames less than 0.005 apart make ApplyAllPosStage apply the queued positions
        /// directly.
        /// </summary>
        private void DealOtherMoveBlock(bool moveFlag)
        {
            if (!xyjClient.Setting.ForceSynOtherPlayerPos)
            {
                return;
            }
            if (!(IsPlayer() || IsPet()))
            {
                return;
            }
            if (!moveFlag)
            {
                mLastMovePosition = Vector2.zero;
                return;
            }

            Vector2 oldPos = mLastMovePosition;
            Vector3 curPos = GetPosInstance().Pos;
            mLastMovePosition.x = curPos.x;
            mLastMovePosition.y = curPos.z;

            if (oldPos == Vector2.zero)
            {
                return;
            }

            float fdist = Vector2.Distance(oldPos, mLastMovePosition);
            if (fdist <= 0.005f)
            {
                ApplyAllPosStage();
            }
        }

        /// <summary>
        /// No turning happens on a frame that moved or when the target slot is 255. Only monsters
        /// turn here, and only while the current animation can be broken; the turn is immediate and
        /// level, because y is zeroed.
        /// </summary>
        private void LookAtTarget(bool moveFlag)
        {
            if (moveFlag || GetTargetSlot() == 255)
            {
                return;
            }
            //小怪在攻击动作时，只要没有非播放不可的动画状态(如攻击过后的硬直时间),每帧都朝向目标位置
            if (CurAnimationIsBrk() == false)
            {
                return;
            }
            if (IsMonster())
            {
                CharacterEntity targetChar = Singleton<EntityManager>.GetInstance().GetEntity(GetTargetSlot()) as CharacterEntity;
                if (targetChar == null)
                {
                    return;
                }

                Vector3 targetPos = targetChar.GetPosition() - GetPosition();
                targetPos.y = 0.0f;
                
                Dir(targetPos);
            }
        }

        /// <summary>
        /// Horizontal movement always goes into mPosition. The vertical part depends on state:
        /// flying closes the gap to mfFlyHeight; airborne adds one gravity step, with speed updated
        /// before position. Example: gravity 20, moveTime 0.05, speed 0 gives speed -1 and a drop
        /// of 0.05. Grounded entities get no vertical change.
        /// </summary>
        private void MovePosition(ref bool isGrounded, Single moveTime, Vector3 movePos)
        {
            movePos.y = 0.0f;
            mPosition += movePos;
            
            if (IsFly())
            {
                movePos.y = mfFlyHeight - GetPosInstance().Pos.y;
            }
            else if (!isGrounded)
            {
                // 如果当前所处的地面高度比自己的位置
                // 高0.1以上，那么直接把所在的位置设置为地面的高度
                if (mfCurrentGroundHeight != 0.1f &&
                    (mPosition.y < mfCurrentGroundHeight-0.1f))
                {
                    // The entity has sunk more than 0.1 below the stored ground height, so it
                    // snaps up by the difference and its fall speed resets.
                    movePos.y = mfCurrentGroundHeight - mPosition.y;
                    mfVerticalSpeed = 0.0f;
                }
                else
                {
                    mfVerticalSpeed -= mGravity * moveTime;
                    movePos.y += mfVerticalSpeed * moveTime;
                }
            }
            // The delta goes to Action_MoveTo, and grounded state is read again so the caller's
            // loop sees any landing.
            Action_MoveTo(movePos);
            isGrounded = IsGrounded();
        }

        /// <summary>
        /// Returns false only when there is no stage list. A backlog longer than
        /// MAX_LEFT_STAGES_CNT is applied all at once, which moves the entity straight to its
        /// target, and movement still goes ahead.
        /// </summary>
        private bool StagesValidCheck()
        {
            List<CStage> stages = mStages.GetStageList();
            if (stages == null)
            {
                return false;
            }
            
            //如果掉队列过多，则重定位到目标点
            if (stages.Count > MAX_LEFT_STAGES_CNT)
            {
                ApplyAllStage();
            }
            return true;
        }
        /// <summary>
        /// Rebuilds the waypoint state from the stage queue each pass. The first accepted position
        /// becomes mFirstPos. Later accepted positions extend mDist2DestPos one segment at a time.
        /// Example: from (0,0), points (3,4) then (3,8) give a first distance of 5 and a total of
        /// 9, all measured in x and z only.
        /// </summary>
        private void UpdateStages(bool isGrounded)
        {
            mFirstPos.Set(0.0f, 0.0f, 0.0f);
            mDist2FirstPos = 0.0f;
            mDestPos.Set(0.0f, 0.0f, 0.0f);
            mDist2DestPos = 0.0f;
            mCurMoveType = EmMoveType.Normal;
            Vector3 rawPos = mPosition;
            List<CStage> stages = mStages.GetStageList();
            int count = stages.Count;
            CStage hitBackStage = null;

            //先从后往前检查死亡消息，优先保证优先保证怪物死亡时刷新特效
            for (int j = count - 1; j >= 0; j--)
            {
                hitBackStage = stages[j];
                //找到死亡消息
                if (hitBackStage.IsPresent(0))
                {
                    //在死亡模式中直接移除，不播放硬直等行为
                    if (mMode == EMode.DEATH)
                    {
                        hitBackStage.RemoveProperty(0);
                    }
                }
            }

            Vector3 tmpPos = mTempPos;
            bool hasTerminateCommandBefore = false;
            bool hasExpressionSkill = false;
            // i advances only when a stage stays in place; removals shift the next stage into
            // index i.
            int i = 0;
            while (i < count)
            {
                CStage stage = stages[i];
                if (stage == null)
                {
                    continue;
                }

                // hasExpressionSkill turns on at the first stage flagged
                // mHasSkillExpressionAfterIt. The first later stage without the flag, or any stage
                // with a pending delay, ends the scan after that stage.
                bool bRet = stage.GetPosition(ref tmpPos);
                if (!hasExpressionSkill)
                {
                    hasExpressionSkill = stage.mHasSkillExpressionAfterIt;
                }

                if (hasExpressionSkill && !stage.mHasSkillExpressionAfterIt)
                {
                    hasTerminateCommandBefore = true;
                }

                if (stage.mfExecuteDelay > 0)
                {
                    hasTerminateCommandBefore = true;
                }

                // Only the first usable position gets this check. A point no farther than
                // MIN_MOVE_DIS is stepped to directly. A point at least MAX_MOVE_DIS away on a
                // stage that allows jumping is set by SetPosition instead of being walked to.
                if (bRet && mDist2DestPos == 0.0f)
                {
                    mDeltaPos.Set(tmpPos.x - rawPos.x, 0.0f, tmpPos.z - rawPos.z);
                    Single distToRaw = mDeltaPos.magnitude;
                    //添加时检查，只取距离近的点用作遇敌后的第一个坐标，同时可根据当前地面高度判断是否移除该点
                    //远距离传送类技能比如二长烈的祸事八方的落点不是路点，无法设置移动，需要区分跳跃或跳转
                    if (distToRaw <= MIN_MOVE_DIS || (distToRaw >= MAX_MOVE_DIS && stage.mIfCanJump))
                    {
                        //invalid path point
                        if (distToRaw <= MIN_MOVE_DIS)
                        {
                            // A throwaway false grounded flag and zero time mean gravity adds no
                            // height, although MovePosition's ground snap can still apply.
                            Boolean isInt = false;
                            MovePosition(ref isInt, 0.0f, mDeltaPos);
                        }
                        else
                        {
                            SetPosition(tmpPos);
                        }
                        mDist2DestPos = 0.0f;
                        SetPointRemove();
                        // The handled point's property 0 is removed and bRet cleared, so it joins
                        // neither the path nor mFirstPos.
                        stage.RemoveProperty(0);
                        bRet = false;
                    }
                }
                // A point joins the path only when the current allow-move rules accept its move
                // type and no terminating stage was seen earlier.
                if (bRet && IfCanMove(stage.mMoveType) && !hasTerminateCommandBefore)
				{
                    mDestPos = tmpPos;

                    if (mDist2DestPos == 0.0f)
                    {
                        mFirstPos = mDestPos;
                        mDeltaPos.Set(mDestPos.x - rawPos.x, 0.0f, mDestPos.z - rawPos.z);
                        Single fDist = mDeltaPos.magnitude;
                        mDist2FirstPos = fDist;
                        mDist2DestPos = fDist;
                    }
                    else
                    {
                        mDeltaPos.Set(mDestPos.x - rawPos.x, 0.0f, mDestPos.z - rawPos.z);
                        mDist2DestPos += mDeltaPos.magnitude;
                    }
                    // The next segment length is measured from this accepted point.
                    rawPos = tmpPos;
                }

                if (stage.Empty())
                {
                    mStages.RemoveStageAt(i);
                    --count;
                }
                else
                {
                    // A head stage that gives no usable position is applied right away and
                    // removed, so its other actions run before any movement.
                    if (!bRet && i == 0)
                    {
                        ApplyCurrentStage(stage);
                        mStages.RemoveStageAt(i);
                        --count;
                    }
                    else
                    {
                        ++i;
                    }

                    if (hasTerminateCommandBefore)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Any move type is allowed once the hard-straight period is over or during whirlwind.
        /// Otherwise m_AllowMoveType decides. Under OnlyCanAttackWalkFront, non-user entities may
        /// also make Normal moves. Hit-back is always allowed while knocked down, flying or
        /// quick-moving. An unlisted allow type falls through to that last check.
        /// </summary>
        private bool IfCanMove(EmMoveType moveType)
        {
            if (IfHardStraightOver() || IsWhirlWind())
            {
                return true;
            }
            switch (m_AllowMoveType)
            {
            case BattleModule.EmAllowMoveType.CanAllMoveType:
                return true;
            case BattleModule.EmAllowMoveType.OnlyCanNormalMove:
                if (moveType == EmMoveType.Normal)
                {
                    return true;
                }
                break;
            case BattleModule.EmAllowMoveType.OnlyCanChargeMove:
                if (moveType == EmMoveType.Charge)
                {
                    return true;
                }
                break;
            case BattleModule.EmAllowMoveType.OnlyCanHitBackMove:
                if (moveType == EmMoveType.HitBack)
                {
                    return true;
                }
                break;
            case BattleModule.EmAllowMoveType.OnlyCanAttackWalkFront:
                if (moveType == EmMoveType.WalkFront)
                {
                    return true;
                }
                if (moveType == EmMoveType.Normal && IsUser() == false)
                {
                    return true;
                }
                break;
            }
            if (IsFallDownOrHitFlyOrQuickMove() && moveType == EmMoveType.HitBack)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// mRoAngle holds the signed rotation still to do. Each frame turns by cChangeDirAngleSpeed
        /// times deltaTime, doubled for slot 0 when not riding. Example: 360 per second at 0.02 s
        /// turns 7.2 degrees, or 14.4 for slot 0. An overshoot snaps mOrg to mWantOrg.
        /// </summary>
        private void OnUpdateDir(float deltaTime)
        {
            if (mRoAngle == 0.0f)
            {
                return;
            }
            Single RotateAngle = cChangeDirAngleSpeed * deltaTime;

            if (GetSlot() == 0)
            {
                if ( !IsRideMount() )
                {
                    RotateAngle *= 2;
                }
            }

            if (mRoAngle > 0)
            {
                mOrg += RotateAngle;
                mRoAngle -= RotateAngle;
                // One wrap keeps mOrg within 0 to 360, since one frame's step is added to a value
                // already in that range.
                if (mOrg > 360.0f)
                {
                    mOrg -= 360.0f;
                }
                if (mRoAngle <= 0.0f)
                {
                    mOrg = mWantOrg;
                    mRoAngle = 0.0f;
                }
            }
            else if (mRoAngle < 0)
            {
                mOrg -= RotateAngle;
                mRoAngle += RotateAngle;
                if (mOrg < 0.0f)
                {
                    mOrg += 360.0f;
                }

                if (mRoAngle >= 0.0f)
                {
                    mOrg = mWantOrg;
                    mRoAngle = 0.0f;
                }
            }
            SetDir();
        }

        /// <summary>
        /// Only yaw is written; pitch and roll are set to zero. The vector is built in the shared
        /// scratch field mTempPos, which overwrites it.
        /// </summary>
        private void SetDir()
        {
            mTempPos.Set(0.0f, mOrg, 0.0f);
            Transform t = GetPosInstance().GetTransform();
            if (t == null)
            {
                return;
            }
            t.eulerAngles = mTempPos;
        }

        //动到面向dir所指的方向
        public void DirAtOnce(Vector3 dir)
        {
            // A direction with no horizontal part keeps the previous mTmpRotation, which avoids a
            // zero look rotation. Any pending eased turn is cancelled and the yaw is applied at
            // once.
            mWantDir = dir;

            if (mWantDir.x != 0.0f || mWantDir.z != 0.0f)
            {
                mTmpRotation.SetLookRotation(mWantDir);
            }

            mWantOrg = mTmpRotation.eulerAngles.y;
            mOrg = mWantOrg;
            mRoAngle = 0.0f;
            mWantRotation = mTmpRotation;
            SetDir();
        }
		
		// 转身攻击需要调用
		public virtual void FaceToDirMove(Vector3 dir){}

        //移动时用的速度
        private void ComputeSpeed(CStage stage)
        {
            // Hit-back and charge use the current override when it is positive, otherwise the
            // static default. Other moves use mRunSpeed for slot 0, and for other slots the
            // stage's own speed, with sQuickestMoveSpeed when that speed is 0. A null stage leaves
            // the speed at 0.
            mCurMoveSpeed = 0.0f;
            if (stage == null)
            {
                return;
            }
            switch (stage.mMoveType)
            {
            case EmMoveType.HitBack:
                mCurMoveSpeed = mfCurHitBackSpd > 0 ? mfCurHitBackSpd : sHitBackSpeed;
                return;
            case EmMoveType.Charge:
                mCurMoveSpeed = mfCurChargeSpd > 0 ? mfCurChargeSpd : sChargeSpeed;
                return;
            default:
                if (mSlot == 0)
                {
                    mCurMoveSpeed = mRunSpeed;
                }
                else
                {
                    mCurMoveSpeed = stage.mfMoveSpd;
                    if (mCurMoveSpeed == 0)
                    {
                        mCurMoveSpeed = sQuickestMoveSpeed;
                    }
                }
                break;
            }
        }

        private bool IsNormalMove(CStage stage)
        {
            if (stage == null)
            {
                return false;
            }
            if (stage.mMoveType == EmMoveType.Normal || stage.mMoveType == EmMoveType.WalkFront )
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// mCurMoveType is set inside OnUpdatePosition, so this reflects the last movement step,
        /// not the queued stages.
        /// </summary>
        public bool IsQuickMove()
        {
            if (mCurMoveType == EmMoveType.Charge || mCurMoveType == EmMoveType.HitBack)
            {
                return true;
            }
            return false;
        }

        public float GetRunSpeed()
        {
            return mRunSpeed;
        }
        
        public virtual float GetSpeedModifer()
        {
            return mSpeedModifer;
        }
        
        /// <summary>
        /// The value multiplies speed only for Normal and WalkFront stages in OnUpdatePosition.
        /// </summary>
        public void SetSpeedModifer(float modifer)
        {
            mSpeedModifer = modifer;
        }

        //根据行为检查是否处于移动行为模式状态
        public bool EntityIsMove()
        {
            // Dead or quick-moving entities never count as moving. Otherwise the MOVE layer must
            // be in a run, walk, weapon-run or fly-run state, or the entity must be in whirlwind.
            if (EntityIsDead())
            {
                return false;
            }
            if (IsQuickMove())
            {
                return false;
            }
            
            TAnimStateStateId animState = GetAnimState(TAnimationType.MOVE);
            if (animState == TAnimStateStateId.Run || animState == TAnimStateStateId.Walk ||
                animState == TAnimStateStateId.WithWeaponRun || animState == TAnimStateStateId.FlyRun ||
                IsWhirlWind())
            {
                return true;
            }
            return false;
        }

        public bool EntityIsIdle()
        {
            // Only death mode blocks idle here; the temporary m_isDead flag does not.
            if (mMode == EMode.DEATH)
            {
                return false;
            }

            TAnimStateStateId animState = GetAnimState(TAnimationType.MOVE);
            if (animState == TAnimStateStateId.Idle)
            {
                return true;
            }
            return false;
        }

        //根据状态检查是否处于死亡
        public bool EntityIsDead()
        {
            // True on any of three signals: the timed m_isDead flag, the current death mode, or a
            // pending change to death mode.
            if (m_isDead || mMode == EMode.DEATH || mModeWanted == EMode.DEATH)
            {
                return true;
            }
            return false;
        }

        public bool EntityIsDeadOnlyByMode()
        {
            return mMode == EMode.DEATH;
        }

        protected void CancelDeadFlag()
        {
            m_isDead = false;
        }

        public void SetDead()
        {
            // The flag expires DeadFlagResetInterval seconds from now. Example: set at time 10
            // with an interval of 3, ResetDeadFlagUpdate clears it on its first call at or after
            // 13.
            m_isDead = true;
            m_isDeadResetTime = Time.time + xyjClient.Setting.DeadFlagResetInterval;
            
            // Monsters and NPCs also drop all queued position stages, so they stop where they are.
            if (IsMonster() || IsNPC())
            {
                ForceStopMove();
            }
        }

        public void ForceStopMove()
        {
            if (mStages == null)
            {
                return;
            }
            mStages.ForceRemoveAllPostitionStage();
        }

        public void ResetDeadFlagUpdate()
        {
            // The flag is kept while the entity is really in death mode, whatever the time.
            if (!m_isDead || mMode == EMode.DEATH)
                return;

            if (Time.time < m_isDeadResetTime)
                return;

            m_isDead = false;
        }
        /// <summary>
        /// Swaps the visible model. The old one is unlinked, the new one is taken from the spawn
        /// cache by name or generated, and the new one takes the old one's local position and
        /// rotation. The shadow is moved onto the new model. The old model is cached under
        /// srcObjName or destroyed. Returns false for an empty name, no instance, failed generation
        /// or no old object; Link is restored only on the success path.
        /// </summary>
        protected bool ChangeObject(string srcObjName, string desObjName, bool isDestroyObj = false )
        {
            if ( string.IsNullOrEmpty(desObjName) )
            {
                return false;
            }
            
            if ( GetInstance().InstanceObject != null )
            {
                Singleton<SceneObjManager>.GetInstance().DeLink(GetInstance().InstanceObject);
                  
                GameObject newSkinObject = Singleton<CharacterSpawnManager>.GetInstance().GetGameObjectFromList(desObjName);
                if (newSkinObject == null)
                {
                    newSkinObject = mCharacterSpawn.Generate(mIsHided);
                    if (newSkinObject == null)
                    {
                        return false;
                    }
                    newSkinObject.name = mIsHided.ToString();
                }
                if (newSkinObject == null)
                {
                    return false;
                }
                newSkinObject.SetActive(true);
                
                //原来的模型保留武器,新模型(约定)去的时候是没武器的
                ResetObject();

                GameObject oldSkinObject = GetInstance().UnCast();
                if ( oldSkinObject == null )
                {
                    return false;
                }

                // Copying local transforms keeps the new model in the old model's place under the
                // same parent.
                newSkinObject.transform.localPosition = oldSkinObject.transform.localPosition;
                newSkinObject.transform.localRotation = oldSkinObject.transform.localRotation;
                if (mBlackShadow != null)
                {
                    mBlackShadow.transform.parent = newSkinObject.transform;
                    // The shadow is reparented and reset to 0.1 above the model's origin, with
                    // identity rotation and unit scale.
                    mBlackShadow.transform.localPosition = new Vector3(0, 0.1f, 0);
                    mBlackShadow.transform.rotation = Quaternion.identity;
                    mBlackShadow.transform.localScale = Vector3.one;
                }
                if (isDestroyObj == false)
                {
                    Singleton<CharacterSpawnManager>.GetInstance().AddObjectToCache(srcObjName, oldSkinObject);
                }
                else
                {
                    UnityEngine.Object.Destroy(oldSkinObject );
                }

                GetInstance().Cast(newSkinObject);
                Singleton<SceneObjManager>.GetInstance().Link(GetInstance().InstanceObject, this);

                // 为了底盘区分特效时，新换的对象能够追加到相应的层级
                Singleton<CharacterSpawnManager>.GetInstance().AddCharacterDataToRoot(newSkinObject);
                return true;
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// In the Chongfeng state, the user and other players move to the NPC layer. In any other
        /// state they go back to their own layer, written only when it differs. Other entity types
        /// are left alone.
        /// </summary>
        private void ChongfengChanged(TAnimStateStateId stateTo)
        {
            if (GetInstance() == null || GetInstance().InstanceObject == null)
            {
                return;
            }
            EntityType entityType = GetEntityType();
            if (entityType == EntityType.User)
            {
                if (stateTo == TAnimStateStateId.Chongfeng)
                {
                    GetInstance().InstanceObject.layer = UserController.NpcLayer;
                }
                else
                {
                    if (GetInstance().InstanceObject.layer != UserController.UserLayer)
                    {
                        GetInstance().InstanceObject.layer = UserController.UserLayer;
                    }
                }
            }
            else if (entityType == EntityType.Player)
            {
                if (stateTo == TAnimStateStateId.Chongfeng)
                {
                    GetInstance().InstanceObject.layer = UserController.NpcLayer;
                }
                else
                {
                    if (GetInstance().InstanceObject.layer != UserController.PlayerLayer)
                    {
                        GetInstance().InstanceObject.layer = UserController.PlayerLayer;
                    }
                }
            }
        }
        /// <summary>
        /// The order is: layer change, remount after leaving FlyUp, stop attached effects, then
        /// audio. Looping audio always stops, and the sheet's audio replaces whatever is playing.
        /// The weapon trail is switched only when the weapon has one. Listeners are told last.
        /// </summary>
        public override void OnAnimationChanged(TAnimStateStateId stateFrom, TAnimStateStateId stateTo)
        {
            ChongfengChanged(stateTo);
            //切出飞行动作
            if (stateFrom == TAnimStateStateId.FlyUp)
            {
                AttachMountEntity();
            }
            //切换动作后停止绑定特效播放
            StopAttachedFXForCurrrentAnim();
            
            if (mCurAnimationAudio != null && mCurAnimationAudio.Loop)
            {
                StopCurAnimationAudio(true);
            }

            if (mCurAnimationSheet != null)
            {
                if (mCurAnimationSheet.AnimationAudio != null)
                {
                    if (!String.IsNullOrEmpty(mCurAnimationSheet.AnimationAudio.AudioName))
                    {
                       
                        StopCurAnimationAudio(true);
                        PlayAnimationAudio(mCurAnimationSheet.AnimationAudio, stateTo, false);
                    }
                }
            }

            ExCharacterStaticWeapon mWeaponWrapper = this.GetWeapon();
            if (mWeaponWrapper != null)
            {
                if (mWeaponWrapper.HasMeleeWeaponTrail())
                {
                    if(NeedOpenMeleeWeaponTrailForAnim(stateTo) == true)
                    {
                        mWeaponWrapper.OpenMeleeWeaponTrail();
                    }
                    else
                    {
                        mWeaponWrapper.CloseMeleeWeaponTrail();
                    }
                }
            }

            if (m_OnAnimitionChanged != null)
                m_OnAnimitionChanged(stateFrom, stateTo);
        }
        #region 动画资源

        //根据角色名字得到模型动作资源表
        public static CAnimationSheet GetAnimationSheet(string roleName, string sexName)
        {
            // Builds "{sex}_{role}.animation", for example "girl_miaoyin.animation", in a shared
            // static buffer that is cleared first. It falls back to the default sheet when the
            // role name is empty or no sheet has that name.
            CAnimationSheet sheet = null;
            if (string.IsNullOrEmpty(roleName))
            {
                sheet = SheetManager.GetInstance().GetCAnimationSheet("default.animation");
            }
            else
            {
                mTmpStringBuffer.Remove(0, mTmpStringBuffer.Length);

                mTmpStringBuffer.AppendFormat("{0}_{1}.animation", sexName, roleName);
                sheet = SheetManager.GetInstance().GetCAnimationSheet(mTmpStringBuffer.ToString());
                if (sheet == null)
                {
                    sheet = SheetManager.GetInstance().GetCAnimationSheet("default.animation");
                }
            }

            return sheet;
        }

        //根据角色名字得到模型动作资源表
        public static CAnimationSheet GetAnimationSheet(ERole role, ESex sex)
        {
            return GetAnimationSheet(GetRoleName(role), GetSexFullName(sex));
        }

        /// <summary>
        /// Any value other than Female maps to "boy".
        /// </summary>
        public static string GetSexFullName(ESex sex)
        {
            switch (sex)
            {
                case ESex.Female:
                    return "girl";
                default:
                    return "boy";
            }
        }
        
        /// <summary>
        /// Unlisted roles map to "tianmen"; GetRoleEnum is the reverse mapping, so the six role
        /// names round-trip.
        /// </summary>
        public static string GetRoleName(ERole role)
        {
            switch (role)
            {
                case ERole.MiaoYin:
                    return "miaoyin";
                case ERole.BaiCao:
                    return "baicao";
                case ERole.LingYun:
                    return "lingyun";
                case ERole.DianCang:
                    return "diancang";
                case ERole.QiXia:
                    return "qixia";
                default:
                    return "tianmen";
            }
        }
        
        /// <summary>
        /// Unknown or unmatched names give TianMen, the same default GetRoleName uses.
        /// </summary>
        public static ERole GetRoleEnum(string roleName)
        {
            switch(roleName)
            {
            case "miaoyin":
                return ERole.MiaoYin;
            case "baicao":
                return ERole.BaiCao;
            case "lingyun":
                return ERole.LingYun;
            case "diancang":
                return ERole.DianCang;
            case "qixia":
                return ERole.QiXia;
            default:
                return ERole.TianMen;
            }
        }

        /// <summary>
        /// Levels from 0 up to the VipManager maximum, inclusive, are put into the fixed markup
        /// string in place of {0}; levels outside that range give an empty string.
        /// </summary>
        public string GetVipIconStyle(int level)
        {
            if (level < 0 || (level > Singleton<VipManager>.GetInstance().GetVipMaxLevel()))
            {
                return String.Empty;
            }
            return string.Format("<I=1,80,34>#vip:vip{0}</I>", level);
        }

        public CAnimationNameSheet GetAnimationNameSheet(EMode mode, TAnimStateStateId animState)
        {
            // Returns null when no animation sheet is loaded; callers must check.
            if (mAnimationSheet == null)
            {
                return null;
            }

            return mAnimationSheet.GetAnimation(mode, animState);
        }

        public void ChangeAnimation(TAnimStateStateId animState)
        {
            // Plays with the default wrap mode and the default crossfade type.
            SetAnimation(animState, WrapMode.Default, EAnimCrossFadeType.Default);
        }

        /// <summary>
        /// Fills speed, max distance and max height for each hit-fly type; all three are assigned
        /// on every path. HitAnim3 is the only type with height 1.5. Unlisted types get 8, 1 and
        /// 0.5, the same as HitAnim5.
        /// </summary>
        private void GetEffectData(TFlyType type, ref float moveSpeed, ref float maxDistance, ref float maxHeight)
        {
	        switch (type)
	        {
		        case Common.TFlyType.HitAnim2:
		        {
			         moveSpeed = 8;
                     maxDistance = 1;
			         maxHeight = 0;
			         break;
		        }
		        case Common.TFlyType.HitAnim3:
		        {
			         moveSpeed = 10;
                     maxDistance = 2;
                     maxHeight = 1.5f;
			         break;
		        }
                case Common.TFlyType.HitAnim4:
                    {
                        moveSpeed = 15;
                        maxDistance = 3;
                        maxHeight = 0;
                        break;
                    }
                case Common.TFlyType.HitAnim5:
                    {
                        moveSpeed = 8;
                        maxDistance = 1;
                        maxHeight = 0.5f;
                        break;
                    }
		        default:
		        {
			         moveSpeed = 8;
                     maxDistance = 1;
			         maxHeight = 0.5f;
			         break;
		        }
	        }
        }

        /// <summary>
        /// This version only hides the shadow; subclasses override it to add more.
        /// </summary>
        public virtual void PlayDeathEffect()
        {
            if (mBlackShadow != null)
            {
                mBlackShadow.SetActive(false);
            }
        }
        
        //死亡掉落、特效播放、动画播放
        private void SetDeathEffect()
        {
	        // mIsPlayDeath makes OnEntityDeath run only once while the flag stays set; later calls
	        // return at once.
	        if (mIsPlayDeath)
	        {
		        return;
	        }
	        
	        mIsPlayDeath = true;
	        OnEntityDeath();
        }
        #endregion
    }
}
