/*
 * Holds a gem's definition: its type, level, target, base type and a list of DfnProperty entries.
 * Serial reads the type first through SerialEnum with a cast, then the rest in order. GemTarget
 * goes through KeyToValue, and the property array is returned as stored.
 */
using ZenraLix;
using Common;

namespace BellaZo
{
	public class DfnItemGem : SheetDfn
    {
        private TGemType _GemType;
        private int _GemLevel;
        private string _GemTarget;
        private int _GemBaseType;
        private DfnProperty[] _GemProperty;

		public DfnItemGem()
		{
			;
		}
        

        public override void Serial(ref ZenraLix.MemStream memStream)
        {
            // The enum cast stores any number SerialEnum returns without checking it, so an
            // undefined TGemType value can appear here.
            _GemType = (TGemType)SheetSerialCommon.SerialEnum(ref memStream);
            SheetSerialCommon.SerialInt32(ref memStream, ref _GemLevel);
            SheetSerialCommon.SerialString(ref memStream, ref _GemTarget, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref _GemBaseType);
            SheetSerialCommon.SerialList<DfnProperty>(ref memStream, ref _GemProperty);
        }

        public TGemType GemType
        {
            get { return _GemType; }
        }

        public int GemLevel
        {
            get { return _GemLevel; }
        }

        public string GemTarget
        {
            get { return SheetSerialCommon.KeyToValue(_GemTarget); }
        }

        public int GemBaseType
        {
            get { return _GemBaseType; }
        }

        public DfnProperty[] GemProperty
        {
            get { return _GemProperty; }
        }
    }
}
