/*
 * Holds a creature's interaction settings read from sheet data: mostly integer flags (selectable,
 * talkable, attackable and so on), one loot or harvest state string and one double XP coefficient.
 * Serial reads them in a fixed order, and the getters return them unchanged. LootHarvestState is
 * the exception: it goes through SheetSerialCommon.KeyToValue on every read.
 */
using ZenraLix;
using Common;

namespace BellaZo
{
    public class DfnCreatureProperty : SheetDfn
    {
        /// <summary>
        /// The flags are stored as int rather than bool and returned as read, so the meaning of any
        /// nonzero value is left to callers.
        /// </summary>
        private int _Selectable;
        private int _Talkable;
        private int _Attackable;
        private int _Curativable;
        private int _Givable;
        private string _LootHarvestState;
        private int _Mountable;
        /// <summary>
        /// The coefficient is returned as read; no clamping or default is applied here.
        /// </summary>
        private double _XPGainCoef;
        private int _Turn;
        private int _SelectableBySpace;
        private int _Visible;
        private int _Chargeable;

        public DfnCreatureProperty()
        {
            ;
        }

        /// <summary>
        /// The mixed types make the order critical. The string in sixth place and the double in
        /// eighth sit between integers, so moving any call misaligns both the values and the types
        /// of every later read.
        /// </summary>
        public override void Serial(ref ZenraLix.MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream, ref _Selectable);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Talkable);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Attackable);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Curativable);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Givable);
            SheetSerialCommon.SerialString(ref memStream, ref _LootHarvestState, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Mountable);
            SheetSerialCommon.SerialDouble(ref memStream, ref _XPGainCoef);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Turn);
            SheetSerialCommon.SerialInt32(ref memStream, ref _SelectableBySpace);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Visible);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Chargeable);
        }

        public int Selectable
        {
            get { return _Selectable; }
        }

        public int Talkable
        {
            get { return _Talkable; }
        }

        public int Attackable
        {
            get { return _Attackable; }
        }

        public int Curativable
        {
            get { return _Curativable; }
        }

        public int Givable
        {
            get { return _Givable; }
        }

        public string LootHarvestState
        {
            get { return SheetSerialCommon.KeyToValue(_LootHarvestState); }
        }

        public int Mountable
        {
            get { return _Mountable; }
        }

        public double XPGainCoef
        {
            get { return _XPGainCoef; }
        }

        public int Turn
        {
            get { return _Turn; }
        }

        public int SelectableBySpace
        {
            get { return _SelectableBySpace; }
        }

        public int Visible
        {
            get { return _Visible; }
        }

        public int Chargeable
        {
            get { return _Chargeable; }
        }

    }
}
