/*
 * Reads a bubble-speech row: a list of text lines, then one probability integer; Contents stays
 * null when the stream gives a list count of zero or less.
 */
namespace BellaZo
{
    public class DfnBubbleSpeak : SheetDfn
    {
        private string[] _Contents;
        private int _Probability;

        override public void Serial(ref ZenraLix.MemStream memStream)
        {
            SheetSerialCommon.SerialList(ref memStream, ref _Contents);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Probability);
        }

        public string[] Contents { get { return _Contents; } }
        public int Probability { get { return _Probability; } }
    }
}
