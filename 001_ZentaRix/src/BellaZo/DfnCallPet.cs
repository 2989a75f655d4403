/*
 * Defines sheet records for pet calls, exchanges and dungeon inspire entries. Each record is a
 * SheetDfn whose Serial override moves its fields through a MemStream in a fixed order. The list
 * classes DfnCallPetList, DfnExchangeList and DfnInspireList pass their arrays to
 * SheetSerialCommon.SerialList with the element type as the generic argument. Inspire data nests
 * two levels deep: DfnInspireList holds DfnDungeonInspire entries, and each of those holds
 * DfnInspire rows. Getters return stored numbers and arrays as they are, while every single-string
 * getter passes its raw key through SheetSerialCommon.KeyToValue on each read.
 */
using UnityEngine;
using ZenraLix;

namespace BellaZo
{
	/// <summary>
	/// One row of the pet-call sheet. The fields are declared in the same order Serial visits them,
	/// but only the Serial order defines how the row sits in the stream.
	/// </summary>
	public class DfnCallPet : SheetDfn
    {
		private Common.TCallType _CallType;

		private string _Description;

		private int _FreeCallTimes;

		private int _FreeCallCD;

		private string _ConsumeMoneyType;

		private int _ConsumePrice;

		private string _CallPetTable;

		private string[] _ShowTable;

		public DfnCallPet()
        {
        }

		/// <summary>
		/// The call order is the record layout. Moving, adding or removing a call shifts every
		/// later field, so the rest of this row, and any rows after it in a list, would be misread.
		/// </summary>
		public override void Serial(ref MemStream memStream)
        {
            // This is the only field assigned from a return value rather than passed by ref.
            // SerialEnum's result is cast to int and then to Common.TCallType before it is stored.
            _CallType = (Common.TCallType)((int)SheetSerialCommon.SerialEnum(ref memStream));

            SheetSerialCommon.SerialString(ref memStream, ref _Description, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref _FreeCallTimes);
            SheetSerialCommon.SerialInt32(ref memStream, ref _FreeCallCD);
            SheetSerialCommon.SerialString(ref memStream, ref _ConsumeMoneyType, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref _ConsumePrice);
            SheetSerialCommon.SerialString(ref memStream, ref _CallPetTable, true);
            // ShowTable is a plain string array with no per-element KeyToValue lookup, and it
            // closes the row.
            SheetSerialCommon.SerialList(ref memStream, ref _ShowTable);
        }

		public Common.TCallType CallType 
		{
			get 
			{
				return _CallType;
			}
		}

		public string Description 
		{
			get 
			{
				// The KeyToValue lookup runs on every get, not once at load, so the raw key stays
				// in _Description and repeated reads repeat the conversion.
				return SheetSerialCommon.KeyToValue(_Description);
			}
		}

		public int FreeCallTimes 
		{
			get 
			{
				return _FreeCallTimes;
			}
		}

		public int FreeCallCD 
		{
			get 
			{
				return _FreeCallCD;
			}
		}

		public string ConsumeMoneyType 
		{
			get 
			{
				return SheetSerialCommon.KeyToValue(_ConsumeMoneyType);
			}
		}

		public int ConsumePrice 
		{
			get 
			{
				return _ConsumePrice;
			}
		}

		public string CallPetTable 
		{
			get 
			{
				return SheetSerialCommon.KeyToValue(_CallPetTable);
			}
		}

		/// <summary>
		/// Returns the stored array itself, so a caller that writes into it changes what every
		/// later reader of this row sees.
		/// </summary>
		public string[] ShowTable 
		{
			get 
			{
				return _ShowTable;
			}
		}

    }

    /// <summary>
    /// Container for the whole pet-call sheet. Its stream layout is just the one list of DfnCallPet
    /// rows.
    /// </summary>
    public class DfnCallPetList : SheetDfn
    {
		private DfnCallPet[] _CallPetInfoList;

		public DfnCallPetList()
        {
        }

		public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialList<DfnCallPet>(ref memStream, ref _CallPetInfoList);
        }

		public DfnCallPet[] CallPetInfoList 
		{
			get 
			{
				return _CallPetInfoList;
			}
		}
    }

    /// <summary>
    ///兑换表
    /// </summary>
    public class DfnExchange : SheetDfn
    {
        /// <summary>
        /// ItemSheet
        /// </summary>
		private string _ItemSheet;

        /// <summary>
        /// SpecialDebrisSheet
        /// </summary>
		private string _SpecialDebrisSheet;

        /// <summary>
        /// SpecialDebrisCount
        /// </summary>
		private int _SpecialDebrisCount;

        /// <summary>
        /// Visited right after _SpecialDebrisCount as a second Int32. Because both have the same
        /// type, swapping their Serial calls would not fail; it would silently exchange their
        /// values.
        /// </summary>
        private int _SpecialDebrisMinCount;
        

        /// <summary>
        /// CommonDebris
        /// </summary>
		private string[] _CommonDebris;

        /// <summary>
        /// Description
        /// </summary>
		private string _Description;

		public DfnExchange()
        {
        }

		/// <summary>
		/// Order here is the layout: two sheet keys, the two debris counts, the common debris
		/// array, then the description.
		/// </summary>
		public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref _ItemSheet, true);
            SheetSerialCommon.SerialString(ref memStream, ref _SpecialDebrisSheet, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref _SpecialDebrisCount);
            SheetSerialCommon.SerialInt32(ref memStream, ref _SpecialDebrisMinCount);
            SheetSerialCommon.SerialList(ref memStream, ref _CommonDebris);
            SheetSerialCommon.SerialString(ref memStream, ref _Description, true);
        }

		public string ItemSheet 
		{
			get 
			{
				return SheetSerialCommon.KeyToValue(_ItemSheet);
			}
		}

		public string SpecialDebrisSheet 
		{
			get 
			{
				return SheetSerialCommon.KeyToValue(_SpecialDebrisSheet);
			}
		}

		public int SpecialDebrisCount 
		{
			get 
			{
				return _SpecialDebrisCount;
			}
		}

		public int SpecialDebrisMinCount 
		{
			get 
			{
				return _SpecialDebrisMinCount;
			}
		}

		/// <summary>
		/// Returned as stored, with no KeyToValue lookup on its elements, unlike the single-string
		/// getters in this class.
		/// </summary>
		public string[] CommonDebris 
		{
			get 
			{
				return _CommonDebris;
			}
		}

		public string Description 
		{
			get 
			{
				return SheetSerialCommon.KeyToValue(_Description);
			}
		}

    }


	/// <summary>
	///兑换表列表
	/// </summary>
    public class DfnExchangeList : SheetDfn
    {
        /// <summary>
        /// 兑换表列表
        /// </summary>
		private DfnExchange[] _ExchangeList;

		public DfnExchangeList()
        {
        }

		public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialList<DfnExchange>(ref memStream, ref _ExchangeList);
        }

		public DfnExchange[] ExchangeList 
		{
			get 
			{
				return _ExchangeList;
			}
		}
    }

    /// <summary>
    /// One inspire option: a price, a money-type key, a skill-sheet key, a UInt32 target type and a
    /// description key, visited in that order.
    /// </summary>
    public class DfnInspire : SheetDfn
    {
        private int _MoneyPrice;

        private string _MoneyType;

        private string _SkillSheet;

        /// <summary>
        /// Named _TargerType here but exposed as TargetType. It is the only UInt32 in this record
        /// and sits between the skill-sheet key and the description.
        /// </summary>
        private uint _TargerType;

        private string _Description;
        public DfnInspire()
        {
        }

        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream, ref _MoneyPrice);
            SheetSerialCommon.SerialString(ref memStream, ref _MoneyType, true);
            SheetSerialCommon.SerialString(ref memStream, ref _SkillSheet, true);
            SheetSerialCommon.SerialUInt32(ref memStream, ref _TargerType);
            SheetSerialCommon.SerialString(ref memStream, ref _Description, true);
        }

        public int MoneyPrice 
        {
            get
            {
                return _MoneyPrice;
            }
        }

        public string MoneyType 
        {
            get
            {
                return SheetSerialCommon.KeyToValue(_MoneyType);
            }
        }

        public string SkillSheet 
        {
            get
            {
                return SheetSerialCommon.KeyToValue(_SkillSheet); 
            }
        }

        public uint TargetType 
        {
            get
            {
                return _TargerType;
            }
        }

        public string Description 
        {
            get
            {
                return SheetSerialCommon.KeyToValue(_Description);
            }
        }
        
    }
    /// <summary>
    /// Groups the inspire rows of one dungeon. Serial visits the name key before the DfnInspire
    /// list, so the list starts right after the name.
    /// </summary>
    public class DfnDungeonInspire : SheetDfn 
    {

        private string _DgName;

        private DfnInspire[] _InspireInfoList;
        public DfnDungeonInspire()
        {
        }

        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref _DgName, true);
            SheetSerialCommon.SerialList<DfnInspire>(ref memStream, ref _InspireInfoList);

        }
        public string DgName 
        {
            get
            {
                return SheetSerialCommon.KeyToValue(_DgName);
            }
        }

        public DfnInspire[] InspireInfoList 
        {
            get
            {
                return _InspireInfoList;
            }
        }

    }
    /// <summary>
    /// Top of the inspire tree. Each element carries its own dungeon name and its own inspire list.
    /// </summary>
    public class DfnInspireList : SheetDfn 
    {
        private DfnDungeonInspire[] _InspireList;

        public DfnInspireList()
        {
        }

        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialList<DfnDungeonInspire>(ref memStream, ref _InspireList);
        }

        public DfnDungeonInspire[] InspireList
        {
            get 
            {
                return _InspireList;
            }
        }
        
    }
}
