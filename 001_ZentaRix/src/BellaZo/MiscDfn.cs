/*
 * Two reward sheet rows. The chest row reads a list of DfnRewardItem rows followed by a
 * required-dungeon string. The reward row reads an experience integer and four display-item
 * strings. Both fill their fields only through Serial, in the order shown, and expose them through
 * getters.
 */
using ZenraLix;


namespace BellaZo
{
    public class DfnDungeonChest : SheetDfn
    {
        private DfnRewardItem[] _RewardList;
        private string _NeedPassdDungeon;
        public DfnDungeonChest()
        {
        }
        public override void Serial(ref MemStream memStream)
        {
            // The list comes first, so the dungeon string is reached only after every reward row
            // has been read.
            SheetSerialCommon.SerialList<DfnRewardItem>(ref memStream, ref _RewardList);
            SheetSerialCommon.SerialString(ref memStream, ref _NeedPassdDungeon, true);
        }
        public DfnRewardItem[] RewardList
        {
            get { return _RewardList; }
        }

        public string NeedPassdDungeon
        {
            get
            {
                // Returned as stored, while the four RewardShowItem strings below go through
                // KeyToValue.
                return _NeedPassdDungeon;
            }
        }
    }
    public class DfnDungeonReward : SheetDfn
    {
        private int _ExpReward;
        private string _RewardShowItem0;
        private string _RewardShowItem1;
        private string _RewardShowItem2;
        private string _RewardShowItem3;

        public DfnDungeonReward()
        {
        }

        /// <summary>
        /// Reads the experience integer, then four show-item strings in index order 0 to 3. They
        /// are separate fields with no count, so exactly four are always read.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream, ref _ExpReward);
            SheetSerialCommon.SerialString(ref memStream, ref _RewardShowItem0, true);
            SheetSerialCommon.SerialString(ref memStream, ref _RewardShowItem1, true);
            SheetSerialCommon.SerialString(ref memStream, ref _RewardShowItem2, true);
            SheetSerialCommon.SerialString(ref memStream, ref _RewardShowItem3, true);           
        }

        public int ExpReward
        {
            get { return _ExpReward; }
        }
        public string RewardShowItem0
        {
            get {return SheetSerialCommon.KeyToValue(_RewardShowItem0); }
        }
        public string RewardShowItem1
        {
            get{return SheetSerialCommon.KeyToValue(_RewardShowItem1);}
        }
        public string RewardShowItem2
        {
            get{return SheetSerialCommon.KeyToValue(_RewardShowItem2);}
        }
        public string RewardShowItem3
        {
            get{return SheetSerialCommon.KeyToValue(_RewardShowItem3);}
        }  
    }     
}
