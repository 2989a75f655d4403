/*
 * Describes PVE formation data as a tree. DfnFormation holds an id, text keys, a sort weight, a
 * list of DfnLevelInfo rows and a list of DfnSkillInfo rows. Each level row holds costs, an
 * upgrade limit and a list of DfnUnitInfo stat blocks. In DfnSkillInfo and DfnFormation the Serial
 * order differs from the field declarations, and the Serial body is what must match the data. Text
 * getters pass their stored keys through SheetSerialCommon.KeyToValue on each read.
 */
using ZenraLix;

namespace BellaZo
{
	/// <summary>
	/// Five Int32 stats visited in a fixed order. All share one type, so a swapped call would not
	/// fail; it would quietly assign the wrong stat.
	/// </summary>
	public class DfnUnitInfo : SheetDfn
	{
		private int _Constitution;

		private int _Energy;

		private int _Strength;

		private int _Intelligence;

		private int _Dexterity;

		public DfnUnitInfo()
        {
        }

		public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream, ref _Constitution);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Energy);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Strength);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Intelligence);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Dexterity);
        }

		public int Constitution 
		{
			get 
			{
				return _Constitution;
			}
		}

		public int Energy 
		{
			get 
			{
				return _Energy;
			}
		}

		public int Strength 
		{
			get 
			{
				return _Strength;
			}
		}

		public int Intelligence 
		{
			get 
			{
				return _Intelligence;
			}
		}

		public int Dexterity 
		{
			get 
			{
				return _Dexterity;
			}
		}
	}

    public class DfnLevelInfo : SheetDfn
    {
        /// <summary>
        /// 非绑定铜钱的升级消耗的
        /// </summary>
        private int _UnBoundMoney;
        
        private int _ZhenQI;
        
        private int _UpgradeLimit;

        private DfnUnitInfo[] _UnitList;

        public DfnLevelInfo()
        {
        }

        /// <summary>
        /// Money, ZhenQi and the upgrade limit come before the unit list, so the unit entries start
        /// only after those three Int32 values.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream, ref _UnBoundMoney);
            SheetSerialCommon.SerialInt32(ref memStream, ref _ZhenQI);
            SheetSerialCommon.SerialInt32(ref memStream, ref _UpgradeLimit);
            SheetSerialCommon.SerialList<DfnUnitInfo>(ref memStream, ref _UnitList);
        }

        public int UnBoundMoney 
		{
			get 
			{
				return _UnBoundMoney;
			}
		}

		public int ZhenQi 
		{
			get 
			{
				return _ZhenQI;
			}
		}

		public int UpgradeLimit 
		{
			get 
			{
				return _UpgradeLimit;
			}
		}

		public DfnUnitInfo[] UnitList 
		{
			get 
			{
				return _UnitList;
			}
		}
    }

    public class DfnSkillInfo : SheetDfn
    {
		/// <summary>
		/// Starts as string.Empty, so the field holds a non-null value before Serial runs.
		/// </summary>
		private string _Skill = string.Empty;

		private int _ActiveStarNumber;

		private string _SkillDescription = string.Empty;

		public DfnSkillInfo()
        {
        }

		/// <summary>
		/// The star number is visited first even though _Skill is declared first. This order is the
		/// layout, so keep it.
		/// </summary>
		public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream, ref _ActiveStarNumber);
            SheetSerialCommon.SerialString(ref memStream, ref _Skill, true);
            SheetSerialCommon.SerialString(ref memStream, ref _SkillDescription, true);
        }

		public int ActiveStarNumber 
		{
			get 
			{
				return _ActiveStarNumber;
			}
		}

		public string Skill 
		{
			get 
			{
				return SheetSerialCommon.KeyToValue(_Skill);
			}
		}

		public string SkillDescription 
		{
			get 
			{
				return SheetSerialCommon.KeyToValue(_SkillDescription); 
			}
		}
    }

    public class DfnFormation : SheetDfn
    {
	    private int _ID;

	    private int _SortWeight;

		private string _Name = string.Empty;

		private string _Description = string.Empty;

		private string _TypeDesc = string.Empty;

        private DfnLevelInfo[] _LevelInfoList;

		private DfnSkillInfo[] _SkillInfoList;

		public DfnFormation()
        {
        }

		/// <summary>
		/// _SortWeight is declared second but visited fifth, after the three text keys. The two
		/// lists close the record, levels before skills.
		/// </summary>
		public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream, ref _ID);
            SheetSerialCommon.SerialString(ref memStream, ref _Name, true);
            SheetSerialCommon.SerialString(ref memStream, ref _Description, true);
            SheetSerialCommon.SerialString(ref memStream, ref _TypeDesc, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref _SortWeight);
            SheetSerialCommon.SerialList<DfnLevelInfo>(ref memStream, ref _LevelInfoList);
            SheetSerialCommon.SerialList<DfnSkillInfo>(ref memStream, ref _SkillInfoList);
        }

        public int ID 
		{
			get 
			{
				return _ID;
			}
		}

		public string  Name 
		{
			get 
			{
				return SheetSerialCommon.KeyToValue(_Name);
			}
		}

		public string Description 
		{
			get 
			{
				return SheetSerialCommon.KeyToValue(_Description);
			}
		}

		public string TypeDesc 
		{
			get 
			{
				return SheetSerialCommon.KeyToValue(_TypeDesc);
			}
		}

		/// <summary>
		/// A raw number; nothing in this class sorts by it.
		/// </summary>
		public int SortWeight 
		{
			get 
			{
				return _SortWeight;
			}
		}

		/// <summary>
		/// Returns the array as stored, so a caller writing into it alters this formation for every
		/// reader.
		/// </summary>
		public DfnLevelInfo[] LevelInfoList 
		{
			get 
			{
				return _LevelInfoList;
			}
		}

		public DfnSkillInfo[] SkillInfoList 
	    {
			get 
			{
				return _SkillInfoList;
			}
		}
    }
}
