/*
 * Keeps one object's pending CStage entries, each tied to a server tick, renting them from and
 * returning them to CStageManager's pool. AddStage and AddPossitionStage find or create the stage
 * for a tick and pass the property to CStage.AddProperty. New stages are appended, and the first
 * element is the reference for ticks that arrive earlier than it. Position additions first trim
 * trailing position-only stages at the same speed, so consecutive moves merge into one stage. The
 * other methods match walking positions, drop or strip position stages, and flag stages that a
 * later skill follows.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;
using BattleModule;

namespace T3GameClient
{
    public class CStageSet
    {
        private List<CStage> mStageSet = new List<CStage>();

        public CStageSet()
        {
            Init();
        }

        public void Init(){}

        /// <summary>
        /// Every stage goes back to the pool before the list is cleared, so none stays rented after
        /// a reset.
        /// </summary>
        public void Reset()
        {
            int count = mStageSet.Count;
            for (int i = 0; i < count; i++)
            {
                Singleton<CStageManager>.GetInstance().DestroyStage( mStageSet[i] );
                mStageSet[i] = null;
            }

            mStageSet.Clear();
        }

        public int GetStageCount()
        {
            return mStageSet.Count;
        }

        public List<CStage> GetStageList()
        {
            return mStageSet;
        }

        public CStage Find(uint gameCycle)
        {
            int count = mStageSet.Count;
            CStage stage = null;

            for ( int i = 0; i < count; i++ )
            {
                stage = mStageSet[i];
                if (stage.mServerTick == gameCycle)
                {
                    return stage;
                }
            }

            return null;
        }

        /// <summary>
        /// Example with ticks [5, 8]. Tick 8 reuses the existing stage and adds the value only if
        /// it is absent. Tick 3 is earlier than 5, so it also lands on stage 5 without replacing.
        /// Tick 9 rents a new stage, appends it and passes replace as true. Returns null only when
        /// the pool yields no stage.
        /// </summary>
        public CStage AddStage(uint gameCycle, uint property, long value1)
        {
            CStage st = null;
            bool new1 = false;

            if (mStageSet.Count <= 0)
            {
                st = Singleton<CStageManager>.GetInstance().CreateStage();
                if (null == st)
                {
                    return null;
                }
                st.mServerTick = gameCycle;
                mStageSet.Add(st);
                new1 = true;
            }
            else
            {
                if (gameCycle < mStageSet[0].mServerTick)
                {
                    st = mStageSet[0];
                    new1 = false;
                }
                else
                {
                    st = Find(gameCycle);
                    if (null == st)
                    {
                        st = Singleton<CStageManager>.GetInstance().CreateStage();
                        if (null == st)
                        {
                            return null;
                        }
                        st.mServerTick = gameCycle;
                        mStageSet.Add(st);
                        new1 = true;
                    }
                    else
                    {

                    }
                }
            }

            if (null != st)
            {
                st.AddProperty(property, value1, new1);
            }

            return st;
        }

        public CStage AddPossitionStage(uint gameCycle, uint property, Vector3 value1, int predictedI, float moveSpd, 
                                        EmMoveType moveType, bool ifCanJump, bool preNotify)
        {
            CStage st = null;
            bool new1 = false;
            float theoryMoveSpd = moveSpd;
            bool meetContinuousMoveFront = false;

            // Walks back from the newest stage and removes each one that holds only a position,
            // uses Normal or WalkFront movement, has the same theoretical speed and carries no
            // skill flag. The walk stops at the first stage that fails any of these checks.
            if ( mStageSet.Count > 0 )
            {
                for ( int i = mStageSet.Count - 1; i >= 0; i-- )
                {
                    st = mStageSet[i];
                    if (null == st)
                    {
                        continue;
                    }

                    // Any other move type ends the walk and forces a new stage below, so a stage
                    // of that kind is never merged into.
                    if ( (EmMoveType.Normal != st.mMoveType) && (EmMoveType.WalkFront != st.mMoveType ) )
                    {
                        meetContinuousMoveFront = true;
                        break;
                    }

                    if (st.mfTheoryMoveSpd != moveSpd ||
                        st.mHasSkillExpressionAfterIt)
                    {
                        break;
                    }

                    if (false == st.OnlyHasPositionProperty())
                    {
                        break;
                    }
                    
                    RemoveStageAt(i);
                }
            }

            // Example: ticks [5, 7, 9], where 9 is a position-only Normal stage at the same speed
            // and 7 holds other ids. A call for tick 10 removes 9, stops at 7, finds no tick 10
            // and appends a new stage, giving [5, 7, 10].
            if (mStageSet.Count <= 0 || meetContinuousMoveFront == true )
            {
                st = Singleton<CStageManager>.GetInstance().CreateStage();
                st.mServerTick = gameCycle;
                mStageSet.Add(st);
                new1 = true;
            }
            else
            {
                st = mStageSet[0];
                // A first stage at tick 1 is treated as tick 0 from here on.
                if (1 == st.mServerTick)
                    st.mServerTick = 0;
                // An earlier tick other than 0 or 1 falls through with the first stage and replace
                // false. Its position is then added only if it has none, but its movement settings
                // are still overwritten.
                if (gameCycle < st.mServerTick)
                {
                    if (0 == gameCycle || 1 == gameCycle)
                    {
                        // 用户的位置同步
                        return null;
                    }
                }
                else
                {
                    st = Find(gameCycle);
                    if (null == st)
                    {
                        st = Singleton<CStageManager>.GetInstance().CreateStage();
                        if (null == st)
                        {
                            return null;
                        }
                        st.mServerTick = gameCycle;
                        mStageSet.Add(st);
                    }
                    // Replace is true for both a found stage and a new one, so a repeated tick
                    // overwrites its earlier position.
                    new1 = true;
                }
            }

            if (null != st)
            {
                st.AddProperty(property, value1, new1, theoryMoveSpd, moveSpd, moveType, ifCanJump);
                st.mfExecuteDelay = preNotify ?  1.5f : 0;
            }

            return st;
        }

        // 检查已存在是否已经有该操作，有的话，然后妄图替代
        // Walking
        public CStage CheckAndInstead(EmMoveType moveType, Vector3 position, bool preNotify)
        {
            // Returns the first stage that has Normal movement or the requested move type and
            // whose position matches in x and z according to BattleAsset.IfValueApproximate; y is
            // ignored. That stage takes the new move type and delay. Null means there is no stage
            // to reuse.
            int count = mStageSet.Count;
            CStage st = null;
            Vector3 curPos = Vector3.zero;
            for (int i = 0; i < count; i++)
            {
                st = mStageSet[i];
                if ( null == st || (EmMoveType.Normal != st.mMoveType && st.mMoveType != moveType ) )
                {
                    continue;
                }

                if (!st.GetPosition(ref curPos))
                {
                    continue;
                }

                if (false == BattleAsset.IfValueApproximate(curPos.x, position.x) || false == BattleAsset.IfValueApproximate(curPos.z, position.z))
                {
                    continue;
                }

                st.mMoveType = moveType;
                st.mfExecuteDelay = preNotify ? 1.5f : 0;

                return st;
            }

            return null;
        }

        /// <summary>
        /// Walks backwards so RemoveAt does not shift entries not yet visited. Stages at tick 0 or
        /// 1 and WalkFront stages go back to the pool.
        /// </summary>
        public void RemoveUserPostitionStage()
        {
            CStage st = null;
            for (int i = mStageSet.Count - 1; i >= 0; i--)
            {
                st = mStageSet[i];
                if (0 == st.mServerTick || 1 == st.mServerTick || EmMoveType.WalkFront == st.mMoveType)
                {
                    Singleton<CStageManager>.GetInstance().DestroyStage( st );
                    mStageSet.RemoveAt(i);
                }

                st.mfExecuteDelay = 0;
            }
        }

        /// <summary>
        /// Strips the id-0 entry from every stage but keeps the stages in the list, even those left
        /// empty.
        /// </summary>
        public void ForceRemoveAllPostitionStage()
        {
            CStage st = null;
            for (int i = mStageSet.Count - 1; i >= 0; i--)
            {
                st = mStageSet[i];
                st.RemoveProperty(0);

                st.mfExecuteDelay = 0;
            }
        }

        /// <summary>
        /// Skips stages with occur time 0. If a stage already carries the skill flag, the method
        /// returns true at once without checking later stages; otherwise it flags each stage
        /// stamped before occurTime. Example: stamps 2.0 and 4.0 with occurTime 3.0 flag only the
        /// first and return true. A flagged stage stops the trimming in AddPossitionStage.
        /// </summary>
        public bool IfHasPositionPropertyAndSetFlag(float occurTime)
        {
            float stOccurTime = 0;
            CStage st = null;
            bool hasPositionProperty = false;

            for (int i = 0; i < mStageSet.Count; i++)
            {
                st = mStageSet[i];
                stOccurTime = st.GetPositionOccurTime();
                if (0 == stOccurTime)
                {
                    continue;
                }

                if (st.mHasSkillExpressionAfterIt)
                {
                    return true;
                }

                if (stOccurTime < occurTime)
                {
                    st.mHasSkillExpressionAfterIt = true;
                    hasPositionProperty = true;
                }
            }

            return hasPositionProperty;
        }

        /// <summary>
        /// Out-of-range indexes are ignored. A valid index returns the stage to the pool before
        /// removing it from the list.
        /// </summary>
        public void RemoveStageAt(int index)
        {
            if (index >= 0 && index < mStageSet.Count)
            {
                Singleton<CStageManager>.GetInstance().DestroyStage( mStageSet[index] );
                mStageSet.RemoveAt( index );
            }
        }
    }
}
