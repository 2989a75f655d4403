/*
 * Holds an item's core sheet record in DfnItemBasic, with DfnItemEquipInfo as a nested list of
 * equip strings. Serial reads a long fixed sequence: family, item type, stack and quality values,
 * sale and price data, level and binding, item class, purchase and sell money, phrase ID, role,
 * origin, time limit, go-to type, legacy state, sort weight and a cooldown time. Two enums come
 * from SerialEnum with a cast, and one flag is derived from a string; everything else is stored as
 * read. String getters run KeyToValue on each read.
 */
using ZenraLix;
using Common;

namespace BellaZo
{
    /// <summary>
    /// Wraps only a string array, so it can be read as a nested record through SerialDfn in
    /// DfnItemBasic.
    /// </summary>
    public class DfnItemEquipInfo : SheetDfn
    {
        private string[] _ItemEquipInfo;

        public DfnItemEquipInfo()
        {
            ;
        }

        public override void Serial(ref ZenraLix.MemStream memStream)
        {
            // Uses the non-generic SerialList overload for a string array. The array is returned
            // as stored, with no KeyToValue applied to its entries.
            SheetSerialCommon.SerialList(ref memStream, ref _ItemEquipInfo);
        }

        public string[] ItemEquipInfo
        {
            get { return _ItemEquipInfo; }
        }

    }

    public class DfnItemBasic : SheetDfn
    {
        private string _Family;
        /// <summary>
        /// The enum fields are assigned from SerialEnum's return value instead of being passed by
        /// ref. A C# enum cast does not validate, so a number outside the defined members is still
        /// stored.
        /// </summary>
        private TItemType _ItemType;
        private int _Stackable;
        private int _Quality;
        private string _DropOrSell;
        private DfnItemEquipInfo _ItemEquipInfo;
        private string _Saleable;
        /// <summary>
        /// Price is a double, while PurchasePrice and SellPrice below are ints. They are separate
        /// fields read at different positions.
        /// </summary>
        private double _Price;
        private string _Consumable;
        private int _UserMinLevel;
        private string _BindType;
        private TItemClass _ItemClass;

        private string _PurchaseMoneyType;
        private int _PurchasePrice;
        private string _SellMoneyType;
        private int _SellPrice;

        private int _PhraseID;

        /// <summary>
        /// Read as an unsigned 32-bit value and returned as uint.
        /// </summary>
        private uint _Role;

        private string _OriginPlace;

        private bool _TimeLimited;
        private uint _LimitTime;

        private int _GotoType;

        private string _LegacyState;

        private int _SortWeight;

        private int _UseCDTime;

        public DfnItemBasic()
        {
            ;
        }

        /// <summary>
        /// The order of calls is the record layout, and it includes the temporary string for the
        /// time limit. A field added anywhere but at the end shifts everything after it.
        /// </summary>
        public override void Serial(ref ZenraLix.MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref _Family, true);
            _ItemType = (TItemType)SheetSerialCommon.SerialEnum(ref memStream);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Stackable);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Quality);
            SheetSerialCommon.SerialString(ref memStream, ref _DropOrSell, true);
            // The nested equip info record is read in place, between DropOrSell and Saleable.
            SheetSerialCommon.SerialDfn<DfnItemEquipInfo>(ref memStream, ref _ItemEquipInfo);
            SheetSerialCommon.SerialString(ref memStream, ref _Saleable, true);
            SheetSerialCommon.SerialDouble(ref memStream, ref _Price);
            SheetSerialCommon.SerialString(ref memStream, ref _Consumable, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref _UserMinLevel);
            SheetSerialCommon.SerialString(ref memStream, ref _BindType, true);
            _ItemClass = (TItemClass)SheetSerialCommon.SerialEnum(ref memStream);

            SheetSerialCommon.SerialString(ref memStream, ref _PurchaseMoneyType, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref _PurchasePrice);
            SheetSerialCommon.SerialString(ref memStream, ref _SellMoneyType, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref _SellPrice);

            SheetSerialCommon.SerialInt32(ref memStream, ref _PhraseID);

            SheetSerialCommon.SerialUInt32(ref memStream, ref _Role);

            SheetSerialCommon.SerialString(ref memStream, ref _OriginPlace, true);

            // The time-limit flag is stored in the stream as text. It is read into a local string,
            // and only an exact, case-sensitive match with "true" sets _TimeLimited, so "True",
            // "1" or an empty string all give false.
            string timeLimited = string.Empty;
            SheetSerialCommon.SerialString(ref memStream, ref timeLimited, true);
            _TimeLimited = timeLimited == "true";
            // _LimitTime is read whatever the flag is, so the stream always carries it.
            SheetSerialCommon.SerialUInt32(ref memStream, ref _LimitTime);

            SheetSerialCommon.SerialInt32(ref memStream, ref _GotoType);
            SheetSerialCommon.SerialString(ref memStream, ref _LegacyState, true);

            SheetSerialCommon.SerialInt32(ref memStream, ref _SortWeight);

            SheetSerialCommon.SerialInt32(ref memStream, ref _UseCDTime);
        }

        public string Family
        {
            get { return SheetSerialCommon.KeyToValue(_Family); }
        }

        public TItemType ItemType
        {
            get { return _ItemType; }
        }

        public int Stackable
        {
            get { return _Stackable; }
        }

        public int Quality
        {
            get { return _Quality; }
        }

        public string DropOrSell
        {
            get { return SheetSerialCommon.KeyToValue(_DropOrSell); }
        }

        public DfnItemEquipInfo ItemEquipInfo
        {
            get { return _ItemEquipInfo; }
        }

        public string Saleable
        {
            get { return SheetSerialCommon.KeyToValue(_Saleable); }
        }

        public double Price
        {
            get { return _Price; }
        }

        public string Consumable
        {
            get { return SheetSerialCommon.KeyToValue(_Consumable); }
        }

        public int UserMinLevel
        {
            get { return _UserMinLevel; }
        }

        public string BindType
        {
            get { return SheetSerialCommon.KeyToValue(_BindType); }
        }

        public TItemClass ItemClass
        {
            get { return _ItemClass; }
        }

        public string PurchaseMoneyType
        {
            get { return SheetSerialCommon.KeyToValue(_PurchaseMoneyType); }
        }

        public int PurchasePrice
        {
            get { return _PurchasePrice; }
        }

        public string SellMoneyType
        {
            get { return SheetSerialCommon.KeyToValue(_SellMoneyType); }
        }

        public int SellPrice
        {
            get { return _SellPrice; }
        }

        public int PhraseID
        {
            get { return _PhraseID; }
        }

        public uint Role
        {
            get { return _Role; }
        }

        public bool TimeLimited
        {
            get { return _TimeLimited; }
        }

        public uint LimitTime
        {
            get { return _LimitTime; }
        }

        public string OriginPlace
        {
            get { return SheetSerialCommon.KeyToValue(_OriginPlace); }
        }

        public int GotoType
        {
            get { return _GotoType; }
        }

        public string LegacyState
        {
            get { return SheetSerialCommon.KeyToValue(_LegacyState); }
        }

        public int SortWeight
        {
            get { return _SortWeight; }
        }

    }
}
