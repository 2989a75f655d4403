/*
 * ScoresManager is a singleton that holds one Score for each SCORES0 to SCORES2 branch under the
 * server CHARACTER_INFO branch. Init builds each Score in index order, and each one's position in
 * the list is looked up by casting a ScoresType to int. Other code reads display text and ratios
 * through GetValueStr and GetScoreValue. Callers install one shared change handler with
 * RegisterCallback, which raises RegisterIsReady. ForceFlushAllScores re-reads every score and so
 * fires that handler. Reset refreshes each score's state and clears RegisterIsReady, so the
 * handler has to be registered again.
 */
using System.Text;
using System.Collections.Generic;
using ZenraLix;
using UnityEngine;
using GalsaTix;

namespace T3GameClient
{
	public class ScoresManager : Singleton<ScoresManager>
	{
        /// <summary>
        /// True once RegisterCallback has run on a non-null list; cleared by Init and Reset through
        /// InitCommon.
        /// </summary>
        bool                    mRegisterIsReady;
        //角色属性列表
        List<Score>             mScoresList;
        public bool RegisterIsReady
        {
            get { return mRegisterIsReady; }
        }



        public static string GetNameStr(Common.ScoresType tType)
        {
            return StringManagerParser.instance().GetStaticStringVal(tType.ToString());
        }
        public string GetValueStr(Common.ScoresType tType)
        {
            ScoresInfo scInfo = GetScoresInfo(tType);
            if (scInfo == null)
                return string.Empty;
            // For example, Current 30 and Max 100 give "30/100".
            return string.Format("{0}/{1}", scInfo.Current, scInfo.Max);
        }
        public float GetScoreValue(Common.ScoresType tType)
        {
            ScoresInfo scInfo = GetScoresInfo(tType);
            if (scInfo == null)
                return 0.0f;
            float fValue    =   0.0f;
            // Guards against dividing by zero; for example, Current 30 and Max 100 give 0.3, while
            // Max 0 gives 0.
            if (scInfo.Max == 0)
            {
                fValue  =   0;
            }
            else
            {
                fValue  =   (float)scInfo.Current / (float)scInfo.Max;
            }
            return fValue;
        }

        public Score GetScore(Common.ScoresType type)
        {
            if (mScoresList != null)
            {
                return mScoresList[(int)type];
            }
            return null;
        }
        public ScoresInfo GetScoresInfo(Common.ScoresType type)
        {
            if (mScoresList != null)
            {
                // Type values beyond the list count yield null instead of an out-of-range
                // exception.
                if ((int)type < mScoresList.Count)
                    return mScoresList[(int)type].GetScoresInfo();
            }
            return null;
        }
        public void RegisterCallback(Score.ScoresChanged OnScoreChanged)
        {
            if (mScoresList == null)
                return;

            for (int j = 0; j < mScoresList.Count; j++)
            {
                Score tmp = mScoresList[j];
                if (tmp == null)
                    continue;

                // Plain assignment, so it replaces any handler set earlier rather than adding to
                // it.
                tmp.OnScoresChanged = OnScoreChanged;
            }

            mRegisterIsReady    =  true;

        }

        public void ForceFlushAllScores()
        {
            if (mScoresList == null)
                return;

            for (int j = 0; j < mScoresList.Count; j++)
            {
                Score tmp = mScoresList[j];
                if (tmp == null)
                    continue;
                // Re-reads the database values and calls each score's handler even when nothing
                // changed.
                tmp.UpdateChanges();
            }
        }

		public void Init()
		{
            StringBuilderEx strName                 = new StringBuilderEx(32);
            mScoresList                             = new List<Score>();

            long lNode_Common = DBRoot.GetInstance().GetServerDBBranch("CHARACTER_INFO");
            // If the root branch is invalid, the list stays empty and InitCommon is skipped.
            if (!DBRoot.CheckBranchNode(lNode_Common))
                return;

            //实例化所有Score的状态        
            for (int i = 0; i < 3; i++)
            {
                strName.Length = 0;
                strName.AppendFormat("{0}{1}", "SCORES", i.ToString());
                long lNode_Names = DBRoot.GetInstance().GetBranch(lNode_Common, strName.ToString());
                if (DBRoot.CheckBranchNode(lNode_Names))
                {
                    Score newScoreInfo = new Score();
                    newScoreInfo.Build(lNode_Names, (Common.ScoresType)i);
                    mScoresList.Add(newScoreInfo);
                }
            }
            //初始化通用属性
            InitCommon();
		
		}
        /// <summary>
        /// Requires Init to have run first, since it reads mScoresList.Count directly.
        /// </summary>
        public void Reset()
        {
            for (int j = 0; j < mScoresList.Count; j++)
            {
                mScoresList[j].Reset();
            }
            InitCommon();
        }

        private void InitCommon()
        {
            // Marks the callback unregistered so RegisterCallback must be called again after Init
            // or Reset.
            mRegisterIsReady    =   false;
        }
	}
}
