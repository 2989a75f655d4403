/*
 * Declares sheet record types that derive from SheetDfn and override Serial. Each Serial call
 * works on a shared MemStream and passes the record's fields, mostly by reference, to
 * SheetSerialCommon helpers one after another. The order of those calls is the record's layout in
 * the stream, so moving, adding or removing a call shifts every later field of that record and of
 * any record that contains it. SerialDfn handles a single nested child and SerialList<T> handles
 * an array of children, so one Serial call on a table type such as the gem, combine, item or pet
 * tables walks its whole tree. After Serial has run, read-only properties expose the fields, and
 * most string properties pass the stored value through SheetSerialCommon.KeyToValue rather than
 * returning it as stored.
 */
using BellaZo;

namespace BellaZo
{
	/// <summary>
	/// Record of an Int32 level and a string. Unlike most string properties in this document,
	/// BreakDungeonSheetName returns the stored string with no KeyToValue call.
	/// </summary>
	public class DfnBreakItem : SheetDfn
	{
		private int _BreakLevel;
		private string _BreakDungeonSheetName;

		/// <summary>
		/// The Int32 comes before the string in the stream, and any code that lays out this record
		/// depends on that order.
		/// </summary>
		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialInt32(ref memStream, ref _BreakLevel);
			SheetSerialCommon.SerialString(ref memStream, ref _BreakDungeonSheetName, true);
		}

		public int BreakLevel
		{
			get { return _BreakLevel; }
		}

		public string BreakDungeonSheetName
		{
			get { return _BreakDungeonSheetName; }
		}
	}

	/// <summary>
	/// Holds an unsigned difficulty value and a dungeon name. The DungeonName property returns the
	/// stored string directly, with no KeyToValue lookup.
	/// </summary>
	public class DfnDgWithDifficulty : SheetDfn
	{
		private uint _DungeonDiff;
		private string _DungeonName;

		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			// The UInt32 precedes the string in the stream, which is the reverse of the order of
			// the properties below.
			SheetSerialCommon.SerialUInt32(ref memStream, ref _DungeonDiff);
			SheetSerialCommon.SerialString(ref memStream, ref _DungeonName, true);
		}

		public string DungeonName
		{
			get { return _DungeonName; }
		}
		public uint DungeonDiff
		{
			get { return _DungeonDiff; }
		}
	}


	/// <summary>
	/// The three descriptive strings are run through KeyToValue on each get. ActivityList hands out
	/// the serialized array itself, so a caller that edits its elements changes what every later
	/// reader of this record sees.
	/// </summary>
	public class DfnDGActivity : SheetDfn
	{
		private string _SeekListName;
		private string _SeekListDesc;
		private string _SeekLevelDesc;
		private string[] _ActivityList;

		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialString(ref memStream, ref _SeekListName, true);
			SheetSerialCommon.SerialString(ref memStream, ref _SeekListDesc, true);
			SheetSerialCommon.SerialString(ref memStream, ref _SeekLevelDesc, true);
			// SerialList is called here without an explicit type argument, so the element type
			// comes from the string[] field.
			SheetSerialCommon.SerialList(ref memStream, ref _ActivityList);
		}

		public string SeekListName
		{
			get { return SheetSerialCommon.KeyToValue(_SeekListName); }
		}
		public string SeekListDesc
		{
			get { return SheetSerialCommon.KeyToValue(_SeekListDesc); }
		}
		public string SeekLevelDesc
		{
			get { return SheetSerialCommon.KeyToValue(_SeekLevelDesc); }
		}
		public string[] ActivityList
		{
			get { return _ActivityList; }
		}

	}

	/// <summary>
	/// Wraps an array of DfnAttackListEntry records that is serialized in one SerialList&lt;T&gt;
	/// call, with no other fields before or after it.
	/// </summary>
	public class DfnAttackList : SheetDfn
	{
		private DfnAttackListEntry[] _Attacks;

		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialList<DfnAttackListEntry>(ref memStream, ref _Attacks);
		}

		public DfnAttackListEntry[] Attacks
		{
			get { return _Attacks; }
		}
	}

	/// <summary>
	/// Holds a fixed block of brick strings, then an effect type key, a numeric range and four
	/// settings stored as strings.
	/// </summary>
	public class DfnPhrase : SheetDfn
	{
		private string[] _Bricks;
		private string _EffectType;
		private double _RangeMin;
		private double _RangeMax;
		private string _UsableByPlayer;
		private string _Castable;
		private string _ShowInActionProgression;
		private string _ShowInAPOnlyIfLearnt;

		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			// Serial replaces _Bricks with a fresh 100-slot array on every call, and this loop
			// reads no count first. The stream must therefore hold exactly 100 brick strings, and
			// unused slots still take one string entry each. Changing 100 changes how many strings
			// are consumed and misaligns _EffectType and everything after it.
			_Bricks = new string[100];
			for (int i = 0; i < _Bricks.Length; i++)
			{
				// Each array element is passed by reference, so the helper can store straight into
				// that slot.
				SheetSerialCommon.SerialString(ref memStream, ref _Bricks[i], true);
			}
			SheetSerialCommon.SerialString(ref memStream, ref _EffectType, true);
			// RangeMin and RangeMax are doubles that follow the effect type string. This class
			// does not enforce any order between the two values.
			SheetSerialCommon.SerialDouble(ref memStream, ref _RangeMin);
			SheetSerialCommon.SerialDouble(ref memStream, ref _RangeMax);
			SheetSerialCommon.SerialString(ref memStream, ref _UsableByPlayer, true);
			SheetSerialCommon.SerialString(ref memStream, ref _Castable, true);
			SheetSerialCommon.SerialString(ref memStream, ref _ShowInActionProgression, true);
			SheetSerialCommon.SerialString(ref memStream, ref _ShowInAPOnlyIfLearnt, true);
		}

		/// <summary>
		/// Returns all 100 slots as stored, with no KeyToValue call, unlike the string properties
		/// that follow.
		/// </summary>
		public string[] Bricks
		{
			get { return _Bricks; }
		}

		public string EffectType
		{
			get { return SheetSerialCommon.KeyToValue(_EffectType); }
		}

		public double RangeMin
		{
			get { return _RangeMin; }
		}

		public double RangeMax
		{
			get { return _RangeMax; }
		}

		/// <summary>
		/// This setting and the three after it are kept as strings, not bools, and each get returns
		/// the result of KeyToValue. Callers therefore compare that result rather than test a flag.
		/// </summary>
		public string UsableByPlayer
		{
			get { return SheetSerialCommon.KeyToValue(_UsableByPlayer); }
		}

		public string Castable
		{
			get { return SheetSerialCommon.KeyToValue(_Castable); }
		}

		public string ShowInActionProgression
		{
			get { return SheetSerialCommon.KeyToValue(_ShowInActionProgression); }
		}

		public string ShowInAPOnlyIfLearnt
		{
			get { return SheetSerialCommon.KeyToValue(_ShowInAPOnlyIfLearnt); }
		}


	}

	/// <summary>
	/// Combines four nested records, each serialized as a whole by SerialDfn&lt;T&gt; in the order
	/// config, basic, client, skill UI.
	/// </summary>
	public class DfnBrick : SheetDfn
	{
		private DfnBrickConfig _Config;
		private DfnBrickBasic _Basics;
		private DfnBrickClient _Client;
		private DfnBrickSkillUI _SkillUI;

		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			// Each SerialDfn<T> call runs the child's full layout before the next call starts. A
			// change to any child type's Serial therefore moves the start of every later child.
			SheetSerialCommon.SerialDfn<DfnBrickConfig>(ref memStream, ref _Config);
			SheetSerialCommon.SerialDfn<DfnBrickBasic>(ref memStream, ref _Basics);
			SheetSerialCommon.SerialDfn<DfnBrickClient>(ref memStream, ref _Client);
			SheetSerialCommon.SerialDfn<DfnBrickSkillUI>(ref memStream, ref _SkillUI);
		}

		public DfnBrickConfig Config
		{
			get { return _Config; }
		}

		/// <summary>
		/// Basics is the only property in this document with a setter. Replacing it swaps the child
		/// record this brick exposes but leaves the other three children as they were.
		/// </summary>
		public DfnBrickBasic Basics
		{
			get { return _Basics; }
			set { _Basics = value; }
		}

		public DfnBrickClient Client
		{
			get { return _Client; }
		}


		public DfnBrickSkillUI SkillUI
		{
			get { return _SkillUI; }
		}
		
		
	}

	/// <summary>
	/// Six effect strings in a fixed sequence, each kept in its own field rather than an array and
	/// each resolved through KeyToValue when read.
	/// </summary>
	public class DfnSpecialEffect : SheetDfn
	{
		private string _Effect1;
		private string _Effect2;
		private string _Effect3;
		private string _Effect4;
		private string _Effect5;
		private string _Effect6;

		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialString(ref memStream, ref _Effect1, true);
			SheetSerialCommon.SerialString(ref memStream, ref _Effect2, true);
			SheetSerialCommon.SerialString(ref memStream, ref _Effect3, true);
			SheetSerialCommon.SerialString(ref memStream, ref _Effect4, true);
			SheetSerialCommon.SerialString(ref memStream, ref _Effect5, true);
			SheetSerialCommon.SerialString(ref memStream, ref _Effect6, true);
		}

		public string Effect1
		{
			get { return SheetSerialCommon.KeyToValue(_Effect1); }
		}
		public string Effect2
		{
			get { return SheetSerialCommon.KeyToValue(_Effect2); }
		}
		public string Effect3
		{
			get { return SheetSerialCommon.KeyToValue(_Effect3); }
		}
		public string Effect4
		{
			get { return SheetSerialCommon.KeyToValue(_Effect4); }
		}
		public string Effect5
		{
			get { return SheetSerialCommon.KeyToValue(_Effect5); }
		}
		public string Effect6
		{
			get { return SheetSerialCommon.KeyToValue(_Effect6); }
		}
	}
		

	/// <summary>
	/// Five strings serialized in declaration order. Four of the properties return KeyToValue of
	/// the stored key.
	/// </summary>
	public class DfnMaterial : SheetDfn
	{
		private string _UIName;
		private string _MaterailMesh;
		private string _MaterialColor;
		private string _MaterailType;
		private string _Fx;

		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialString(ref memStream, ref _UIName, true);
			SheetSerialCommon.SerialString(ref memStream, ref _MaterailMesh, true);
			SheetSerialCommon.SerialString(ref memStream, ref _MaterialColor, true);
			SheetSerialCommon.SerialString(ref memStream, ref _MaterailType, true);
			SheetSerialCommon.SerialString(ref memStream, ref _Fx, true);
		}

		public string UIName
		{
			get { return SheetSerialCommon.KeyToValue(_UIName); }
		}
		public string MaterailMesh
		{
			get { return SheetSerialCommon.KeyToValue(_MaterailMesh); }
		}
		public string MaterialColor
		{
			get { return SheetSerialCommon.KeyToValue(_MaterialColor); }
		}
		public string MaterailType
		{
			get { return SheetSerialCommon.KeyToValue(_MaterailType); }
		}
		/// <summary>
		/// Fx skips KeyToValue, so it yields exactly what Serial stored.
		/// </summary>
		public string Fx
		{
			get { return _Fx; }
		}
	}

	/// <summary>
	/// One material key plus an Int32 count, used as the element type of DfnCombineDesigner2's
	/// material list.
	/// </summary>
	public class DfnMaterialList : SheetDfn
	{
		/// <summary>
		/// These fields are public, so callers can read or overwrite the raw key and the count
		/// directly, whereas the Material property goes through KeyToValue.
		/// </summary>
		public string _Material;
		public int _Count;

		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialString(ref memStream, ref _Material, true);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Count);
		}

		public string Material
		{
			get{return SheetSerialCommon.KeyToValue(_Material);}
		}
		public int Count
		{
			get { return _Count; }
		}
	}

	/// <summary>
	/// One combine entry: cost, target, a nested material list, designer strings, an ID, then
	/// target class, level, weight and role.
	/// </summary>
	public class DfnCombineDesigner2 : SheetDfn
	{
		private string _CostMoneyType;
		private int _Cost;
		private string _Target;
		private string _Designer;
		private string _Legacyitem;
		private int _ID;
		private string _DesignerName;
		private string _DesignerType;
		private DfnMaterialList[] _MaterialList;
		private Common.TItemClass _TargetClass;
		private int _TargetLevel;
		private int _TargetWeight;
		private uint _Role;

		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialString(ref memStream, ref _CostMoneyType, true);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Cost);
			SheetSerialCommon.SerialString(ref memStream, ref _Target, true);
			// The material list is fourth in the stream, straight after _Target and before
			// _Designer, even though its field is declared later. SerialList<T> consumes the whole
			// list before the next string is serialized.
			SheetSerialCommon.SerialList<DfnMaterialList>(ref memStream, ref _MaterialList);
			SheetSerialCommon.SerialString(ref memStream, ref _Designer, true);
			SheetSerialCommon.SerialString(ref memStream, ref _Legacyitem, true);
			SheetSerialCommon.SerialInt32(ref memStream, ref _ID);
			SheetSerialCommon.SerialString(ref memStream, ref _DesignerName, true);
			SheetSerialCommon.SerialString(ref memStream, ref _DesignerType, true);
			// The enum is taken from SerialEnum's return value and cast to Common.TItemClass.
			// Unlike the other fields it is not passed by reference, so this field receives a
			// value but is never handed to the stream.
			_TargetClass = (Common.TItemClass)SheetSerialCommon.SerialEnum(ref memStream);
			SheetSerialCommon.SerialInt32(ref memStream, ref _TargetLevel);
			SheetSerialCommon.SerialInt32(ref memStream, ref _TargetWeight);
			SheetSerialCommon.SerialUInt32(ref memStream, ref _Role);
		}

		public string CostMoneyType
		{
			get { return SheetSerialCommon.KeyToValue(_CostMoneyType); }
		}
		public int Cost
		{
			get { return _Cost; }
		}
		public string Target
		{
			get { return SheetSerialCommon.KeyToValue(_Target); }
		}

		public string Designer
		{
			get { return SheetSerialCommon.KeyToValue(_Designer); }
		}
		public string Legacyitem
		{
			get { return SheetSerialCommon.KeyToValue(_Legacyitem); }
		}
		public int ID
		{
			get { return _ID; }
		}

		public string DesignerName
		{
			get { return SheetSerialCommon.KeyToValue(_DesignerName); }
		}
		public string DesignerType
		{
			get { return SheetSerialCommon.KeyToValue(_DesignerType); } 
		}
		public DfnMaterialList[] MaterialList
		{
			get { return _MaterialList; }
		}
		public Common.TItemClass TargetClass
		{
			get { return _TargetClass; }
		}

		public int TargetLevel
		{
			get { return _TargetLevel; }
		}

		public int TargetWeight
		{
			get { return _TargetWeight; }
		}

		/// <summary>
		/// Exposes _Role, the UInt32 serialized last, under the name TargetRole.
		/// </summary>
		public uint TargetRole
		{
			get { return _Role; }
		}
	}


	/// <summary>
	/// Top-level list of DfnCombineDesigner2 entries, serialized by a single SerialList&lt;T&gt;
	/// call.
	/// </summary>
	public class DfnCombineTable2 : SheetDfn
	{
		private DfnCombineDesigner2[] _EquipCombine;

		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialList<DfnCombineDesigner2>(ref memStream, ref _EquipCombine);
		}

		public DfnCombineDesigner2[] EquipCombine
		{
			get { return _EquipCombine; }
		}
	}


	/// <summary>
	/// Smaller combine entry with only an ID and a display name key. Here the Int32 comes first,
	/// whereas in DfnCombineDesigner2 the ID follows several strings.
	/// </summary>
	public class DfnCombineDesigner : SheetDfn
	{
		private int _ID;
		private string _ShowName;

		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialInt32(ref memStream, ref _ID);
			SheetSerialCommon.SerialString(ref memStream, ref _ShowName, true);
		}

		public int ID
		{
			get { return _ID; }
		}
		public string ShowName
		{
			get { return SheetSerialCommon.KeyToValue(_ShowName); }
		}
	}


	/// <summary>
	/// Table of DfnCombineDesigner entries. It shares the EquipCombine property name with
	/// DfnCombineTable2, but its elements use the two-field layout.
	/// </summary>
	public class DfnCombineTable : SheetDfn
	{
		private DfnCombineDesigner[] _EquipCombine;

		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialList<DfnCombineDesigner>(ref memStream, ref _EquipCombine);
		}

		public DfnCombineDesigner[] EquipCombine
		{
			get { return _EquipCombine; }
		}
	}

	//GemCompose
	public class DfnGemCompose : SheetDfn
	{
		private string _MoneyType;
		private int _Cost;
		private int _Level;
		private int _MaterialCount;
		private int _LingQi;

		/// <summary>
		/// The stream order is money type key, cost, level, material count, then _LingQi. Only
		/// moneyType goes through KeyToValue, and the lower-case properties return the other values
		/// as stored.
		/// </summary>
		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialString(ref memStream, ref _MoneyType, true);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Cost);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Level);
			SheetSerialCommon.SerialInt32(ref memStream, ref _MaterialCount);
			SheetSerialCommon.SerialInt32(ref memStream, ref _LingQi);
		}

		public string moneyType
		{
			get { return SheetSerialCommon.KeyToValue(_MoneyType); }
		}
		public int cost
		{
			get { return _Cost; }
		}
		public int level
		{
			get { return _Level; }
		}
	    public int materialCount
        {
            get { return _MaterialCount; }
        }
        public int lingQi
        {
            get { return _LingQi; }
        }
	}

	//GemEnchase
	public class DfnGemEnchase : SheetDfn
	{
		private string _MoneyType;
		private int _Cost;
		private int _Level;
		private int _LingQi;

		/// <summary>
		/// The layout is a money type key followed by three Int32 values, the same as DfnGemRemove
		/// and the same as DfnGemCompose without the material count.
		/// </summary>
		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialString(ref memStream, ref _MoneyType, true);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Cost);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Level);
			SheetSerialCommon.SerialInt32(ref memStream, ref _LingQi);
		}

		public string moneyType
		{
			get { return SheetSerialCommon.KeyToValue(_MoneyType); }
		}
		public int cost
		{
			get { return _Cost; }
		}
		public int level
		{
			get { return _Level; }
		}
	    public int lingQi
	    {
	        get { return _LingQi; }
	    }
	}
	
	//GemExcavate
	public class DfnGemExcavate : SheetDfn
	{
		private int _Index;
		private string _Material;
		private int _Count;
		private string _MoneyType;
		private int _Cost;
		private int _Level;

		/// <summary>
		/// Starts with an Int32 index and a material key with its count, then money type, cost and
		/// level. Its layout therefore differs from the other gem records even where the field
		/// names match.
		/// </summary>
		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialInt32(ref memStream, ref _Index);
			SheetSerialCommon.SerialString(ref memStream, ref _Material, true);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Count);
			SheetSerialCommon.SerialString(ref memStream, ref _MoneyType, true);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Cost);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Level);
		}

		public int index
		{
			get { return _Index; }
		}
		public string strMaterial
		{
			get { return SheetSerialCommon.KeyToValue(_Material); }
		}

		public int count
		{
			get { return _Count; }
		}
		public string moneyType
		{
			get { return SheetSerialCommon.KeyToValue(_MoneyType); }
		}
		public int cost
		{
			get { return _Cost; }
		}
		public int level
		{
			get { return _Level; }
		}
	}

	//GemRemove
	public class DfnGemRemove : SheetDfn
	{
		private string _MoneyType;
		private int _Cost;
		private int _Level;
		private int _LingQi;

		/// <summary>
		/// This layout is the same as DfnGemEnchase, but each class owns its own Serial, so
		/// changing one leaves the other unchanged.
		/// </summary>
		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialString(ref memStream, ref _MoneyType, true);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Cost);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Level);
			SheetSerialCommon.SerialInt32(ref memStream, ref _LingQi);
		}

		public string moneyType
		{
			get { return SheetSerialCommon.KeyToValue(_MoneyType); }
		}
		public int cost
		{
			get { return _Cost; }
		}
		public int level
		{
			get { return _Level; }
		}
        public int lingQi
        {
            get { return _LingQi; }
        }
    }

    //GemTransform
    public class DfnGemTransform : SheetDfn
	{
		private string _MoneyType;
		private int _Cost;
		private int _Level;
		private int _LingQi;
		private string[] _OtherGem;

		/// <summary>
		/// The same four leading values as DfnGemEnchase, followed by an array of other gem strings
		/// read by SerialList.
		/// </summary>
		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialString(ref memStream, ref _MoneyType, true);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Cost);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Level);
			SheetSerialCommon.SerialInt32(ref memStream, ref _LingQi);
			SheetSerialCommon.SerialList(ref memStream, ref _OtherGem);
		}

		public string moneyType
		{
			get { return SheetSerialCommon.KeyToValue(_MoneyType); }
		}
		public int cost
		{
			get { return _Cost; }
		}
		public int level
		{
			get { return _Level; }
		}
	    public int lingQi
	    {
	        get { return _LingQi; }
	    }
        public string[] otherGem
        {
            get { return _OtherGem; }
        }
    }

	//GemType
	public class DfnGemType : SheetDfn
	{
		private Common.TGemType _GemType;

		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			// The whole record is one enum value taken from SerialEnum and cast to
			// Common.TGemType.
			_GemType = (Common.TGemType)SheetSerialCommon.SerialEnum(ref memStream);
		}

		public Common.TGemType gemType
		{
			get { return _GemType; }
		}
	}

	//GemLocation
	public class DfnGemLocation : SheetDfn
	{
		private Common.TGemSlotType _GemSlotType;
		private string _Atlas;
		private string _Sprite;
		private int[] _GemTypeList;
		private string _Info;

		/// <summary>
		/// The slot type enum comes first and the int list second, before the atlas, sprite and
		/// info strings. This is not the order in which the fields are declared.
		/// </summary>
		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			_GemSlotType = (Common.TGemSlotType)SheetSerialCommon.SerialEnum(ref memStream);
			SheetSerialCommon.SerialList(ref memStream, ref _GemTypeList);
			SheetSerialCommon.SerialString(ref memStream, ref _Atlas, true);
			SheetSerialCommon.SerialString(ref memStream, ref _Sprite, true);
			SheetSerialCommon.SerialString(ref memStream, ref _Info, true);
		}

		public Common.TGemSlotType gemSlotType
		{
			get { return _GemSlotType; }
		}
		/// <summary>
		/// Holds plain ints, not Common.TGemType values, so a caller comparing them with
		/// DfnGemType.gemType must cast one side.
		/// </summary>
		public int[] gemTypeList
		{
			get { return _GemTypeList; }
		}
		public string atlas
		{
			get { return SheetSerialCommon.KeyToValue(_Atlas); }
		}
		public string sprite
		{
			get { return SheetSerialCommon.KeyToValue(_Sprite); }
		}
		public string locationInfo
		{
			get { return SheetSerialCommon.KeyToValue(_Info); }
		}
	}
	
	//宝石表
	public class DfnGemRule : SheetDfn
	{
		private DfnGemCompose[] _GemComposeList;
		private DfnGemEnchase[] _GemEnchaseList;
		private DfnGemExcavate[] _GemExcavateList;
		private DfnGemRemove[] _GemRemoveList;
		private DfnGemTransform[] _GemTransformList;
		private DfnGemLocation[] _GemLocationList;

		/// <summary>
		/// The lists are serialized as compose, transform, excavate, enchase, remove, location,
		/// which differs from both the field and the property order. Any new list must be placed to
		/// match the stream, not the declarations.
		/// </summary>
		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialList<DfnGemCompose>(ref memStream, ref _GemComposeList);
			SheetSerialCommon.SerialList<DfnGemTransform>(ref memStream, ref _GemTransformList);
			SheetSerialCommon.SerialList<DfnGemExcavate>(ref memStream, ref _GemExcavateList);
			SheetSerialCommon.SerialList<DfnGemEnchase>(ref memStream, ref _GemEnchaseList);
			SheetSerialCommon.SerialList<DfnGemRemove>(ref memStream, ref _GemRemoveList);
			SheetSerialCommon.SerialList<DfnGemLocation>(ref memStream, ref _GemLocationList);
		}

		public DfnGemCompose[] gemComposeList
		{
			get{ return _GemComposeList;}
		}
		public DfnGemEnchase[] gemEnchaseList
		{
			get{ return _GemEnchaseList;}
		}
		public DfnGemExcavate[] gemExcavateList
		{
			get{ return _GemExcavateList;}
		}
		public DfnGemRemove[] gemRemoveList
		{
			get{ return _GemRemoveList;}
		}
		public DfnGemTransform[] gemTransformList
		{
			get{ return _GemTransformList;}
		}
		public DfnGemLocation[] gemLocationList
		{
			get{ return _GemLocationList;}
		}
	}

	/// <summary>
	/// One consume option: an unsigned type code followed by three message keys that the properties
	/// resolve through KeyToValue.
	/// </summary>
	public class DfnConsume : SheetDfn
	{
		private uint _ConsumeType;
		private string _Confirm;
		private string _ConsumeTip;
		private string _CanNotAffordTip;

		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialUInt32(ref memStream, ref _ConsumeType);
			SheetSerialCommon.SerialString(ref memStream, ref _Confirm, true);
			SheetSerialCommon.SerialString(ref memStream, ref _ConsumeTip, true);
			SheetSerialCommon.SerialString(ref memStream, ref _CanNotAffordTip, true);
		}

		public uint ConsumeType
		{
			get { return _ConsumeType; }
		}
		public string Confirm
		{
			get { return SheetSerialCommon.KeyToValue(_Confirm); }
		}
		public string ConsumeTip
		{
			get { return SheetSerialCommon.KeyToValue(_ConsumeTip); }
		}
		public string CanNotAffordTip
		{
			get { return SheetSerialCommon.KeyToValue(_CanNotAffordTip); }
		}
	}

	public class DfnVItem : SheetDfn
	{
		private DfnConsume _MainConsume;
		private DfnConsume[] _ReplaceConsume;

		/// <summary>
		/// The main consume is read as a single nested DfnConsume and the replacement options as a
		/// list of the same type, so both share one layout.
		/// </summary>
		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialDfn<DfnConsume>(ref memStream, ref _MainConsume);
			SheetSerialCommon.SerialList<DfnConsume>(ref memStream, ref _ReplaceConsume);
		}

		public DfnConsume MainConsume
		{
			get { return _MainConsume; }
		}
		public DfnConsume[] ReplaceConsume
		{
			get { return _ReplaceConsume; }
		}
	}


	/// <summary>
	/// Pairs an Int32 consume function code with a nested DfnVItem, and the Int32 is serialized
	/// before the nested record.
	/// </summary>
	public class DfnVItemRecord : SheetDfn
	{
		private int _ConsumeFunction;
		private DfnVItem _Vitem;

		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialInt32(ref memStream, ref _ConsumeFunction);
			SheetSerialCommon.SerialDfn<DfnVItem>(ref memStream, ref _Vitem);
		}

		public int ConsumeFunction
		{
			get { return _ConsumeFunction; }
		}
		public DfnVItem Vitem
		{
			get { return _Vitem; }
		}
	}


	/// <summary>
	/// Root of the chain DfnVItemTable, DfnVItemRecord, DfnVItem, DfnConsume, so one Serial call
	/// here walks every level in turn.
	/// </summary>
	public class DfnVItemTable : SheetDfn
	{
		private DfnVItemRecord[] _List;

		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialList<DfnVItemRecord>(ref memStream, ref _List);
		}

		public DfnVItemRecord[] List
		{
			get { return _List; }
		}
	}

	//培养相关
	public class DfnPetSavvyTable : SheetDfn
	{
		/// <summary>
		/// Root list of DfnPetSavvyItem records, each of which carries its own list of
		/// DfnPetSavvyCost records.
		/// </summary>
		private DfnPetSavvyItem[] _List;

		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialList<DfnPetSavvyItem>(ref memStream, ref _List);
		}

		public DfnPetSavvyItem[] List
		{
			get { return _List; }
		}
	}

	/// <summary>
	/// One savvy level entry: three Int32 values, the cost list, then two more Int32 values.
	/// _ReturnLevel and _Grow follow a list of variable length and rely on it being consumed in
	/// full.
	/// </summary>
	public class DfnPetSavvyItem : SheetDfn
	{
		private int _SavvyLevel;
		private int _ReturnProp;
		private int _ReturnCount;
		private DfnPetSavvyCost[] _PetSavvyCost;
		private int _ReturnLevel;
		private int _Grow;

		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialInt32(ref memStream, ref _SavvyLevel);
			SheetSerialCommon.SerialInt32(ref memStream, ref _ReturnProp);
			SheetSerialCommon.SerialInt32(ref memStream, ref _ReturnCount);
			SheetSerialCommon.SerialList<DfnPetSavvyCost>(ref memStream, ref _PetSavvyCost);
			SheetSerialCommon.SerialInt32(ref memStream, ref _ReturnLevel);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Grow);
		}

		public int SavvyLevel
		{
			get { return _SavvyLevel; }
		}

		public int ReturnProp
		{
			get { return _ReturnProp; }
		}

		public int ReturnCount
		{
			get { return _ReturnCount; }
		}

		public DfnPetSavvyCost[] PetSavvyCost
		{
			get { return _PetSavvyCost; }
		}

		public int ReturnLevel
		{
			get { return _ReturnLevel; }
		}

		public int Grow
		{
			get { return _Grow; }
		}
	}

	/// <summary>
	/// A string key followed by five Int32 values. ItemName returns the stored string without
	/// KeyToValue, unlike most string properties in this document.
	/// </summary>
	public class DfnPetSavvyCost : SheetDfn
	{
		private string _ItemName;
		private int _CostMoney;
		private int _CostItem;
		private int _UpProp;
		private int _UpLevel;
		private int _Type;

		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialString(ref memStream, ref _ItemName, true);
			SheetSerialCommon.SerialInt32(ref memStream, ref _CostMoney);
			SheetSerialCommon.SerialInt32(ref memStream, ref _CostItem);
			SheetSerialCommon.SerialInt32(ref memStream, ref _UpProp);
			SheetSerialCommon.SerialInt32(ref memStream, ref _UpLevel);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Type);
		}

		public string ItemName 
		{
			get { return _ItemName; }
		}

		public int CostMoney 
		{
			get { return _CostMoney; }
		}
		public int CostItem 
		{
			get { return _CostItem; }
		}
		public int UpProp
		{
			get { return _UpProp; }
		}
		public int UpLevel
		{
			get { return _UpLevel; }
		}

		public int Type
		{
			get { return _Type; }
		}

	}

	
	/// <summary>
	/// Stores the experience values as a string array, so callers that need numbers must parse each
	/// entry themselves.
	/// </summary>
	public class DfnXpTable : SheetDfn
	{
		private string[] _Exp;

		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialList(ref memStream, ref _Exp);
		}

		public string[] Exp
		{
			get { return _Exp; }
		}
	}

    //ExpAdd
	public class DfnExpAdd : SheetDfn
	{
		/// <summary>
		/// Two unsigned values with the type serialized before the bonus. The fields use lower-case
		/// names and the properties capitalize them.
		/// </summary>
		private uint expAddType;
		private uint expBonus;

		public override void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialUInt32(ref memStream, ref expAddType);
			SheetSerialCommon.SerialUInt32(ref memStream, ref expBonus);
		}

		public uint ExpAddType
		{
			get { return expAddType; }
		}

		public uint ExpBonus
		{
			get { return expBonus; }
		}
	}
}
