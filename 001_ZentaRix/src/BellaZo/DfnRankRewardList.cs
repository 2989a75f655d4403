/*
 * Defines reward data. DfnRewardItem is an item key with a count. DfnRankReward gives a rank range
 * from StartRank to EndRank with its reward items. DfnRankRewardList holds those ranges followed
 * by one TypePad value. DfnItemList reuses DfnRewardItem for a plain item list without ranks. No
 * method here picks the range that contains a given rank.
 */
using ZenraLix;

namespace BellaZo
{
    public class DfnRewardItem : SheetDfn
    {
        private string _Item;

        private int _Count;


        public DfnRewardItem()
        {
        }
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref _Item, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Count);
        }

        public string Item
        {
            get
            {

                // The KeyToValue lookup runs on every get; the raw key stays in _Item.
                return SheetSerialCommon.KeyToValue(_Item);
                    
            }
        }

        public int Count
        {
            get
            {
                return _Count;
            }
        }
    }

    public class DfnRankReward : SheetDfn
    {
        private int _StartRank;

        private int _EndRank;

        private DfnRewardItem[] _RewardItems;

        public DfnRankReward() { }
        public override void Serial(ref MemStream memStream)
        {
            // Two Int32 bounds. Nothing checks that StartRank is not above EndRank or that ranges
            // in one list do not overlap.
            SheetSerialCommon.SerialInt32(ref memStream, ref _StartRank);
            SheetSerialCommon.SerialInt32(ref memStream, ref _EndRank);
            SheetSerialCommon.SerialList<DfnRewardItem>(ref memStream, ref _RewardItems);
        }

        public int StartRank
        {
            get
            {
                return _StartRank;
            }
        }
        public int EndRank
        {
            get
            {
                return _EndRank;
            }
        }
        public DfnRewardItem[] RewardItems
        {
            get
            {
                return _RewardItems;
            }
        }

    }

    public class DfnRankRewardList : SheetDfn
    {

        private DfnRankReward[] _RewardList;
        private int _TypePad;

        public DfnRankRewardList() { }
        public override void Serial(ref MemStream memStream)
        {
            // _TypePad follows the whole reward list, so it is reached only after every
            // DfnRankReward has been visited.
            SheetSerialCommon.SerialList<DfnRankReward>(ref memStream, ref _RewardList);
            SheetSerialCommon.SerialInt32(ref memStream, ref _TypePad);
        }
        public DfnRankReward[] RewardList
        {
            get { return _RewardList; }
        }
        public int TypePad
        {
            get
            {
                return _TypePad;
            }
        }

    }

    /// <summary>
    /// Uses the same element type as the rank rewards, so its items share the key-and-count layout.
    /// </summary>
    public class DfnItemList : SheetDfn
    {
        private DfnRewardItem[] _ItemList;
        public DfnItemList()
        {
        }
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialList<DfnRewardItem>(ref memStream, ref _ItemList);
        }

        public DfnRewardItem[] ItemList
        {
            get
            {
                return _ItemList;
            }
        }
    }   
}
