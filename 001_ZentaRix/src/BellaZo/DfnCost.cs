/*
 * Pairs an item key with a signed count. Serial moves the key, then the count. Item resolves the
 * key through KeyToValue on each read, while Count is returned as stored.
 */
using ZenraLix;

namespace BellaZo
{
    public class DfnCost : SheetDfn
    {
        private string _Item;
        private int _Count;

        public DfnCost()
        { }

        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref _Item, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Count);
        }

        public string Item
        {
            get { return SheetSerialCommon.KeyToValue(_Item); }
        }

        public int Count
        {
            get { return _Count; }
        }
    }
}
