/*
 * Holds the user's battle score and an extra score, both read from a bit stream. Serial overwrites
 * both values and queues a GEBattleScoreChanged client event that carries them. On every read
 * after the first, it also passes the new and old battle scores to BattleScoreChange for the
 * floating-text display. clear returns the object to its state before the first read.
 */
using System;

using Common;
using ZenraLix;
using LorvoNor;

namespace T3GameClient
{
    public class CUserBattleScore
    {
    #region 成员

        /// <summary>
        /// Overwritten by Serial, which first keeps the previous value so the floating display can
        /// be given both the old and the new score.
        /// </summary>
        private Int32 mBattleScore = 0;

        // 额外的分数
        private Int32 mExternalScore = 0;

        /// 是否已收到过首次分数
        private Boolean mIsImpulsed = false;

    #endregion 成员

    #region 访问器

        public Int32 BattleScore
        {
            get { return mBattleScore; }
        }

        /// 额外的分数
        public Int32 ExternalScore
        {
            get { return mExternalScore; }
        }

        /// 是否已收到过首次分数
        public Boolean IsImpulsed
        {
            get { return mIsImpulsed; }
        }

    #endregion

    #region 构造析构
        public CUserBattleScore()
        {
            mBattleScore = 0;
            mExternalScore = 0;
            mIsImpulsed = false;
        }

    #endregion 构造析构
        /// <summary>
        /// Resetting mIsImpulsed here means the next Serial counts as a first read again, so it
        /// shows no floating text.
        /// </summary>
        public void clear()
        {
            mBattleScore = 0;
            mExternalScore = 0;
            mIsImpulsed = false;
        }

        public void RequireBattleScore()
        {
            MsgEntity.SendBattleScoreRequire();
        }

    #region 功能

        /// <summary>
        /// Returns false only for a null stream and true otherwise. The battle score is read before
        /// the extra score, so the sender must write the two fields in that order.
        /// </summary>
        public Boolean Serial(ref BitMemStream f)
        {
            if (null == f)
            {
                return false;
            }

            // Taken before the stream overwrites the field. For example, 1200 is kept while 1350
            // is read in, and SetBattleScore later receives (1350, 1200).
            Int32 oldScore = mBattleScore;

            f.Serial(ref mBattleScore);
            f.Serial(ref mExternalScore);

            // 分数变更的事件
            ClientEvent clientEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEBattleScoreChanged);
            if (null != clientEvent)
            {
                clientEvent.SetID(GameEventID.GEBattleScoreChanged);
                clientEvent.AddParameter(mBattleScore);
                clientEvent.AddParameter(mExternalScore);
            }

            // The first value received only sets a baseline. It still raises the changed event,
            // but no score-change text is shown for it.
            if (false == mIsImpulsed)
            {
                mIsImpulsed = true;
                return true;
            }

            // 刷新分数变化的飘字显示
            Singleton<BattleScoreChange>.GetInstance().SetBattleScore(mBattleScore, oldScore);

            return true;
        }

    #endregion
    }
}
