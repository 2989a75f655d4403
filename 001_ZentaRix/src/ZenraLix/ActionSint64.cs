namespace ZenraLix
{
    /// <summary>
    /// A numeric visual property. How many bits the value takes on the wire depends on the
    /// property; RegisterNumericProperties4Triton3 fills that table before the network starts,
    /// and SetNbBits picks the width for the property about to be read.
    /// </summary>
    public class ActionSint64 : ContinuousAction
    {
        public const int MAX_NB_PROPERTIES = 256;
        private const byte DEFAULT_NB_BITS = 64;

        private static readonly byte[] _NbBitsByProperty = new byte[MAX_NB_PROPERTIES];

        private long _Value;
        private byte _NbBits = DEFAULT_NB_BITS;

        public ActionSint64() : base(ACTION_SINT64) { }

        /// <summary>
        /// The game's numeric properties all travel as full 64-bit values: the sheet id and data
        /// set index share property 4, property 9 packs a method, a tick offset and a position up
        /// to bit 43, and the target lists pack eight slots into each value.
        /// </summary>
        public static void RegisterNumericProperties4Triton3()
        {
            for (int i = 0; i < MAX_NB_PROPERTIES; i++)
            {
                _NbBitsByProperty[i] = DEFAULT_NB_BITS;
            }
        }

        /// <summary>
        /// Takes the width registered for the property; a property never registered uses 64
        /// bits.
        /// </summary>
        public void SetNbBits(byte propIndex)
        {
            byte nbBits = _NbBitsByProperty[propIndex];
            _NbBits = nbBits == 0 ? DEFAULT_NB_BITS : nbBits;
        }

        public override uint Size() { return _NbBits; }

        public override void Pack(ref BitMemStream to)
        {
            ulong v = (ulong)_Value;
            to.Serial(ref v, _NbBits);
        }

        public override void Unpack(ref BitMemStream from)
        {
            ulong v = 0;
            from.Serial(ref v, _NbBits);
            _Value = (long)v;
        }

        public override void Reset()
        {
            _Value = 0;
        }

        public override long GetValue() { return _Value; }
    }
}
