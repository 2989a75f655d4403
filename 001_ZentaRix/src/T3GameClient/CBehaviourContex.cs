/*
 * Holds a unit's current and previous behaviour, its target set and a build time. Reset copies
 * Behav into OldBehav before clearing Behav and Targets, so the previous behaviour survives one
 * reset.
 */
using UnityEngine;

namespace T3GameClient
{
    public class CBehaviourContex
    {
        private float mBuildTime;

        public MBEHAV.CBehaviour Behav;

        public MBEHAV.CBehaviour OldBehav;

        public CMultiTarget Targets;

        public CBehaviourContex()
        {
            Targets = new CMultiTarget();
        }
        ~CBehaviourContex()
        {
            Targets = null;
        }

        public float GetBuildTime()
        {
            return mBuildTime;
        }
        public void SetBuildTime(float bTime)
        {
            mBuildTime = bTime;
       }

        public void Reset()
        {
            // The copy must come before Behav.Reset(), or OldBehav would receive the cleared
            // values.
            OldBehav.Behavior = Behav.Behavior;
            OldBehav.BehaviorValue = Behav.BehaviorValue;
            OldBehav.Data16 = Behav.Data16;
            OldBehav.Data8 = Behav.Data8;
            OldBehav.DeltaHP = Behav.DeltaHP;
            OldBehav.Unused = Behav.Unused;
            Behav.Reset();
            Targets.Reset();
        }
    }
}
