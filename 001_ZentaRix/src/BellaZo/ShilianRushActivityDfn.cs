/*
 * A reward table row. DfnShilianRushReward reads a list of DfnShilianRushDetail rows. Each detail
 * reads a wave number, an experience value, a nested list of DfnShilianRushItem entries (a name
 * string and a count), four more integers and a string. Serial on the outer row walks all three
 * levels in one pass, and the getters expose the result.
 */
using ZenraLix;

namespace BellaZo
{
    public class DfnShilianRushReward :SheetDfn
    {
        private DfnShilianRushDetail [] _ShilianRushRewardList;

        public DfnShilianRushReward()
        { 
        }
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialList<DfnShilianRushDetail>(ref memStream,ref _ShilianRushRewardList);
        }

        public DfnShilianRushDetail[] ShilianRushRewardList
        {
            get {return _ShilianRushRewardList;}
        }
    }
    public class DfnShilianRushDetail : SheetDfn 
    {
        private int _Wave;
        private int _Linqi;
        private int _Money;
        private int _Zhenqi;
        private int _Exp;
        private DfnShilianRushItem []_ShilianReward;
        private int _NeedMoney;
        private string _LootTable;
        public DfnShilianRushDetail()
        {
        }
        /// <summary>
        /// Stream order is Wave, Exp, item list, Zhenqi, Linqi, Money, NeedMoney, then the string.
        /// This differs from declaration order, so the calls, not the fields, define the layout.
        /// The four integers after the list are read only after its last item.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream,ref _Wave);
            SheetSerialCommon.SerialInt32(ref memStream,ref _Exp);
            SheetSerialCommon.SerialList<DfnShilianRushItem>(ref memStream,ref _ShilianReward);
            SheetSerialCommon.SerialInt32(ref memStream,ref _Zhenqi);
            SheetSerialCommon.SerialInt32(ref memStream,ref _Linqi);
            SheetSerialCommon.SerialInt32(ref memStream,ref _Money);
            SheetSerialCommon.SerialInt32(ref memStream,ref _NeedMoney);
            SheetSerialCommon.SerialString(ref memStream,ref _LootTable, true);
        }
        public int Wave
        {
            get {return _Wave;}
        }
        public int Lingqi
        {
            // Spelled Lingqi, while the field is _Linqi; it returns the fifth value read.
            get{return _Linqi;}
        }
        public int Money
        {
            get{return _Money;}
        }
        public int Zhenqi
        {
            get{return _Zhenqi;}
        }
        public int Exp
        {
            get{ return _Exp;}
        }
        public DfnShilianRushItem[] ShilianReward
        {
            get { return _ShilianReward; }
        }
        public int NeedMoney
        {
            get { return _NeedMoney; }
        }
    }
    public class DfnShilianRushItem : SheetDfn
    {
        private string _ItemName;
        private int _ItemCount;

        public DfnShilianRushItem()
        { }
        public override void Serial(ref MemStream stream)
        {
            SheetSerialCommon.SerialString(ref stream, ref _ItemName, true);
            SheetSerialCommon.SerialInt32(ref stream, ref _ItemCount);
        }

        public string ItemName
        {
            get
            {
                // The name passes through KeyToValue on each read; ItemCount is returned raw.
                return SheetSerialCommon.KeyToValue(_ItemName);
            }
        }
        public int ItemCount
        {
            get
            {
                return _ItemCount;
            }
        }
    }
}
