/*
 * Score ties one database branch to a ScoresInfo object and keeps it up to date. Build registers
 * an observer on the branch, resolves the ":Base" and ":OriginMax" leaf handles, records the score
 * type, then does one refresh. Each later UpdateChanges, reached through the observer's
 * OnUpdateChanges, re-reads both 32-bit values. For type AP only, it copies them into Current and
 * Max, then passes the info to OnScoresChanged if a handler is set. Reset clears the info and
 * observer but keeps the stored leaf handles.
 */
using GalsaTix;
using UnityEngine;
using ZenraLix;

namespace T3GameClient
{
    public class Score
    {
        ScoresInfo mScoresInfo;
        ScoresDBObserver mScoresDBObserver;
        /// <summary>
        /// Leaf handles resolved in Build; UpdateChanges reads through them, so it is only
        /// meaningful after Build has run.
        /// </summary>
        long mNodeBaseValue;
        long mNodeOriginMaxValue;
        public delegate void ScoresChanged(ScoresInfo scInfo);
        public ScoresChanged     OnScoresChanged;

        public Score()
        {
            Init();
        }
        public void Init()
        {
            mScoresInfo         = new ScoresInfo();
            mScoresDBObserver   = new ScoresDBObserver();

            InitCommon();
        }

        public void Reset()
        {
            mScoresInfo.Reset();
            mScoresDBObserver.Reset();
            InitCommon();
        }
        private void InitCommon()
        {
        }

        public ScoresInfo GetScoresInfo()
        {
            return mScoresInfo;
        }

        public void Build(long nodeBranch, Common.ScoresType t)
        {
            DBRoot.GetInstance().AddBranchObserver(nodeBranch, mScoresDBObserver);
            mScoresDBObserver.OnUpdateChanges = UpdateChanges;
            mNodeBaseValue = DBRoot.GetInstance().GetLeaf(nodeBranch, ":Base"); 
            mNodeOriginMaxValue = DBRoot.GetInstance().GetLeaf(nodeBranch, ":OriginMax"); 
            
            mScoresInfo.type = t;

            // First read, so the info holds values before any database change arrives.
            UpdateChanges();
        }

        public void UpdateChanges()
        {
            mScoresInfo.OriginMax = DBRoot.GetInstance().GetValue32(mNodeOriginMaxValue); 
            mScoresInfo.Base = DBRoot.GetInstance().GetValue32(mNodeBaseValue);

            // For other types Current and Max are not touched here and keep whatever they held.
            if (mScoresInfo.type == Common.ScoresType.AP)
            {
                mScoresInfo.Current = mScoresInfo.Base;    
                mScoresInfo.Max = mScoresInfo.OriginMax;
            }

            if (OnScoresChanged != null)
            {
                OnScoresChanged(mScoresInfo);
            }

        }

    }
}
