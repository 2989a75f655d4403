/*
 * Holds one card cost: a sheet key, a number and a level, moved by Serial in that order. The key
 * sits in the public field _Sheet, so Sheet resolves it through KeyToValue, while direct reads of
 * _Sheet get the raw key.
 */
using ZenraLix;

namespace BellaZo
{
    public class DfnMWConsumeCard : SheetDfn 
    {
        public string _Sheet;
        public uint Number;
        public uint Level;

        public DfnMWConsumeCard()
        {

        }

        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref _Sheet, true);
            SheetSerialCommon.SerialUInt32(ref memStream, ref Number);
            SheetSerialCommon.SerialUInt32(ref memStream, ref Level);
        }

        public string Sheet
        {
            get { return SheetSerialCommon.KeyToValue(_Sheet); }
        }
    }
}
