/*
 * Wraps a single list of DfnMountShowBuyRuler entries read from the stream; the list stays null
 * when the stream gives a count of zero or less.
 */
namespace BellaZo
{
    public class DfnMountShowBuyRulerTable : SheetDfn
    {
        private DfnMountShowBuyRuler[] mShowBuyRulerList = null;

        override public void Serial(ref ZenraLix.MemStream memStream)
        {
            SheetSerialCommon.SerialList<DfnMountShowBuyRuler>(ref memStream, ref mShowBuyRulerList);
        }

        public DfnMountShowBuyRuler[] ShowBuyRulerList { get { return mShowBuyRulerList; } }
    }
}
