/*
 * Drives the player's battle pet through a state machine of AI behaviours. PetAIController is a
 * singleton that listens for the pet-created event and binds the pet and the user. Each OnUpdate
 * calls Judge and then UpdateAI on the current CPetAIBase subclass. Judge runs shared checks in a
 * fixed priority order: mount, dead/relive, transmit, attack, run, follow, patrol. Most checks
 * that fire call ChangeAIType, which exits the old state, builds a fresh state object through
 * GetAIByType and enters it with a parameter. The patrol base, follow base, battle flag and moved
 * flag are static on CPetAIBase, so they outlive each state object, and Clear resets them when the
 * pet is freed.
 */
using UnityEngine;
using Common;
using static xyjClient;
using BattleModule;

namespace T3GameClient
{
    /// <summary>
    /// Base for every pet AI state. Each instance keeps its own type and receives the pet and user
    /// through SetEntity, while positions and flags are static and shared by all states.
    /// </summary>
    public abstract class CPetAIBase
    {
        /// <summary>
        /// The radii are compared with BattleAsset.GetDistance results. For example, at a
        /// pet-to-user distance of 6, Judge passes the transmit check (under 12) but enters
        /// RunAfterMaster (6 &gt;= 5).
        /// </summary>
        protected const float c_PatrolConditionRadius = 1.3f;
        protected const float c_RunConditionRadius = 5f;
        protected const float c_PatrolRadius = 2.5f;
        protected const float c_TransmitRadius = 12f;
        /// <summary>
        /// Speed multiplier applied when RunAfterMaster is entered outside battle; it is set back
        /// to 1 on exit.
        /// </summary>
        protected const float c_SpeedFactor = 1.5f;
        /// <summary>
        /// Both follow states aim this far behind the user, measured along the user's forward
        /// vector.
        /// </summary>
        protected const float c_FollowOffestDis = 2f;
        /// <summary>
        /// Seconds between patrol decisions. It is also passed as the starting timer when
        /// CheckEnterPatrol enters Patrol.
        /// </summary>
        protected const float c_PatrolInterval = 2f;
        /// <summary>
        /// Minimum seconds between transmit effects, tracked through the static
        /// m_fPlayTransformEffectTime.
        /// </summary>
        protected const float c_PlayTransformEffectInterval = 2f;

        protected PetEntity m_MyPet;
        protected UserEntity m_User;
        /// <summary>
        /// Fixed for the life of the object. ChangeAIType compares it with the requested type to
        /// decide whether the call does nothing.
        /// </summary>
        protected EmPetAIType m_AIType;
        public CPetAIBase(EmPetAIType aiType)
        {
            m_AIType = aiType;
        }

        //只有一个Player，所以static没问题
        protected static bool m_BattleFlag = false; //in battle mode?
        /// <summary>
        /// Centre of patrol wandering and the reference point for petDis and userDis. Vector3.zero
        /// counts as unset, so GetDistanceInfo seeds it from the pet when there is no user.
        /// </summary>
        protected static Vector3 m_PatrolBasePos = Vector3.zero;
        /// <summary>
        /// Last target the follow states sent the pet to. Their ExitAI resets it to zero, so the
        /// next follow state normally sees a change on its first update.
        /// </summary>
        protected static Vector3 m_FollowBasePos = Vector3.zero;
        /// <summary>
        /// True while the follow target keeps moving. The follow states write it;
        /// JudgeFollowAfterMaster and CheckEnterPatrol read it.
        /// </summary>
        protected static bool m_bPosChanged = true;

        //攻击时的目标发生变化
        protected static bool m_IsChangeAttackTarget = false;
        /// <summary>
        /// Time.time before which the transmit effect is not played again.
        /// </summary>
        protected static float m_fPlayTransformEffectTime = 0;

        /// <summary>
        /// The meaning of param depends on the subclass: Patrol takes it as its first timer, Attack
        /// takes it as the target slot, and the other states ignore it.
        /// </summary>
        public virtual void EnterAI(float param = 0) { }
        public virtual void ExitAI() { }
        public virtual void UpdateAI() { }
        /// <summary>
        /// Returns true when the current state was kept or just replaced. The order of the checks
        /// sets priority: a check that changes state returns at once, so later checks never run
        /// that frame. Branches for the current type keep the state as it is; for example, an
        /// Attack state with a valid selection returns true without re-testing entry. A pet 13
        /// units from the user is sent to Transmit before attack is considered.
        /// </summary>
        public virtual bool Judge()
        {
            if (CheckRideMount())
            {
                return true;
            }

            // Keeps Dead and Relive states, and a dead pet, from being overridden by any check
            // below. It returns true without calling ChangeAIType, so the current state stays.
            if (CheckImport())
            {
                return true;
            }

            //到达条件
            if (m_AIType == EmPetAIType.Transmit)
            {
                return true;
            }

            float petDis = 0f, userDis = 0f, petAndUserDis = 0f;
            // With no user, userDis and petAndUserDis stay 0, so the transmit and run checks
            // cannot fire.
            GetDistanceInfo(ref petDis, ref userDis, ref petAndUserDis);

            bool result = CheckEnterTransmit(petAndUserDis);
            if (result == true)
            {
                return true;
            }

            //战斗判断
            if (m_AIType == EmPetAIType.Attack)
            {
                // If JudgeAttack returns false, control falls through to the follow and patrol
                // checks, which may move the pet out of Attack.
                if (JudgeAttack())
                {
                    return true;
                }
            }
            else
            {
                // Outside Attack, a valid target slot plus a registered pet skill body switches
                // the pet to Attack.
                result = CheckEnterAttack();
                if (result == true)
                {
                    return true;
                }
            }

            //跟随判断
            if (m_AIType == EmPetAIType.RunAfterMaster)
            {
                // While running, the state holds as long as the follow target moved on the last
                // update. Once the target stops, the follow and patrol checks below decide what
                // comes next.
                if (JudgeFollowAfterMaster())
                {
                    return true;
                }
            }
            else
            {
                result = CheckEnterRunAfterMaster(petAndUserDis);
                if (result == true)
                {
                    return true;
                }
            }

            // FollowMaster uses the same moved flag to stay in place.
            if (m_AIType == EmPetAIType.FollowMaster)
            {
                if (JudgeFollowAfterMaster())
                {
                    return true;
                }
            }
            else
            {
                result = CheckEnterFollowMaster(petDis, userDis, petAndUserDis);
                if (result == true)
                {
                    return true;
                }
            }

            //巡逻判断
            if (m_AIType == EmPetAIType.Patrol)
            {
                return true;
            }
            result = CheckEnterPatrol(petAndUserDis);
            if (result == true)
            {
                return true;
            }

            // Reached, for example, when the pet is between 2.5 and 5 from the user while both
            // stay near the patrol base. The current state then continues, and OnUpdate ignores
            // the result.
            return false;
        }

        /// <summary>
        /// Called by GetAIByType for every state it creates.
        /// </summary>
        public void SetEntity(PetEntity pet, UserEntity user)
        {
            m_MyPet = pet;
            m_User = user;
        }

        public EmPetAIType GetAIType()
        {
            return m_AIType;
        }

        public static void SetPatrolPos(Vector3 pos)
        {
            m_PatrolBasePos = pos;
        }
        /// <summary>
        /// Read only by the run state, to skip its speed and animation changes during battle.
        /// </summary>
        public static void SetBattleFlag(bool battleFlag)
        {
            m_BattleFlag = battleFlag;
        }
        /// <summary>
        /// Called by FreePet so the next pet starts with an unset base and the moved flag set to
        /// true.
        /// </summary>
        public static void Clear()
        {
            m_PatrolBasePos = Vector3.zero;
            m_FollowBasePos = Vector3.zero;
            m_BattleFlag = false;
            m_bPosChanged = true;
        }

        /// <summary>
        /// petDis is the distance from the pet to the patrol base, userDis from the user to the
        /// patrol base, and petAndUserDis from the pet to the user. Without a user, the last two
        /// keep the values passed in.
        /// </summary>
        protected void GetDistanceInfo(ref float petDis, ref float userDis, ref float petAndUserDis)
        {
            // With no user and no base, the pet's own position becomes the base, so petDis is 0 on
            // that call.
            if (m_User == null && m_PatrolBasePos == Vector3.zero)
            {
                SetPatrolPos(m_MyPet.GetPosition());
            }
            petDis = BattleAsset.GetDistance(m_PatrolBasePos, m_MyPet.GetPosition());
            if (m_User != null)
            {
                userDis = BattleAsset.GetDistance(m_PatrolBasePos, m_User.GetPosition());
                petAndUserDis = BattleAsset.GetDistance(m_MyPet.GetPosition(), m_User.GetPosition());
            }
        }
        protected bool CheckEnterTransmit(float petAndUserDis)
        {
            if (petAndUserDis >= c_TransmitRadius)
            {
                Singleton<PetAIController>.GetInstance().ChangeAIType(EmPetAIType.Transmit, 0);
                return true;
            }
            return false;
        }
        protected bool CheckEnterRunAfterMaster(float petAndUserDis)
        {
            if (petAndUserDis >= c_RunConditionRadius)
            {
                Singleton<PetAIController>.GetInstance().ChangeAIType(EmPetAIType.RunAfterMaster, 0);
                return true;
            }
            return false;
        }
        protected bool CheckEnterFollowMaster(float petDis, float userDis, float petAndUserDis)
        {
            // Distances at or beyond the run radius are left to the run check; this check covers
            // only the near range.
            if (petAndUserDis >= c_RunConditionRadius)
            {
                return false;
            }
            // Example: if the user has walked 2 units from the patrol base (2 > 1.3), this
            // switches to FollowMaster even when the pet is still beside the base.
            if (petDis > c_PatrolRadius || userDis > c_PatrolConditionRadius)
            {
                Singleton<PetAIController>.GetInstance().ChangeAIType(EmPetAIType.FollowMaster, 0);
                return true;
            }
            return false;
        }
        protected bool CheckEnterPatrol(float petAndUserDis)
        {
            // Patrol is only entered within 2.5 of the user.
            if (petAndUserDis > c_PatrolRadius)
            {
                return false;
            }
            // While the user is moving and the follow target was last seen changing, patrol waits
            // so the pet keeps following.
            if (m_bPosChanged && m_User != null && m_User.EntityIsMove())
            {
                return false;
            }

            // Passing c_PatrolInterval makes the first patrol decision come after 2 seconds
            // instead of at once.
            Singleton<PetAIController>.GetInstance().ChangeAIType(EmPetAIType.Patrol, c_PatrolInterval);
            return true;
        }
        //导入型的转向：不能被人为打断
        protected bool CheckImport()
        {
            EmPetAIType aiType = PetAIController.m_sCurAIType;
            if (aiType == EmPetAIType.Dead || aiType == EmPetAIType.Relive)
            {
                return true;
            }
            if (m_MyPet != null && m_MyPet.EntityIsDead())
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// While the pet is registered as mounted, RideMount wins over every other check. A
        /// repeated call does nothing once the state is already RideMount.
        /// </summary>
        protected bool CheckRideMount()
        {
            if (m_MyPet == null)
            {
                return false;
            }
            if (m_MyPet.RegisterMount)
            {
                Singleton<PetAIController>.GetInstance().ChangeAIType(EmPetAIType.RideMount);
            }
            return m_MyPet.RegisterMount;
        }
        protected bool CheckEnterAttack()
        {
            if (m_MyPet == null)
            {
                return false;
            }
            // 255 is the same value the controller names NOT_VALID_SLOT_ID, so a pet with no
            // target is not sent to Attack.
            byte targetSlot = m_MyPet.GetAttackTargetSlot();
            if (targetSlot == 255)
            {
                return false;
            }
            // The pet skill body is registered by InitPet; without it, Attack is not entered.
            UseSkillMainBody skillBody = Singleton<SkillManager>.GetInstance().GetUseSkillMainBody(ESkillBodyType.Esbt_Pet);
            if (skillBody == null)
            {
                return false;
            }
            // The slot travels as the float param and is cast back to byte in CAttackAI.EnterAI.
            Singleton<PetAIController>.GetInstance().ChangeAIType(EmPetAIType.Attack, targetSlot);
            return true;
        }

        protected bool JudgeFollowAfterMaster()
        {
            return m_bPosChanged;
        }
        //Return true:节点发生变化
        protected bool JudgeAttack()
        {
            if (m_MyPet == null)
            {
                return false;
            }
            if (m_User == null)
            {
                return false;
            }

            // Runs before the selection test so that a missing or dead target is replaced first.
            m_IsChangeAttackTarget = GetAttackTarget();

            if (m_MyPet.Selection == 255)
            {
                return false;
            }

            // When the user cannot PK, the pet's hate values are cleared before Attack is given
            // up.
            if (m_User.IsCannotPK())
            {
                m_MyPet.ClearHateValue();
                return false;
            }

            return true;
        }
        protected bool GetAttackTarget()
        {
            if (m_MyPet == null)
            {
                return false;
            }
            // If the selection is missing or dead, GetAttackTargetSlot supplies the new slot. When
            // that slot is 255, JudgeAttack then returns false.
            CharacterEntity curTarget = Singleton<EntityManager>.GetInstance().GetEntity(m_MyPet.Selection) as CharacterEntity;
            if (curTarget == null || curTarget.EntityIsDead())
            {
                m_MyPet.Selection = m_MyPet.GetAttackTargetSlot();
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// First state, created directly by CreateFirstAI.
    /// </summary>
    public class CBornAI : CPetAIBase
    {
        public CBornAI(EmPetAIType aiType) : base(aiType) { }
        public override void EnterAI(float param)
        {
            if (m_MyPet == null || m_User == null)
            {
                return;
            }

            float userAndPetDis = BattleAsset.GetDistance(m_MyPet.GetPosition(), m_User.GetPosition());
            if (userAndPetDis >= c_TransmitRadius)//如果在界面之外诞生，直接传送到主角位置
            {
                Vector3 userPos = m_User.GetPosition();
                m_MyPet.SetPosition(userPos.x, userPos.y, userPos.z);
            }
        }
        /// <summary>
        /// Born holds until CurAnimationIsBrk reports true; after that, the shared checks choose
        /// the next state.
        /// </summary>
        public override bool Judge()
        {
            //非BrkMove状态，一直播放此动画
            if (!m_MyPet.CurAnimationIsBrk())
            {
                return false;
            }

            return base.Judge();
        }
    }

    /// <summary>
    /// Wanders around the shared patrol base, choosing either an idle animation or a random move
    /// every c_PatrolInterval seconds.
    /// </summary>
    public class CPatrolAI : CPetAIBase
    {
        //简单保存一个动作播放的时间，每个PetEntity都继承了EntityCL
        //只有EntityCL的派生类才能使用Update
        private float m_PatrolTime;
        private Vector3 m_TempPos = Vector3.zero;
        public CPatrolAI(EmPetAIType aiType) : base(aiType) { }
        /// <summary>
        /// Re-centres patrol on the user each time Patrol is entered. patrolTime is 2 when
        /// CheckEnterPatrol enters the state, but 0 after Transmit, Relive or RideMount, so those
        /// cases decide on the first update.
        /// </summary>
        public override void EnterAI(float patrolTime)
        {
            //做保险处理：如果角色已处于战斗模式则重置一下攻击点
            if (m_User != null)
            {
                SetPatrolPos(m_User.GetPosition());
            }

            m_PatrolTime = patrolTime;
        }
        public override void UpdateAI()
        {
            if (m_MyPet == null)
            {
                return;
            }

            // Counts down by frame time. At 60 fps, a timer of 2 reaches zero after about 120
            // updates.
            m_PatrolTime -= Time.deltaTime;
            if (m_PatrolTime > 0)
            {
                return;
            }

            // Random.Range with int arguments excludes 100, so percent runs from 0 to 99. A
            // setting of 30 makes about 30% of decisions idle ones.
            int percent = Random.Range(0, 100);
            if (percent < Setting.PetIdleAnimationPercent)
            {
                m_MyPet.SetAnimation(TAnimStateStateId.Idle, WrapMode.Default, EAnimCrossFadeType.Default);
            }
            else
            {
                // Random.insideUnitSphere is three-dimensional, so the target can differ from the
                // base by up to 2.5 on any axis, y included.
                m_TempPos = CPetAIBase.m_PatrolBasePos + Random.insideUnitSphere * c_PatrolRadius;
                m_MyPet.MoveToPosition(m_TempPos, 0);
            }

            // The timer is reset whichever branch was taken.
            m_PatrolTime = c_PatrolInterval;
        }
    }

    /// <summary>
    /// Moves the pet to a point behind the user whenever that point changes, and reports through
    /// m_bPosChanged whether it moved.
    /// </summary>
    public class CFollowAfterMasterAI : CPetAIBase
    {
        public CFollowAfterMasterAI(EmPetAIType aiType) : base(aiType) { }
        public override void EnterAI(float param)
        {
            // Setting the flag lets Judge keep this state at least until the first UpdateAI.
            m_bPosChanged = true;
        }
        public override void UpdateAI()
        {
            if (m_User == null || m_MyPet == null)
            {
                return;
            }

            // The target is 2 units behind the user: a user at (10,0,10) facing +z gives (10,0,8).
            Vector3 offest = m_User.GetPosInstance().GetTransform().forward * c_FollowOffestDis;
            Vector3 userPos = m_User.GetPosition() - offest;

            //位置没变化，认为没有改变
            float distance = Vector3.Distance(m_FollowBasePos, userPos);
            // A change of 0.01 or less counts as no change. Clearing the flag lets Judge leave
            // following for patrol.
            if (distance <= 0.01f)
            {
                m_bPosChanged = false;
                return;
            }
            else
            {
                m_bPosChanged = true;
                m_FollowBasePos = userPos;
                m_MyPet.MoveToPosition(m_FollowBasePos, 0);
            }
        }
        public override void ExitAI()
        {
            m_FollowBasePos = Vector3.zero;
        }

    }

    /// <summary>
    /// Follows the same way as CFollowAfterMasterAI, and outside battle also stands the pet and
    /// raises its speed modifier to 1.5.
    /// </summary>
    public class CRunAfterMasterAI : CPetAIBase
    {

        public CRunAfterMasterAI(EmPetAIType aiType) : base(aiType) { }
        public override void EnterAI(float param)
        {
            m_bPosChanged = true;

            //处于战斗状态则不能保留角色状态和设置移动速度
            if (m_BattleFlag || m_MyPet == null)
            {
                return;
            }
            m_MyPet.ForceSetAnimationStand();
            m_MyPet.SetSpeedModifer(c_SpeedFactor);
        }
        public override void UpdateAI()
        {
            if (m_User == null || m_MyPet == null)
            {
                return;
            }

            Vector3 offest = m_User.GetPosInstance().GetTransform().forward * c_FollowOffestDis;
            Vector3 userPos = m_User.GetPosition() - offest;

            //位置没变化，认为没有改变
            float distance = Vector3.Distance(m_FollowBasePos, userPos);
            if (distance <= 0.01f)
            {
                m_bPosChanged = false;
                return;
            }
            else
            {
                m_bPosChanged = true;
                m_FollowBasePos = userPos;
                m_MyPet.MoveToPosition(m_FollowBasePos, 0);
            }
        }
        public override void ExitAI()
        {
            m_FollowBasePos = Vector3.zero;

            //处于战斗状态则不需要还原角色状态和设置移动速度
            if (m_BattleFlag || m_MyPet == null)
            {
                return;
            }
            // Restores normal speed, skipped under the same battle condition as EnterAI.
            m_MyPet.SetSpeedModifer(1f);
        }
    }

    /// <summary>
    /// Teleports the pet onto the user, and leaves for Patrol once the animation check passes.
    /// </summary>
    public class CTransmitAI : CPetAIBase
    {
        public CTransmitAI(EmPetAIType aiType) : base(aiType) { }
        public override void EnterAI(float param)
        {
            if (m_MyPet == null || m_User == null)
            {
                return;
            }

            //确保动作停下来，常规动作还原为 Walk 等
            m_MyPet.ForceSetAnimationStand();


            // SendPosState with PosTeleport reports the jump in position.
            m_MyPet.SetPosition(m_User.GetPosition());
            m_MyPet.SendPosState(SendCause.PosTeleport, true);

            //隔一段时间再放转动特效
            if (Setting.ShowPetTransformEffectSwitch)
            {
                // With the switch on, two transmits 1 second apart play the effect only once. The
                // static time throttles the effect across new transmit objects.
                if (Time.time > m_fPlayTransformEffectTime)
                {
                    m_MyPet.PlayCharacterEventFx(TCharacterStaticFXType.Transmit, 5f);
                    m_fPlayTransformEffectTime = Time.time + c_PlayTransformEffectInterval;
                }
            }

            //要不宠物传送后立马乱动  转动动作可能被打断，直接清除即可
            m_MyPet.ClearHateValue();
            m_MyPet.StopMove();
        }
        public override void UpdateAI()
        {
            // Switches to Patrol, entered with param 0, once CurAnimationIsBrk reports true or the
            // pet is gone.
            if (m_MyPet == null || m_MyPet.CurAnimationIsBrk())
            {
                Singleton<PetAIController>.GetInstance().ChangeAIType(EmPetAIType.Patrol);
            }
        }
    }

    /// <summary>
    /// Attacks the selected target: faces it and casts ready pet skills, and delegates moving into
    /// range to PetAttackAI.
    /// </summary>
    public class CAttackAI : CPetAIBase
    {
        private UseSkillMainBody m_UseSkillMainBody;
        /// <summary>
        /// A new instance is built on every EnterAI, so each attack episode starts with no chase in
        /// progress.
        /// </summary>
        private PetAttackAI m_PetAttackAI;

        public CAttackAI(EmPetAIType aiType) : base(aiType) { }
        public override void EnterAI(float targetSlot)
        {
            if (m_MyPet == null)
            {
                return;
            }
            // A float slot of 8 becomes byte 8. CheckEnterAttack has already filtered out 255.
            m_MyPet.Selection = (byte)targetSlot;
            m_UseSkillMainBody = Singleton<SkillManager>.GetInstance().GetUseSkillMainBody(ESkillBodyType.Esbt_Pet);
            m_PetAttackAI = new PetAttackAI(m_MyPet);
            // Reset so that a stale target-change flag does not abort the new chase on the first
            // update.
            m_IsChangeAttackTarget = false;
        }
        public override void UpdateAI()
        {
            if (m_MyPet == null || m_PetAttackAI == null)
            {
                return;
            }

            // A target switch ends the chase and clears busy, so the steps below run in the same
            // frame.
            if (m_IsChangeAttackTarget)
            {
                m_PetAttackAI.Exit();
            }

            //宠物在追击
            if (m_PetAttackAI.IsBusy())
            {
                m_PetAttackAI.Update();
                return;
            }

            // Returns early while the pet is visible, not hidden, not in whirlwind and
            // IfHardStraightOver is false. Only pets that fail one of these go on.
            if (!m_MyPet.IsWhirlWind() && !m_MyPet.IfHardStraightOver() && !m_MyPet.IsHided
                                                    && m_MyPet.IsVisible)
            {
                return;
            }

            if (m_MyPet.IsHided || !m_MyPet.IsVisible)
            {
                m_MyPet.ForceSetAnimationStand();
            }

            //宠物保持战斗姿态
            if (m_MyPet.IsWhirlWind())
            {
                // Whirlwind starts a chase with skill slot 0 and the configured attack distance,
                // instead of casting here.
                m_PetAttackAI.MoveToAttack(0, xyjClient.Setting.AttackDistance);
                return;
            }

            //宠物面向攻击目标
            DirMainTarget();

            //施展技能
            SingleSkillLogic skill = GetNextSkillSlot();
            if (skill == null)
            {
                return;
            }
            Singleton<SkillManager>.GetInstance().UseSkill(skill.GetSlot(), ESkillBodyType.Esbt_Pet, m_PetAttackAI);
        }

        //宠物朝向主体目标
        private void DirMainTarget()
        {
            EntityCL target = Singleton<EntityManager>.GetInstance().GetEntity(m_MyPet.Selection);
            if (target == null)
            {
                return;
            }

            m_MyPet.Dir(target.GetPosition() - m_MyPet.GetPosition());
        }

        //手动触发 SimpleSkill
        private SingleSkillLogic GetNextSkillSlot()
        {
            if (m_UseSkillMainBody == null || SkillManager.s_nPetSkillCnt == 0)
            {
                Debug.LogError("pet has no skills~~~");
                return null;
            }

            bool inClientCD = Singleton<SkillManager>.GetInstance().IfHasClientCDTime(ESkillBodyType.Esbt_Pet);
            if (inClientCD)
            {
                return null;
            }

            //step1:触发上一次技能
            SingleSkillLogic skill = null;
            if (m_UseSkillMainBody.m_nWantUseSkillSlot > 0)
            {
                skill = Singleton<SkillManager>.GetInstance().GetSingleSkillLogic(m_UseSkillMainBody.m_nWantUseSkillSlot);
                // From here on, inClientCD holds IfSingleSkillReady's result, so true means the
                // skill is usable.
                inClientCD = SkillManager.IfSingleSkillReady(skill);
                if (inClientCD)
                {
                    return skill;
                }
            }

            //step2:从后往前，trigger
            int lastSkillSlot = 7 + SkillManager.s_nPetSkillCnt - 1;
            for (int i = lastSkillSlot; i >= 7; --i)
            {
                skill = Singleton<SkillManager>.GetInstance().GetSingleSkillLogic(i);
                if (skill == null)
                {
                    continue;
                }
                inClientCD = SkillManager.IfSingleSkillReady(skill);
                if (inClientCD)
                {
                    return skill;
                }
            }
            return null;
        }
        public override void ExitAI()
        {
            if (m_MyPet != null)
            {
                m_MyPet.ClearHateValue();
            }
        }
    }

    /// <summary>
    /// Stands the pet still, clears its hate values and, when allowed, periodically asks PetManager
    /// to revive it.
    /// </summary>
    public class CDeadAI : CPetAIBase
    {
        //没有角色，闪电复活
        public float m_fReliveCheckTime = 0;
        public CDeadAI(EmPetAIType aiType) : base(aiType) { }
        public override void EnterAI(float param)
        {
            if (m_MyPet == null)
            {
                return;
            }

            //新增：播放死亡动作
            m_MyPet.PlayCharacterEventFx(TCharacterStaticFXType.Death, 5f);

            m_MyPet.ClearHateValue();
            m_MyPet.StopMove();

            FlushReliveCheckTime();
        }
        public override void UpdateAI()
        {
            //没到时间点
            if (m_fReliveCheckTime == 0 || Time.time < m_fReliveCheckTime)
            {
                return;
            }

            //操作人已复活
            if (m_MyPet == null || !m_MyPet.EntityIsDead())
            {
                // If the pet is no longer dead, no request is sent and the scheduled time stays
                // unchanged.
                return;
            }

            //发送复活命令
            Singleton<PetManager>.GetInstance().SendRelivePet();

            // Rescheduled after every request, so with an interval of 5 an unanswered request
            // repeats every 5 seconds.
            FlushReliveCheckTime();
        }
        /// <summary>
        /// No relive is scheduled while PetManager reports a dead battle pet, while the user is
        /// dead, or when AutoReliveWhenPetDead is off.
        /// </summary>
        private void FlushReliveCheckTime()
        {
            //到达一定时间主动复活
            m_fReliveCheckTime = 0;
            if (Singleton<PetManager>.GetInstance().GetDeadBattlePet() != null)
            {
                return;
            }
            if (m_User != null && m_User.EntityIsDead())
            {
                return;
            }
            if (!Singleton<AutoBattleManager>.GetInstance().AutoReliveWhenPetDead)
            {
                return;
            }

            m_fReliveCheckTime = Setting.PetReliveInterval + Time.time;
        }
    }


    /// <summary>
    /// Holds for at most 2 seconds, or until the animation check passes, then stands the pet and
    /// returns to Patrol.
    /// </summary>
    public class CRelive : CPetAIBase
    {
        private float mTimeOut;
        public CRelive(EmPetAIType aiType) : base(aiType) { }

        //宠物复活到npc无法攻击、采集 模拟多个其他角色
        public override void EnterAI(float param)
        {
            mTimeOut = Time.time + 2;
        }
        public override void UpdateAI()
        {
            if (m_MyPet == null || m_MyPet.CurAnimationIsBrk() || Time.time > mTimeOut)
            {
                if (m_MyPet != null)
                {
                    m_MyPet.ForceSetAnimationStand();
                }

                //到点强制返回巡逻阶段
                Singleton<PetAIController>.GetInstance().ChangeAIType(EmPetAIType.Patrol);
            }
        }
    }

    /// <summary>
    /// Stands the pet on entry and stays in this state until RegisterMount clears.
    /// </summary>
    public class CRideMount : CPetAIBase
    {
        private Vector3 mOriginalScale = Vector3.one;

        public CRideMount(EmPetAIType aiType) : base(aiType) { }

        public override void EnterAI(float param)
        {
            if (m_MyPet == null)
            {
                return;
            }
            //确保动作停下来，常规动作还原为 Walk 等
            m_MyPet.ForceSetAnimationStand();
        }

        public override void UpdateAI()
        {
            //水遁动作已经结束
            if (m_MyPet != null
                && m_MyPet.RegisterMount)
            {
                return;
            }
            Singleton<PetAIController>.GetInstance().ChangeAIType(EmPetAIType.Patrol);
        }
    }


    /// <summary>
    /// Owns the current pet state, keeps the static m_sCurAIType in step with it, and turns combat
    /// commands into pet hate values.
    /// </summary>
    public class PetAIController : Singleton<PetAIController>
    {
        private const byte NOT_VALID_SLOT_ID = 255;

        private PetEntity m_MyPet;
        private UserEntity m_User;

        private CPetAIBase m_curPetAI;


        /// <summary>
        /// Removing the handler before adding it keeps this instance registered only once.
        /// </summary>
        public PetAIController()
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEBattlePetCreateFlag, PetEntityChanged);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEBattlePetCreateFlag, PetEntityChanged);
        }

        /// <summary>
        /// Static copy of the current state type, read by CheckImport.
        /// </summary>
        public static EmPetAIType m_sCurAIType = EmPetAIType.None;

        public PetEntity GetMyPetEntity()
        {
            return m_MyPet;
        }

        /// <summary>
        /// Expects exactly two parameters: a battle flag (bool) at index 0 and a pet slot (byte) at
        /// index 1. True binds the pet in that slot; false frees it.
        /// </summary>
        private void PetEntityChanged(ClientEvent eve)
        {
            if (eve == null || eve.GetParametersCout() != 2)
            {
                return;
            }
            bool battleFlag = false;
            byte petSlotID = NOT_VALID_SLOT_ID;
            eve.GetParameterBool(ref battleFlag, 0);
            eve.GetParameterByte(ref petSlotID, 1);
            if (battleFlag == true)
            {
                InitPet(petSlotID);
            }
            else
            {
                FreePet();
            }
        }

        /// <summary>
        /// Re-registers the pet skill body for the new pet. CreateFirstAI only starts the AI when a
        /// user is already set and the slot held a PetEntity.
        /// </summary>
        private void InitPet(byte slotID)
        {
            m_MyPet = Singleton<EntityManager>.GetInstance().GetEntity(slotID) as PetEntity;
            Singleton<SkillManager>.GetInstance().RemoveSkillMainBody(ESkillBodyType.Esbt_Pet);
            Singleton<SkillManager>.GetInstance().AddSkillMainBody(m_MyPet, ESkillBodyType.Esbt_Pet);
            Singleton<MainGame>.GetInstance().SetPetUser(m_MyPet);
            CreateFirstAI();
        }
        public void FreePet()
        {
            m_MyPet = null;
            m_curPetAI = null;
            m_sCurAIType = EmPetAIType.None;
            CPetAIBase.Clear();
            Singleton<MainGame>.GetInstance().SetPetUser(null);
            Singleton<SkillManager>.GetInstance().RemoveSkillMainBody(ESkillBodyType.Esbt_Pet);
        }

        /// <summary>
        /// Setting a user re-centres patrol on that user and restarts the AI from Born. After
        /// passing null, the current state keeps the user it already held, and states created
        /// afterwards get null.
        /// </summary>
        public void SetUser(UserEntity userEntity)
        {
            m_User = userEntity;
            if (userEntity != null)
            {
                CPetAIBase.SetPatrolPos(userEntity.GetPosition());
                CreateFirstAI();
            }
        }

        /// <summary>
        /// Judge may replace m_curPetAI, so UpdateAI then runs on the new state in the same frame.
        /// The second null check covers a change to a type with no state object.
        /// </summary>
        public void OnUpdate(float deltaTime)
        {
            //防止未初始化调用AI
            if (m_MyPet == null || !Singleton<EntityManager>.GetInstance().IsAllEntityVisible())
            {
                return;
            }
            if (m_curPetAI != null)
            {
                m_curPetAI.Judge();
            }
            if (m_curPetAI != null)
            {
                m_curPetAI.UpdateAI();
            }
        }

        /// <summary>
        /// A request for the current type does nothing, so repeated Judge calls do not restart a
        /// state. Every change builds a new object, so per-state fields start fresh and only
        /// statics carry over.
        /// </summary>
        public void ChangeAIType(EmPetAIType aiType, float param = 0)
        {
            //这里设计可能不合理，需要确保获取到了AI
            if (m_curPetAI != null && m_curPetAI.GetAIType() == aiType)
            {
                return;
            }

            if (m_curPetAI != null)
            {
                m_curPetAI.ExitAI();
            }
            m_curPetAI = GetAIByType(aiType);
            if (m_curPetAI != null)
            {
                m_curPetAI.EnterAI(param);
            }
            m_sCurAIType = m_curPetAI != null ? m_curPetAI.GetAIType() : EmPetAIType.None;
        }

        /// <summary>
        /// Sets Born directly: the previous state's ExitAI is not called, and m_sCurAIType is left
        /// unchanged.
        /// </summary>
        private void CreateFirstAI()
        {
            if (m_User == null || m_MyPet == null)
            {
                return;
            }
            m_curPetAI = GetAIByType(EmPetAIType.Born);
            m_curPetAI.EnterAI();
        }

        /// <summary>
        /// None and any unlisted type return null.
        /// </summary>
        private CPetAIBase GetAIByType(EmPetAIType aiType)
        {
            CPetAIBase ai = null;
            switch (aiType)
            {
                case EmPetAIType.Born:
                    ai = new CBornAI(aiType);
                    break;
                case EmPetAIType.Patrol:
                    ai = new CPatrolAI(aiType);
                    break;
                case EmPetAIType.FollowMaster:
                    ai = new CFollowAfterMasterAI(aiType);
                    break;
                case EmPetAIType.RunAfterMaster:
                    ai = new CRunAfterMasterAI(aiType);
                    break;
                case EmPetAIType.Transmit:
                    ai = new CTransmitAI(aiType);
                    break;
                case EmPetAIType.Attack:
                    ai = new CAttackAI(aiType);
                    break;
                case EmPetAIType.Dead:
                    ai = new CDeadAI(aiType);
                    break;
                case EmPetAIType.Relive:
                    ai = new CRelive(aiType);
                    break;
                case EmPetAIType.RideMount:
                    ai = new CRideMount(aiType);
                    break;
                default:
                    break;
            }
            if (ai != null)
            {
                ai.SetEntity(m_MyPet, m_User);
            }
            return ai;
        }

        /// <summary>
        /// Only Hurt and Dodge commands change hate, and only while the pet is alive and the user
        /// can PK. Source slot 0 is treated as the user attacking, the pet's slot as the pet
        /// attacking, and any other slot as a third party.
        /// </summary>
        public void FlushPetHateValue(byte uSrcSlot, uint uSrcDatasetID, ZentaRix.PBCmdUnit pbCmd)
        {
            if (pbCmd == null)
            {
                return;
            }

            if (pbCmd.ActionID != ZentaRix.EFightAction.Hurt
                && pbCmd.ActionID != ZentaRix.EFightAction.Dodge)
            {
                return;
            }

            //对实体进行保险检查
            if (m_MyPet == null || m_User == null)
            {
                return;
            }
            //客户端主体判断
            if (m_MyPet.EntityIsDead() || m_User.IsCannotPK())
            {
                return;
            }

            //MP behit  need values = 0...
            int iValue = CharacterEntity.GetValue(pbCmd);
            // Values of 0 or below count as 1, so such a hit still adds one unit times the factor.
            iValue = (iValue > 0) ? iValue : 1;

            //自己攻击别人：提升该仇恨值
            if (uSrcSlot == 0)
            {
                //skillattack + my own attack数据集是同一个
                if (pbCmd.datasetID == uSrcDatasetID)
                {
                    return;
                }

                //反击类型的
                m_MyPet.AddRoundMosterHateValue(pbCmd.datasetID);

                // Example: a value of 40 with a factor of 2 adds 80 hate to the target.
                m_MyPet.AddHateValue(pbCmd.datasetID, Setting.UserAttackOtherHateValueFactor * iValue);
            }
            //宠物攻击别人
            else if (uSrcSlot == m_MyPet.GetSlot())
            {
                if (pbCmd.datasetID == uSrcDatasetID)
                {
                    return;
                }
                // The pet's own hits add a fixed amount, whatever the damage.
                m_MyPet.AddHateValue(pbCmd.datasetID, Setting.PetAttackOtherHateValue);
            }
            //别人攻击自己：提升攻击者仇恨值
            else
            {
                //击中角色
                if (pbCmd.datasetID == m_User.GetDatasetId())
                {
                    m_MyPet.AddHateValue(uSrcDatasetID, iValue * Setting.UserBeAttackHateValueFactor);
                }
                //击中宠物：simple用角色的击打加成系数
                else if (pbCmd.datasetID == m_MyPet.GetDatasetId())
                {
                    m_MyPet.AddHateValue(uSrcDatasetID, iValue * Setting.PetBeAttackHateValueFactor);
                    return;
                }
            }
        }

    }
}
