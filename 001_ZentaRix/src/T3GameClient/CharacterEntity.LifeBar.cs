/*
 * Reports this character's position to the server, applies server-driven displacement from battle
 * commands, tracks hard-straight (stagger) time and drives the head life bar's shown HP. Position
 * reports go through the virtual SendPos, and IfCanSendStopPos throttles them by movement state
 * and distance. Battle commands either record the server's actual HP through SetActualPbHpInfo or
 * queue timed HP entries through AddPbHpInfo. ShowLifeBarUpdate, which advances on frame time,
 * auto-shows friendly NPCs and the user's own pet, counts the hide timer and calls
 * FlushLifeBarUpdate. FlushLifeBarUpdate applies due entries and raises GEUpdateTargetHP. When no
 * server HP arrives for 4 seconds, GetCurShowHp falls back to the entity bars.
 */
using System;
using System.Collections.Generic;
using System.Security;
using ZentaRix;
using T3GameClient;
using UnityEngine;

namespace T3GameClient
{
    public partial class CharacterEntity : EntityCL
    {
        //角色动作改变通知事件
        public delegate void AnimitionChanged(Common.TAnimStateStateId stateFrom, Common.TAnimStateStateId stateTo);

        /// <summary>
        /// 从动作改变通知
        /// </summary>
        /// <param name="dl"></param>
        public void RemoveAnimitionChangedDelgate(AnimitionChanged dl)
        {
            // Removing a delegate that was never added leaves the invocation list unchanged.
            m_OnAnimitionChanged -= dl;
        }

        /// <summary>
        /// Checks run in a fixed order. The settings flag forces a send, a MOVE-layer state other
        /// than Run blocks it, and PvP maps always send. Otherwise x or z must have moved past
        /// MixLengthWhenSendUserPos since mLastPosition; y is ignored. mLastPosition is only
        /// updated on a successful distance check, so small steps add up: with a threshold of 0.5,
        /// x going 0 → 0.3 returns false, and then 0.6 returns true and re-bases.
        /// </summary>
        protected bool IfCanSendStopPos()
        {
            if (xyjClient.Setting.SendPhrasePosFlag)
                return true;
            Common.TAnimStateStateId state = this.GetAnimState(Common.TAnimationType.MOVE);

            // 只有移动，才发送
            if (state != Common.TAnimStateStateId.Run)
                return false;

            // 打斗地图，无脑发
            bool isPVP = Singleton<DungeonManager>.GetInstance().GetPvP();
            if (isPVP)
                return true;

            float subX = Math.Abs(mLastPosition.x - this.mPosition.x);
            float subZ = Math.Abs(mLastPosition.z - this.mPosition.z);

            //当前位置大于上个位置10个像素，则发送
            if (subX > xyjClient.Setting.MixLengthWhenSendUserPos || subZ > xyjClient.Setting.MixLengthWhenSendUserPos)
            {
                // 更新
                mLastPosition = this.mPosition;
                return true;
            }

            return false;
        }

        /// <summary>
        /// 客户端实现预演模式下行走
        /// </summary>
        /// <param name="sendNow">是否立即发送，这个参数会损耗带宽，请谨慎使用</param>
        protected virtual void SendPos(Vector3 srcPos, Vector3 destPos, float org, Common.SendCause cause,
            bool sendNow = false)
        {
        }

        public void SendMoveStop()
        {
            // Only a Ready entity reports a stop, sent as a zero-length move from its current
            // position with cause Stop.
            if (mEntityStatus != TEntityStatus.Ready)
                return;

            if (IfCanSendStopPos())
            {
                SendPos(mPosition, mPosition, mWantOrg, Common.SendCause.Stop, false);
                return;
            }
        }

        /// <summary>
        /// Sends a short step toward mFirstPos instead of the full path. The x/z direction is
        /// normalized and scaled by speed modifier × run speed × 0.1. Example: at (0,0,0) with
        /// mFirstPos (3,5,4), modifier 1 and run speed 5, the direction is (0.6,0,0.8) and the
        /// target is (0.3,0,0.4). If mFirstPos matches the position in x/z, the normalized vector
        /// is zero and the target equals the current position.
        /// </summary>
        public void SendNewPos(bool sendNow = false)
        {
            if (mEntityStatus != TEntityStatus.Ready)
                return;

            mTempPos.Set(0, 0, 0);
            mTempPos = mFirstPos - mPosition;
            mTempPos.y = 0;
            mTempPos = mTempPos.normalized*mSpeedModifer*mRunSpeed*0.1f;

            mTargetPos = mPosition + mTempPos;

            ////是否在阻挡
            if (Singleton<SimpleWorld>.GetInstance().IsBlocked(mTargetPos))
                mTargetPos = mPosition;

            SendPos(mPosition, mTargetPos, mWantOrg, Common.SendCause.Move, sendNow);
        }

        public Vector3 GetFirstPos()
        {
            return mFirstPos;
        }

        /// <summary>
        /// Repeats the SendNewPos step using the given user's position, first position and speeds.
        /// It still uses this entity's facing (mWantOrg) and writes this entity's mTargetPos.
        /// </summary>
        public void SendNewPosSameWithUser(UserEntity user, bool sendNow = false)
        {
            if (mEntityStatus != TEntityStatus.Ready || user == null)
                return;

            Vector3 myPos = user.GetPosition();

            mTempPos.Set(0, 0, 0);
            mTempPos = user.GetFirstPos() - myPos;
            mTempPos.y = 0;
            mTempPos = mTempPos.normalized*user.GetSpeedModifer()*user.GetRunSpeed()*0.1f;

            mTargetPos = myPos + mTempPos;

            ////是否在阻挡
            if (Singleton<SimpleWorld>.GetInstance().IsBlocked(mTargetPos))
                mTargetPos = myPos;

            SendPos(myPos, mTargetPos, mWantOrg, Common.SendCause.Move, sendNow);
        }

        /// <summary>
        /// Unlike SendMoveStop, this has no Ready check and defaults to sending immediately.
        /// </summary>
        public void SendPosState(Common.SendCause cause, bool sendNow = true)
        {
            //自己的坐标
            SendPos(mPosition, mPosition, mWantOrg, cause, sendNow);
        }

        /// <summary>
        /// Uses the same throttle as stop reports but with cause Attack, and it has no Ready check.
        /// </summary>
        public void SendUseSkillPos()
        {
            if (IfCanSendStopPos())
            {
                SendPos(mPosition, mPosition, mWantOrg, Common.SendCause.Attack, false);
                return;
            }
        }

        public float GetDist2DestPos()
        {
            return mDist2DestPos;
        }

        /// <summary>
        /// Silently does nothing when the name is empty or has no asset path, so completeEvent is
        /// never registered in those cases. The batch carries the prefab name as its only element.
        /// </summary>
        public static void LoadFxRes(string effectPrefabName, WWWLoaderBatch.BatchComplete completeEvent)
        {
            if (string.IsNullOrEmpty(effectPrefabName))
            {
                return;
            }

            string weaponPath =
                Singleton<CharacterVersionManager>.GetInstance().GetAssetPath(effectPrefabName);

            if (string.IsNullOrEmpty(weaponPath))
            {
                return;
            }


            List<object> fxList = new List<object>();

            fxList.Add(effectPrefabName);
            WWWLoaderBatch fx = BatchManager.instance.CreateBatchLoader(weaponPath, null, fxList,
                AssetPRI.DownloadPRI_Common);

            if (fx != null)
            {
                fx.CmpInsertElementToBatch(completeEvent);
            }
        }

        public virtual void StopMove()
        {
        }

        public virtual void StopUseSkillAI()
        {
        }

        protected virtual void DoSomethingBeforeMove()
        {
        }

        /// <summary>
        /// Hit-back from a battle command needs at least two params, used as the x/z of the landing
        /// point. With expressionAtOnce the target stops moving and plays GetHit, unless it is
        /// down, hit-flying, quick-moving or whirlwinding. The last AddStage argument is the
        /// inverse of expressionAtOnce.
        /// </summary>
        public static void PushCharacterEntity(BattleModule.BattleCmdInfo battleCmd, bool expressionAtOnce = true)
        {
            if (battleCmd == null)
                return;

            PBCmdUnit cmd = battleCmd.m_pbData;
            if (cmd == null)
                return;

            CharacterEntity target = Singleton<EntityManager>.GetInstance()
                .GetEntity(battleCmd.m_target) as CharacterEntity;
            if (target == null || cmd.Param.Count < 2)
                return;

            if (expressionAtOnce)
            {
                target.StopMove();

                // 击飞或后跳不能再次受击效果
                // 旋风斩技能也需要
                bool isSetAnimation = true;
                // The breakable-animation stop is only reached when GetHit will be played, so
                // knocked or whirlwinding targets keep their current animation.
                if (target.IsFallDownOrHitFlyOrQuickMove() ||
                    target.IsWhirlWind())
                    isSetAnimation = false;
                else if (target.CurAnimationIsBrk())
                    target.SetCurAnimationStop();

                if (isSetAnimation)
                    target.SetAnimation(Common.TAnimStateStateId.GetHit, WrapMode.Default,
                        Common.EAnimCrossFadeType.Default);
            }

            int x = cmd.Param[0];
            int z = cmd.Param[1];

            Vector3 nextPos = GetSkillPosition(x, z);

            CharacterEntity cter =
                Singleton<EntityManager>.GetInstance().GetEntity(battleCmd.m_src) as CharacterEntity;
            if (cter != null)
            {
                // Releasing the attacker's pending walk-front step lets UpdateAttackWalkFront run
                // it once its delay has passed.
                cter.AllowAttackWalkFront();
            }

            // The hit-back speed is stored before AddStage so the queued HitBack stage can use
            // this command's speed.
            target.mfCurHitBackSpd = battleCmd.m_fMoveSpd;
            target.AddStage(0, nextPos, Common.ClientTime.GetInstance().SynServerTick, 0, Common.EmMoveType.HitBack,
                true, !expressionAtOnce);
        }

        /// <summary>
        /// True for a quick move or a hit fly, or when the MOVE-layer animation is down.
        /// </summary>
        public bool IsFallDownOrHitFlyOrQuickMove()
        {
            if (IsQuickMove() || IsHitFly())
                return true;

            Common.TAnimStateStateId state = this.GetAnimState(Common.TAnimationType.MOVE);
            if (state == Common.TAnimStateStateId.down)
                return true;

            return false;
        }

        /// <summary>
        /// 如果是不允许打断的动作，则生生停止它
        /// 
        /// 目前只可能一种情况：受击表现未结束，但是受击包与下个技能使用包的 客户端间隔已小于受击表现时间
        /// 如果服务器时间间隔是大于受击表现时间的话，则不存在该问题
        /// </summary>
        public void StopCannotBreakAnim()
        {
            if (this.IfHardStraightOver() || IsWhirlWind())
                return;

            StopAnimIfCannotBrk();
        }

        private void StopAnimIfCannotBrk()
        {
            if (CurAnimationIsBrk() == false)
            {
                SetCurAnimationStop();
                SetAnimation(Common.TAnimStateStateId.Stand, WrapMode.Default, Common.EAnimCrossFadeType.Default);
            }
        }

        /// <summary>
        /// 冲锋
        /// </summary>
        /// <param name="battleCmd"></param>
        public static void Charge(BattleModule.BattleCmdInfo battleCmd, bool expressionAtOnce = true)
        {
            if (battleCmd == null)
                return;

            PBCmdUnit cmd = battleCmd.m_pbData;
            if (cmd == null)
                return;

            CharacterEntity src =
                Singleton<EntityManager>.GetInstance().GetEntity(battleCmd.m_src) as CharacterEntity;
            if (src == null)
                return;
            //朝向目标方向
            if (expressionAtOnce)
            {
                uint compressedId = (uint) cmd.Param[2];
                EntityCL target = Singleton<EntityManager>.GetInstance().GetEntityByCompressedIndex(compressedId);
                if (target != null)
                {
                    Vector3 direction = target.GetPosition() - src.GetPosition();
                    direction.y = 0;
                    direction = direction.normalized;
                    src.DirAtOnce(direction);
                }
            }
            int x = cmd.Param[0];
            int z = cmd.Param[1];
            Vector3 nextPos = GetSkillPosition(x, z);

            // Only the user or the user's own pet cancels its current movement before the Charge
            // stage is queued.
            if (src.IsUser() || src.IsMyPet())
                src.StopMove();
            src.mfCurChargeSpd = battleCmd.m_fMoveSpd;
            src.AddStage(0, nextPos, Common.ClientTime.GetInstance().SynServerTick,
                0, Common.EmMoveType.Charge, true, !expressionAtOnce);
        }

        /// <summary>
        /// Unlike Charge, the mover is the command's target, and it faces its own landing point. It
        /// reuses the Charge move type and mfCurChargeSpd.
        /// </summary>
        public static void FlashMove(BattleModule.BattleCmdInfo battleCmd, bool expressionAtOnce = true)
        {
            if (battleCmd == null)
                return;

            PBCmdUnit cmd = battleCmd.m_pbData;
            if (cmd == null)
                return;

            CharacterEntity src =
                Singleton<EntityManager>.GetInstance().GetEntity(battleCmd.m_target) as CharacterEntity;
            if (src == null)
                return;

            int x = cmd.Param[0];
            int z = cmd.Param[1];
            Vector3 nextPos = GetSkillPosition(x, z);
            if (expressionAtOnce)
            {
                Vector3 direction = nextPos - src.GetPosition();
                direction.y = 0;
                direction = direction.normalized;
                //朝向目标方向
                src.DirAtOnce(direction);
            }
            if (src.IsUser() || src.IsMyPet())
                src.StopMove();
            src.mfCurChargeSpd = battleCmd.m_fMoveSpd;
            src.AddStage(0, nextPos, Common.ClientTime.GetInstance().SynServerTick,
                0, Common.EmMoveType.Charge, true, !expressionAtOnce);
        }

        /// <summary>
        /// 使用嘲讽技能
        /// </summary>
        /// <param name="battleCmd"></param>
        public static void Taunt(BattleModule.BattleCmdInfo battleCmd)
        {
        }

        /// <summary>
        /// 使用BOOT技能
        /// </summary>
        /// <param name="battleCmd"></param>
        public static void DealBootCmd(BattleModule.BattleCmdInfo battleCmd)
        {
        }

        /// <summary>
        /// The stage query runs before the continue-skill check, so its flag side effect happens
        /// even when this returns false for a continue skill.
        /// </summary>
        public bool IfHasPositionPropertyAndSetFlag(BattleModule.ActionReport actionReport)
        {
            if (actionReport == null)
                return false;

            bool hasNext = mStages.IfHasPositionPropertyAndSetFlag(actionReport.m_fOccurTime);
            if (actionReport.IsContinueSkill())
                return false;
            return hasNext;
        }

        public bool IsFly()
        {
            return mIsFly;
        }

        /// <summary>
        /// Both flags must be set; mIsFly alone is reported by IsFly.
        /// </summary>
        public bool IsHitFly()
        {
            return mIsFly && mIsHitFly;
        }

        /// <summary>
        /// Only players, pets and the user track hard straight; SetHardStraight and
        /// HardStraightUpdate ignore every other entity type.
        /// </summary>
        public bool IfConsiderHardStraight()
        {
            return IsPlayer() || IsPet() || IsUser();
        }

        public void SetHardStraight(float hardStraight)
        {
            if (!IfConsiderHardStraight())
                return;

            m_fHardStraight = hardStraight;
        }

        /// <summary>
        /// A negative timer or auto-battle means no timer. In that case the stagger ends when the
        /// current animation is breakable or nothing is playing. Otherwise it ends only at exactly
        /// 0, which HardStraightUpdate reaches by clamping. Example: 0.5 with 0.2-second frames
        /// goes 0.3, 0.1, then −0.1 clamped to 0, so it ends on the third update.
        /// </summary>
        public bool IfHardStraightOver()
        {
            //小于0表示无限制
            if (m_fHardStraight < 0.0f || AutoBattleManager.IsAutoBattle)
            {
                return CurAnimationIsBrk() || IsAnimationPlaying() == false;
            }
            else
            {
                return m_fHardStraight == 0.0f;
            }
        }

        /// <summary>
        /// 在客户端处理硬直
        /// </summary>
        private void HardStraightUpdate()
        {
            if (!IfConsiderHardStraight())
                return;

            if (m_fHardStraight > 0.0f)
            {
                m_fHardStraight -= Time.deltaTime;

                if (m_fHardStraight < 0.0f)
                {
                    m_fHardStraight = 0.0f;
                }
            }
        }


        /// <summary>
        /// Blocked by quick move, by an unfinished stagger, or by hit fly.
        /// </summary>
        public bool IfPlayerCanUserSkill()
        {
            if (IsQuickMove() || !IfHardStraightOver())
                return false;

            if (IsHitFly())
                return false;

            return true;
        }


        /// <summary>
        /// 显示并刷新一遍血量刷新队列
        /// </summary>
        public void ShowLifeBar()
        {
            // If the bar is already shown, only the hide timer restarts, which gives it another 8
            // seconds in HideLifeBarUpdate.
            if (mIsShowBar)
            {
                mShowLifeBarTime = 0;
                return;
            }

            if (!AdjustIfCanShowLifeBar())
                return;

            if (UIHeadInfoPanelEx.instance == null || !UIHeadInfoPanelEx.instance.IsHasHeadInfo(GetSlot()))
                return;

            ClientEvent clientEvent =
                Singleton<ClientEventManager>.GetInstance()
                    .AddEvent(Common.GameEventID.GECharacterBloodShow);

            if (null != clientEvent)
            {
                clientEvent.AddParameter(GetSlot());
                clientEvent.AddParameter(true);
            }

            // mIsShowBar must be set before SetActualPbHpInfo, because that method ignores calls
            // while the bar is hidden.
            mIsShowBar = true;

            // The first due queued entry then sets absolute HP instead of subtracting a change.
            mIsNeedFirstSynPb = true;

            mShowLifeBarTime = 0;

            // The shown and actual server HP both start from the entity bars, and stale queued
            // entries are dropped.
            SetActualPbHpInfo(this.GetBars().mCurHP, this.GetBars().mMaxHP);

            m_nCurPBHp = m_nCurPBActualHp;
            m_nCurPBMaxHp = m_nCurPBActualMaxHp;

            ClearLifeBarInfo();
        }

        /// <summary>
        /// The param layout depends on the action. Hurt carries current/max HP at 3 and 4, Cure at
        /// 2 and 3, and AbSorbHp at 1 and 2. Each count check guarantees the highest index read
        /// exists, and other actions are ignored.
        /// </summary>
        public static void SetActualPbHpInfo(BattleModule.BattleCmdInfo battleCmd)
        {
            if (battleCmd == null || battleCmd.m_pbData == null)
                return;

            CharacterEntity target =
                Singleton<EntityManager>.GetInstance().GetEntity(battleCmd.m_target) as CharacterEntity;

            if (target == null)
                return;

            switch (battleCmd.m_pbData.ActionID)
            {
                case EFightAction.Hurt:
                    if (battleCmd.m_pbData.Param.Count > 4)
                        target.SetActualPbHpInfo(battleCmd.m_pbData.Param[3], battleCmd.m_pbData.Param[4]);
                    break;
                case EFightAction.Cure:
                    if (battleCmd.m_pbData.Param.Count > 3)
                        target.SetActualPbHpInfo(battleCmd.m_pbData.Param[2], battleCmd.m_pbData.Param[3]);
                    break;
                case EFightAction.AbSorbHp:
                    if (battleCmd.m_pbData.Param.Count > 2)
                        target.SetActualPbHpInfo(battleCmd.m_pbData.Param[1], battleCmd.m_pbData.Param[2]);
                    break;
            }
        }

        /// <summary>
        /// 设置服务器的实际血量
        /// </summary>
        public void SetActualPbHpInfo(int curPbHp, int curPbMaxHp)
        {
            if (!mIsShowBar)
                return;

            m_nCurPBActualHp = curPbHp;
            m_nCurPBActualMaxHp = curPbMaxHp;

            m_isUseVpbSynHp = false;
            m_fSynVpbInterval = 4.0f;
        }

        public int GetCurShowHp()
        {
            // The entity bars are shown while in fallback or while the bar is hidden; otherwise
            // the value comes from the queue.
            if (m_isUseVpbSynHp || !mIsShowBar)
            {
                return GetBars().mCurHP;
            }

            return m_nCurPBHp;
        }

        public int GetCurShowMaxHp()
        {
            if (m_isUseVpbSynHp || !mIsShowBar)
            {
                return GetBars().mMaxHP;
            }

            return m_nCurPBMaxHp;
        }

        /// <summary>
        /// The change passed on is subtracted later. Hurt passes Param[1], so damage lowers HP.
        /// Cure passes −Param[0], so healing raises HP. AbSorbHp passes 0. dt becomes the entry's
        /// flush time and is compared with Time.time, so it must be on that clock.
        /// </summary>
        public static void AddPbHpInfo(BattleModule.BattleCmdInfo battleCmd, float dt)
        {
            if (battleCmd == null || battleCmd.m_pbData == null)
                return;

            CharacterEntity target =
                Singleton<EntityManager>.GetInstance().GetEntity(battleCmd.m_target) as CharacterEntity;

            if (target == null)
                return;

            switch (battleCmd.m_pbData.ActionID)
            {
                case EFightAction.Hurt:
                    if (battleCmd.m_pbData.Param.Count > 4)
                        target.AddPbHpInfo(dt, battleCmd.m_pbData.Param[1], battleCmd.m_pbData.Param[3],
                            battleCmd.m_pbData.Param[4]);
                    break;
                case EFightAction.Cure:
                    if (battleCmd.m_pbData.Param.Count > 3)
                        target.AddPbHpInfo(dt, -battleCmd.m_pbData.Param[0], battleCmd.m_pbData.Param[2],
                            battleCmd.m_pbData.Param[3]);
                    break;
                case EFightAction.AbSorbHp:
                    if (battleCmd.m_pbData.Param.Count > 2)
                        target.AddPbHpInfo(dt, 0, battleCmd.m_pbData.Param[1], battleCmd.m_pbData.Param[2]);
                    break;
            }
        }

        /// <summary>
        /// Does nothing while the bar is hidden. Each entry's current/max HP also becomes the
        /// actual server HP, so the newest queued values are what the display snaps to once the
        /// queue drains.
        /// </summary>
        public void AddPbHpInfo(float time, int changeHp, int curHp, int curMaxHp)
        {
            if (!mIsShowBar)
                return;

            CFlushLifeBarData flushLifeBarData = new CFlushLifeBarData();
            flushLifeBarData.m_fFlushTime = time;
            flushLifeBarData.m_CurChangeHp = changeHp;
            flushLifeBarData.m_CurShowHp = curHp;
            flushLifeBarData.m_CurShowMaxHp = curMaxHp;

            // The list is created here on first use; until then FlushLifeBarUpdate returns at its
            // null check, and even its countdown doesn't run.
            if (m_LifeBarDataList == null)
                m_LifeBarDataList = new List<CFlushLifeBarData>();
            m_LifeBarDataList.Add(flushLifeBarData);

            SetActualPbHpInfo(curHp, curMaxHp);
        }

        public void ClearLifeBarInfo()
        {
            if (m_LifeBarDataList != null)
                m_LifeBarDataList.Clear();
        }

        /// <summary>
        /// 隐藏血条
        /// </summary>
        public void HideLifeBar()
        {
            // Unlike ShowLifeBar, hiding has no scene or UI checks. The hide timer is left as is
            // and is reset the next time the bar is shown.
            ClientEvent clientEvent =
                Singleton<ClientEventManager>.GetInstance()
                    .AddEvent(Common.GameEventID.GECharacterBloodShow);
            if (null != clientEvent)
            {
                clientEvent.AddParameter(GetSlot());
                clientEvent.AddParameter(false);
            }

            mIsShowBar = false;
            mIsNeedFirstSynPb = false;
            ClearLifeBarInfo();
        }

        /// <summary>
        /// Looks up the character by slot and forwards; a slot that isn't a CharacterEntity is
        /// ignored.
        /// </summary>
        private static void SynActualHp(byte slot)
        {
            CharacterEntity cha = Singleton<EntityManager>.GetInstance().GetEntity(slot) as CharacterEntity;
            if (cha == null)
                return;

            cha.SynActualHp();
        }

        /// <summary>
        /// Drops pending entries and jumps the display to the actual server HP. No update event is
        /// raised here.
        /// </summary>
        public void SynActualHp()
        {
            if (!mIsShowBar)
                return;

            ClearLifeBarInfo();

            m_nCurPBHp = m_nCurPBActualHp;
            m_nCurPBMaxHp = m_nCurPBActualMaxHp;
        }

        private bool AdjustIfCanShowLifeBar()
        {
            // The main city never shows these bars. Elsewhere they are allowed for pets, monsters,
            // players and NPCs that AttackModeManager says have a camp.
            ZentaRix.PBEScenePlayType curScene = Singleton<CMapManager>.GetInstance().CurScenePlayType;
            if (curScene == PBEScenePlayType.eSPT_MainCity)
                return false;

            if (IsPet() || IsMonster() || IsPlayer() || AttackModeManager.IsNpcButHasCamp(this))
                return true;

            return false;
        }

        private void ShowLifeBarUpdate()
        {
            // Nothing runs while mIsFirstPos is set.
            if (mIsFirstPos)
                return;

            // Friendly NPCs or monsters and the own pet call ShowLifeBar on every pass. On a shown
            // bar that resets the timer, so they don't auto-hide.
            MakeFriendNpcShowLifeBar();

            MakeMyPetShowLifeBar();

            if (!mIsShowBar)
                return;

            HideLifeBarUpdate();

            FlushLifeBarUpdate();
        }

        /// <summary>
        /// A dead entity's timer is first raised to DEAD_LIFE_BAR_INIT_TIME. The user's current
        /// selection is never hidden, though its timer may still have been raised. Any other bar
        /// hides after 8 seconds of accumulated smoothDeltaTime.
        /// </summary>
        private void HideLifeBarUpdate()
        {
            //死亡要隐藏血条
            QuickHideLifeBarIfDead();

            UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
            //当前选择的目标不要让隐藏
            if (user != null && user.Selection == mSlot)
                return;

            mShowLifeBarTime += Time.smoothDeltaTime;

            if (mShowLifeBarTime >= 8f)
            {
                HideLifeBar();
            }
        }

        private void QuickHideLifeBarIfDead()
        {
            if (!this.EntityIsDead())
                return;

            if (mShowLifeBarTime < DEAD_LIFE_BAR_INIT_TIME)
            {
                mShowLifeBarTime = DEAD_LIFE_BAR_INIT_TIME;
            }
        }

        /// <summary>
        /// When the countdown crosses zero, display switches to the bars fallback, an update is
        /// raised and the queue is skipped for this frame.
        /// </summary>
        private void FlushLifeBarUpdate()
        {
            if (!mIsShowBar || m_LifeBarDataList == null)
                return;

            if (m_fSynVpbInterval > 0)
            {
                m_fSynVpbInterval -= Time.deltaTime;
                if (m_fSynVpbInterval <= 0)
                {
                    m_isUseVpbSynHp = true;
                    FlushShowLifeBar();
                    return;
                }
            }

            bool hasData = false;
            CFlushLifeBarData data = null;
            // Due entries (flush time ≤ Time.time) are applied and removed, and i-- keeps the next
            // entry from being skipped. Removal shifts entries down to index 0, so due entries at
            // the front each set absolute HP. A change is subtracted only for a due entry behind
            // one not yet due. Example: with [A at t=5, B at t=1, change 20] at Time.time 2, the
            // shown HP drops by 20.
            for (int i = 0; i < m_LifeBarDataList.Count; ++i)
            {
                data = m_LifeBarDataList[i];

                if (data.m_fFlushTime <= Time.time)
                {
                    hasData = true;

                    if (mIsNeedFirstSynPb || i == 0)
                    {
                        m_nCurPBHp = data.m_CurShowHp;
                        m_nCurPBMaxHp = data.m_CurShowMaxHp;
                        mIsNeedFirstSynPb = false;
                    }
                    else
                    {
                        m_nCurPBHp -= data.m_CurChangeHp;
                    }

                    m_LifeBarDataList.RemoveAt(i);
                    i--;
                }
            }

            if (hasData)
            {
                // When the queue empties, the display snaps to the actual server HP and the next
                // entry syncs absolutely again.
                if (m_LifeBarDataList.Count == 0)
                {
                    m_nCurPBHp = m_nCurPBActualHp;
                    m_nCurPBMaxHp = m_nCurPBActualMaxHp;
                    mIsNeedFirstSynPb = true;
                }

                FlushShowLifeBar();
            }
        }

        private void MakeFriendNpcShowLifeBar()
        {
            if (!IsNPC() && !IsMonster())
                return;

            // The null first argument is passed as is to IsFriendlyWithUserByPvpCamp.
            bool isFriend = AttackModeManager.IsFriendlyWithUserByPvpCamp(null, this);
            if (!isFriend)
                return;

            ShowLifeBar();
        }

        private void MakeMyPetShowLifeBar()
        {
            if (!IsPet())
                return;

            if (!IsMyPet())
                return;

            ShowLifeBar();
        }

        private void CheckVPTreeHPInfo()
        {
            if (!mIsShowBar)
                return;

            // Switches to the bars fallback when it is already active or when no HP entry was ever
            // queued, then raises an update.
            if (m_isUseVpbSynHp || m_LifeBarDataList == null)
            {
                m_isUseVpbSynHp = true;
                FlushShowLifeBar();
            }
        }

        /// <summary>
        /// Raises GEUpdateTargetHP with this slot so the UI re-reads GetCurShowHp and
        /// GetCurShowMaxHp; nothing is raised while the bar is hidden.
        /// </summary>
        private void FlushShowLifeBar()
        {
            if (!mIsShowBar)
                return;

            ClientEvent clientEvent =
                Singleton<ClientEventManager>.GetInstance()
                    .AddEvent(Common.GameEventID.GEUpdateTargetHP);
            if (null != clientEvent)
            {
                clientEvent.AddParameter(mSlot);
            }
        }

        protected bool IfPlayerCanMove()
        {
            if (!IfCanMove(mCurMoveType))
                return false;

            if (IsHitFly())
                return false;

            return true;
        }

        /// <summary>
        /// 技能表现是否让主角跨一步玄妙脚法只有客户端才知道
        /// </summary>
        /// <param name="skillExpression"></param>
        public void AttackWalkFront(BattleModule.SkillExpression skillExpression)
        {
            if (skillExpression == null)
                return;

            // 普通攻击表现包含的信息只是 走攻进行时间 和 进行距离，最好 技能表现 包含更多的时间和距离信息，
            // 比如 开始时间/攻击时间/动作取消时间 等  
            float delayForWalk = skillExpression.m_fWalkFrontDelay;
            float fDis = skillExpression.m_fWalkFrontDis;

            if (!IsUser() || fDis == 0)
            {
                return;
            }

            m_fWalkFrontTimePoint = Time.time + delayForWalk;
            m_fWalkFrontDis = fDis;
            m_bWalkFront = false;
        }

        /// <summary>
        /// 如果当前是玄妙动作才允许走攻
        /// </summary>
        public void AllowAttackWalkFront()
        {
            // A time point of 0 means no step is pending.
            if (m_fWalkFrontTimePoint == 0)
                return;

            m_bWalkFront = true;
        }

        protected void UpdateAttackWalkFront()
        {
            if (m_fWalkFrontTimePoint == 0)
                return;

            if (m_fWalkFrontTimePoint > Time.time || !m_bWalkFront)
                return;

            // The pending step is cleared before the movement checks, so a step blocked by
            // properties or zero run speed is dropped, not retried.
            m_fWalkFrontTimePoint = 0f;

            if (!JudgePropertiesIfCanMove() || mRunSpeed == 0)
                return;

            Transform trans = GetPosInstance().GetTransform();

            if (trans == null)
                return;

            // The step goes from the transform's position along its forward by the stored
            // distance, resolved by SimpleWorld.GetFinalPos.
            Vector3 nextPos =
                Singleton<SimpleWorld>.GetInstance().GetFinalPos(trans.position, trans.forward, m_fWalkFrontDis);
            AddStage(0, nextPos, Common.ClientTime.GetInstance().SynServerTick, 0, Common.EmMoveType.WalkFront, true);
        }

        /// <summary>
        /// 在外面判断
        /// </summary>
        /// <returns></returns>
        public bool IfShow()
        {
            // All three must hold: not hidden, visible, and entity display globally enabled.
            return !IsHided && IsVisible && Singleton<EntityManager>.GetInstance().IsAllEntityVisible();
        }

        public virtual bool IsRideMount()
        {
            if (mMountEntity == null)
            {
                return false;
            }
            if (!mMountEntity.IsRidingNow())
            {
                return false;
            }
            return true;
        }


        public PetEntity GetPet()
        {
            // A pet slot of 255 returns null without a lookup, and a slot holding a non-pet entity
            // also yields null.
            if (mPetSlot == 255)
                return null;

            return Singleton<EntityManager>.GetInstance().GetEntity(mPetSlot) as PetEntity;
        }

        /// <summary>
        /// 刷新头顶敌我关系
        /// </summary>
        protected virtual void UpdateFriendShipWithUser()
        {
            if (IsMonster())
                return;

            if (!IsCharacter())
                return;

            // Throttled to one check per second of real time since startup.
            if (m_fLastCheckFriend + 1f > Time.realtimeSinceStartup)
                return;

            m_fLastCheckFriend = Time.realtimeSinceStartup;

            BattleModule.EmFriendShipType friendShipType =
                BattleModule.SkillManager.IsFriend(Singleton<EntityManager>.GetInstance().GetUserEntity(), this);
            // An unchanged or NO relation refreshes the head info only while BattlefieldManager's
            // name-flush flag is set; m_FriendShipType then takes the new value, NO included.
            if (friendShipType == m_FriendShipType || friendShipType == BattleModule.EmFriendShipType.NO)
            {
                if (!Singleton<BattlefieldManager>.GetInstance().mNeedFlushPlayerName)
                    return;
                Singleton<BattlefieldManager>.GetInstance().mNeedFlushPlayerName = true;
            }

            m_FriendShipType = friendShipType;

            OnUpdateHeadInfo();
        }

        public void SetSpecialBattleStatus(int specialBattleStatus)
        {
            // The prompt must see the old status, so it runs before the assignment.
            PromptEnterOrLeaveSafeArea(this.m_SpecialBattleStatus, specialBattleStatus);
            this.m_SpecialBattleStatus = specialBattleStatus;
        }

        /// <summary>
        /// 提示进入安全或离开安全
        /// </summary>
        private void PromptEnterOrLeaveSafeArea(int oldSpecialBattleStatus, int newSpecialBattleStatus)
        {
            if (!IsUser())
                return;

            if (Singleton<CMapManager>.GetInstance().IsMainCity())
                return;

            // Only bit 0 is compared. For the user outside the main city, 0 → 1 shows the enter
            // message, 1 → 0 shows the leave message, and 1 → 3 shows nothing.
            bool oldBoolStatus = ((oldSpecialBattleStatus & 1) != 0);
            bool newBoolStatus = ((newSpecialBattleStatus & 1) != 0);
            if (oldBoolStatus == newBoolStatus)
            {
                return;
            }

            Singleton<Common.MessageCodeMgr>.GetInstance()
                .ShowMessage((newBoolStatus ? "ENTER_SAFE_PLACE" : "LEAVE_SAFE_PLACE"));
        }

        public bool IfCanAttackBySpecialBattleStatus()
        {
            // Any status other than exactly None, including combined bits, makes the entity not
            // attackable.
            return this.m_SpecialBattleStatus == (int) BattleModule.TSpecialBattleStatus.TSpecialBattleStatus_None;
        }

        public bool IsInSafeMap()
        {
            return checkSpecialBattleStatus(BattleModule.TSpecialBattleStatus.TSpecialBattleStatus_SafeMap);
        }

        public bool IsCannotPK()
        {
            return checkSpecialBattleStatus(
                BattleModule.TSpecialBattleStatus.TSpecialBattleStatus_PlayerCannotAttack);
        }

        private bool checkSpecialBattleStatus(BattleModule.TSpecialBattleStatus specialBattleStatus)
        {
            // True when any bit of the given flag is set in the status.
            int specialvalue = (int) specialBattleStatus;
            if ((m_SpecialBattleStatus & specialvalue) == 0)
            {
                return false;
            }

            return true;
        }

        public enum TAttachedFXList : int
        {
            FXListToRemove = 0,
            FXListCurrentAnim = 1,
            FxListStatic = 2,
            FXListAuto = 3
        }

        private enum FXNum : int
        {
            MaxNumBuffFx = 4,
            MaxNumAura = 2,
            MaxMaterial = 10
        }

        public enum HightLightType : int
        {
            HoveHightLight = 0,
            AttackHightLight,
            OtherHightLight,
            ChangeColor,
            MaxHightLightType,
            /// <summary>
            /// Count aliases MaxHightLightType, so both equal 4, the number of real highlight
            /// types.
            /// </summary>
            Count = MaxHightLightType,
        }

        /// <summary>
        /// One queued HP display update. m_fFlushTime is on the Time.time clock, m_CurChangeHp is
        /// subtracted from the shown HP, and the other two values are absolute.
        /// </summary>
        public class CFlushLifeBarData
        {
            public float m_fFlushTime;

            public int m_CurChangeHp;
            public int m_CurShowHp;
            public int m_CurShowMaxHp;
        }
    }
}
