/*
 * Keeps the sky-fight wave progress: the current wave index, the total wave count and a map ID.
 * ImpulseMonsterWaveInfo copies both indices from a new-monster-group notice, opens
 * "pata_message_panel" if it is not already open, then raises GEFlushFT so listeners can redraw.
 * isDataOK checks that the index pair is consistent.
 */
using Common;
using ZentaRix;
using UnityEngine;

namespace T3GameClient
{
    internal class SkyFightManager : Singleton<SkyFightManager>
    {
        /// <summary>
        /// Starts at 1. Init and Clear reset only this value and leave mTotalTimes and mMapID as
        /// they are.
        /// </summary>
        private int mFightTimes = 1;

        private int mTotalTimes = 0;

        private int mMapID;

        public int TotalTimes
        {
            get { return mTotalTimes; }
            set { mTotalTimes = value; }
        }

        public int FightTimes
        {
            get { return mFightTimes; }
            set { mFightTimes = value; }
        }

        public int MapID
        {
            get { return mMapID; }
            set { mMapID = value; }
        }

        public void Init()
        {
            FightTimes = 1;
        }

        public void Clear()
        {
            FightTimes = 1;
        }

        public void ImpulseMonsterWaveInfo(PBMsgNewGroupMonsterComeNotice pb)
        {
            if (pb == null)
            {
                return;
            }
            mFightTimes = (int)pb.pbNotice.group_index;
            mTotalTimes = (int)pb.pbNotice.total_index;

            if (GameUIManager.instance.GetWindow("pata_message_panel") == null)
            {
                GameUIManager.instance.ShowWindow("pata_message_panel", true, null, null);
            }
            
            // Raised after both fields are updated, so handlers read the new values.
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFlushFT);
        }

        /// <summary>
        /// Returns true only when 1 ≤ FightTimes ≤ TotalTimes and TotalTimes &gt; 0. For example,
        /// 3/5 is true, 0/5 is false and 6/5 is false.
        /// </summary>
        public bool isDataOK()
        {
            if (mFightTimes <= 0 || mFightTimes > mTotalTimes)
            {
                return false;
            }
            if (TotalTimes <= 0)
            {
                return false;
            }
            return true;
        }
    }
}
