/*
 * Holds a ranking reward table read from a stream and maps a rank number to reward items. Serial
 * fills the private DfnRankRewardList, and BuildSheet publishes its RewardList array in
 * mRankRewardList. Both lookups scan that array for an entry whose StartRank to EndRank range
 * contains the rank, so both return null until BuildSheet has assigned it.
 */
using ZenraLix;

namespace BellaZo
{
    public class RankRewardSheet : EntitySheet
    {
        private const int MaxRewardCount = 250;
        public DfnRankReward[] mRankRewardList;                                                 //排名奖励总列表

        private DfnRankRewardList m2RankRewardList = new DfnRankRewardList();

        public RankRewardSheet()
        { }

        /// <summary>
        /// Read sheet data from the stream.
        /// </summary>
        public override bool Serial(ref MemStream memStream)
        {
            // Deserializes into the wrapper only; mRankRewardList is left untouched here, and
            // BuildSheet is what copies the result across.
            m2RankRewardList.Serial(ref memStream);
            AfterSerial();

            return true;
        }

        /// <summary>
        /// Build categorized sheet information.
        /// </summary>
        protected override bool BuildSheet()
        {
            mRankRewardList = m2RankRewardList.RewardList;

            return true;
        }

        /// <summary>
        /// get reward item.
        /// </summary>
        public DfnRewardItem[] GetRewardItem(int rank)
        {
            if (mRankRewardList == null)
            {
                return null;
            }

            // Ranges are inclusive at both ends and the first matching entry wins, so ranges 1-3
            // and 3-5 give rank 3 the first entry's items. Null entries are skipped, and no match
            // returns null.
            for (int i = 0; i < mRankRewardList.Length; i++)
            {
                if (mRankRewardList[i] == null)
                {
                    continue;
                }

                if (rank >= mRankRewardList[i].StartRank && rank <= mRankRewardList[i].EndRank)
                {
                    return mRankRewardList[i].RewardItems;
                }
            }

            return null;
        }

        /// <summary>
        /// get reward item.
        /// </summary>
        public DfnRewardItem[] GetNextRewardItem(int rank)
        {
            if (mRankRewardList == null || mRankRewardList.Length == 0)
            {
                return null;
            }

            int iTmp = 0;
            // Unlike GetRewardItem, this loop does not stop at a match, so the index of the last
            // matching entry is kept.
            for (int i = 0; i < mRankRewardList.Length; i++)
            {
                if (mRankRewardList[i] == null)
                {
                    continue;
                }

                if (rank >= mRankRewardList[i].StartRank && rank <= mRankRewardList[i].EndRank)
                {
                    iTmp = i;
                }
            }

            // Steps back one entry: with ranges 1-1, 2-3 and 4-10, rank 5 matches index 2 and
            // returns index 1's items. A match at index 0, or no match at all, leaves iTmp at 0,
            // so the first entry's items are returned.
            if (iTmp != 0)
            {
                iTmp--;
            }

            if (mRankRewardList[iTmp] == null)
            {
                return null;
            }

            return mRankRewardList[iTmp].RewardItems;
        }
    }
}
