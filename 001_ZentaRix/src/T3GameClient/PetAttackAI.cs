/*
 * Moves the pet into range of its selected target and then fires a skill. MoveToAttack marks the
 * AI busy and starts an A* plan from the pet to the target. Update advances the plan a bounded
 * number of steps per call, then converts the solution to world positions, smooths it and walks
 * the pet along it one point at a time. Each walking update re-reads the target's position and
 * uses the skill once in range, after which Exit stops the pet and clears busy. A failed plan or a
 * lost target also ends the chase, and reaching the end of the path restarts planning toward the
 * target's latest position.
 */
using UnityEngine;
using BattleModule;
using System.Collections.Generic;
using SimpleAI.Planning;

namespace T3GameClient
{
    public class PetAttackAI
    {
        /// <summary>
        /// Planner steps per Update call, which spreads long searches over several frames.
        /// </summary>
        private const int MAX_FIND_STEPS = 50;

        private PetEntity m_pet;
        private float mRange;
        private int m_nSkillSlot;

        /// <summary>
        /// None is idle, FindWay waits on the planner, and WalkWay follows the smoothed path.
        /// </summary>
        enum EmAttackAIStage
        {
            None,
            FindWay,
            WalkWay,
        }

        //当前阶段
        private EmAttackAIStage m_Stage = EmAttackAIStage.None;

        //FindWay规划用
        private AStarPlannerEx mPathPanner = new AStarPlannerEx();
        //目标位置
        private Vector3 m_TargetPos;

        //WalkWay规划用
        private Vector3[] mPathPos = null;
        private int mPathPosIndex = 0;

        /// <summary>
        /// Set by MoveToAttack and cleared only by ClearData, which runs when the stage becomes
        /// None.
        /// </summary>
        private bool m_bIsBusy = false;

        public PetAttackAI(PetEntity pet)
        {
            m_pet = pet;
        }

        public void MoveToAttack(int skillSlot, float range)
        {
            if (m_pet == null)
            {
                return;
            }

            EntityCL entity = Singleton<EntityManager>.GetInstance().GetEntity(m_pet.Selection);
            if (entity == null)
            {
                return;
            }
            m_TargetPos = entity.GetPosition();
            m_nSkillSlot = skillSlot;
            mRange = range;

            m_bIsBusy = true;

            ChangetStage(EmAttackAIStage.FindWay);
        }

        public void Update()
        {
            if (!m_bIsBusy)
            {
                return;
            }
            switch (m_Stage)
            {
                case EmAttackAIStage.FindWay:
                    {
                        FindWayUpdate();
                    }
                    break;
                case EmAttackAIStage.WalkWay:
                    {
                        WalkWayUpdate();
                    }
                    break;
            }
        }
        /// <summary>
        /// Requests for the current stage are ignored, so calling MoveToAttack during FindWay
        /// updates the target but does not restart the plan. Entering a stage runs its start action
        /// once.
        /// </summary>
        private void ChangetStage(EmAttackAIStage stage)
        {
            if (m_Stage == stage)
            {
                return;
            }
            m_Stage = stage;

            switch (m_Stage)
            {
                case EmAttackAIStage.None:
                    ClearData();
                    break;
                case EmAttackAIStage.FindWay:
                    StartFindWay();
                    break;
                case EmAttackAIStage.WalkWay:
                    StartMove();
                    break;
            }
        }

        public bool IsBusy()
        {
            return m_bIsBusy;
        }

        public void Exit()
        {
            if (m_pet != null)
            {
                m_pet.StopMove();
            }
            ChangetStage(EmAttackAIStage.None);
        }

        private void FindWayUpdate()
        {
            // Each call advances the search by at most 50 steps.
            mPathPanner.Update(MAX_FIND_STEPS);

            if (mPathPanner.HasPlanFailed())
            {
                ChangetStage(EmAttackAIStage.None);
            }
            else if (mPathPanner.HasPlanSucceeded())
            {
                ChangetStage(EmAttackAIStage.WalkWay);
            }
        }

        private void WalkWayUpdate()
        {
            if (m_pet == null)
            {
                return;
            }
            WalkAlongPath();
            DetectIfCanAttack();
        }

        //相应pointRemove
        private void WalkAlongPath()
        {
            if (m_pet == null)
            {
                return;
            }
            bool bPointRemove = m_pet.GetPointRemoveFlag();
            float dist = m_pet.GetDist2DestPos();
            // Moves to the next waypoint when the pet is within 0.5 of its destination or reports
            // a removed point.
            if (0.5f > dist || bPointRemove)
            {
                m_pet.ResetPointRemove();
                MoveToNextPos(false);
            }
        }

        private void StartFindWay()
        {
            if (m_pet == null)
            {
                return;
            }
            mPathPanner.StartANewPlan(m_pet.GetPosition(), m_TargetPos);
        }

        /// <summary>
        /// Converts the planner's node indexes to world positions through SimpleWorld, keeping
        /// their order.
        /// </summary>
        private Vector3[] GetRoughPath()
        {
            List<PathNode> pathNode = mPathPanner.Solution;

            int nMemberCount = pathNode.Count;

            Vector3[] singlePath = new Vector3[nMemberCount];
            for (int i = 0; i < nMemberCount; i++)
            {
                Vector3 pos = Singleton<SimpleWorld>.GetInstance().GetPosByIndex(pathNode[i].Index);
                singlePath[i] = pos;
            }
            return singlePath;
        }

        //路径压缩
        private Vector3[] GetSmoothPath()
        {
            Vector3[] rough = GetRoughPath();
            return Singleton<SimpleWorld>.GetInstance().GetSmoothPath(rough);
        }

        private void StartMove()
        {
            mPathPos = GetSmoothPath();
            mPathPosIndex = 0;

            MoveToNextPos(true);
        }

        /// <summary>
        /// For paths with more than one point, the index is advanced before moving, so index 0 is
        /// never a move target: a 3-point path moves to 1, then 2, and the third call restarts
        /// planning. A 1-point path moves to index 0 and then sets the index to 1, so the next call
        /// restarts planning.
        /// </summary>
        private void MoveToNextPos(bool first)
        {
            if (m_pet == null || m_pet.EntityIsDead())
            {
                return;
            }

            if (mPathPos == null)
            {
                return;
            }

            int nSize = mPathPos.Length;
            if (nSize > 1)
            {
                ++mPathPosIndex;
            }

            if (mPathPosIndex < nSize)
            {
                if (first)
                {
                    m_pet.MoveToPosition(mPathPos[mPathPosIndex], 0);
                }
                else
                {
                    m_pet.MoveToPosition(mPathPos[mPathPosIndex], 1);
                }
                if (nSize == 1)
                {
                    ++mPathPosIndex;
                }
            }
            else
            {
                // Past the last point, planning restarts from the pet's position toward the
                // target's current position.
                MoveToAttack(m_nSkillSlot, mRange);
            }
        }

        private void DetectIfCanAttack()
        {
            if (m_pet == null)
            {
                return;
            }

            //检查目标是否存在
            EntityCL entity = Singleton<EntityManager>.GetInstance().GetEntity(m_pet.Selection);
            if (entity == null)
            {
                Exit();
                return;
            }

            m_TargetPos = entity.GetPosition();

            Vector3 curPos = m_pet.GetPosition();
            // fdis is the squared distance, so two positions 3 units apart give 9, which is
            // compared as is with mRange.
            float fdis = BattleAsset.GetDistanceSquare(curPos, m_TargetPos);
            if (mRange >= fdis)
            {
                // Uses the slot stored by MoveToAttack, then ends the chase.
                Singleton<SkillManager>.GetInstance().UseSkill(m_nSkillSlot, ESkillBodyType.Esbt_Pet);
                Exit();
            }
        }

        /// <summary>
        /// Clearing the path makes any further MoveToNextPos calls return without moving.
        /// </summary>
        private void ClearData()
        {
            m_bIsBusy = false;
            mPathPos = null;
        }
    }
}
