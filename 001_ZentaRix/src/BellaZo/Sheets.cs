/*
 * Defines records of sheet data that are moved through a MemStream. Each class extends SheetDfn
 * and overrides Serial, which passes its fields by reference, one after another, to
 * SheetSerialCommon helpers on the same stream. Scalars and strings have their own helpers. Nested
 * SheetDfn records go through SerialDfn, and arrays go through SerialList, so top-level records
 * such as DfnSItem, DfnCreature and DfnDungeon take in their sub-records at the points where their
 * calls name them. Read-only properties expose the fields afterwards, and many string properties
 * pass the stored key through SheetSerialCommon.KeyToValue on each read. The order of calls in
 * each Serial is the record's layout in the stream, so adding, removing or reordering a call
 * shifts every value after it.
 */
using ZenraLix;
using UnityEngine;

namespace BellaZo
{
	/// <summary>
	/// Item record made only of sub-records plus one string array; it has no logic of its own
	/// beyond Serial and the getters.
	/// </summary>
	public class DfnSItem : SheetDfn
	{
		private DfnItemBasic _ItemBasic;
		private DfnItemMagicWeaponExp _ItemMagicWeaponExp;
		private DfnItem3d _Item3d;
		private DfnItemClient _ItemClient;
		private DfnItemCharacterPropMod _ItemCharacterPropModifier;
		private DfnItemMount _ItemMount;
		private DfnItemDisintegrate _ItemDis;
		private DfnItemGem _ItemGem;

		private DfnItemFashion _ItemFashion;

		private DfnItemPetBook _ItemPetBook;

		//单条强化
		private DfnItemEnchantOneCost _ItemEnchantOneCost;
		/// <summary>
		/// The only non-record member of the item; it is an array, so it goes through SerialList
		/// rather than SerialDfn.
		/// </summary>
		private string[] _SeriseItems;
		private DfnFashionTrans _ItemFashionTrans;
		private DfnItemFunction _ItemFunction;
		private DfnItemRune _ItemRune;
		private DfnItemPetSkillBook _ItemPetSkillBook;
		private DfnItemBestProperty _BestProperty;
		private DfnItemPetDrug _ItemPetDrug;

		public DfnSItem()
		{
		}

		/// <summary>
		/// The call order here is not the declaration order above. _ItemFunction comes sixth, right
		/// after _ItemCharacterPropModifier, and _SeriseItems sits between _ItemEnchantOneCost and
		/// _ItemFashionTrans. The stream follows these calls, not the field list, so a new
		/// sub-record must be placed where it occurs in the data.
		/// </summary>
		public override void Serial(ref MemStream memStream)
		{
			SheetSerialCommon.SerialDfn(ref memStream, ref _ItemBasic);
			SheetSerialCommon.SerialDfn(ref memStream, ref _ItemMagicWeaponExp);
			SheetSerialCommon.SerialDfn(ref memStream, ref _Item3d);
			SheetSerialCommon.SerialDfn(ref memStream, ref _ItemClient);
			SheetSerialCommon.SerialDfn(ref memStream, ref _ItemCharacterPropModifier);
			// _ItemFunction is taken here, before _ItemMount, even though its field is declared
			// near the end of the class.
			SheetSerialCommon.SerialDfn(ref memStream, ref _ItemFunction);
			SheetSerialCommon.SerialDfn(ref memStream, ref _ItemMount);
			SheetSerialCommon.SerialDfn(ref memStream, ref _ItemDis);
			SheetSerialCommon.SerialDfn(ref memStream, ref _ItemGem);
			SheetSerialCommon.SerialDfn(ref memStream, ref _ItemFashion);
			SheetSerialCommon.SerialDfn(ref memStream, ref _ItemPetBook);
			SheetSerialCommon.SerialDfn(ref memStream, ref _ItemEnchantOneCost);
			// This is the one list call in the item; its elements are plain strings rather than
			// SheetDfn records.
			SheetSerialCommon.SerialList(ref memStream, ref _SeriseItems);
			SheetSerialCommon.SerialDfn(ref memStream, ref _ItemFashionTrans);

			// The last four sub-records follow _ItemFashionTrans in this order; _ItemPetDrug is
			// the final value of the item in the stream.
			SheetSerialCommon.SerialDfn(ref memStream, ref _ItemRune);
			SheetSerialCommon.SerialDfn(ref memStream, ref _ItemPetSkillBook);
			SheetSerialCommon.SerialDfn(ref memStream, ref _BestProperty);
			SheetSerialCommon.SerialDfn(ref memStream, ref _ItemPetDrug);
		}
		/// <summary>
		/// Getters return the stored references themselves, with no copy and no null check, so
		/// callers share the objects held by this record.
		/// </summary>
		public DfnItemBasic ItemBasic { get { return _ItemBasic; } }
		public DfnItemMagicWeaponExp ItemMagicWeaponExp { get { return _ItemMagicWeaponExp; } }
		public DfnItem3d Item3d { get { return _Item3d; } }
		public DfnItemClient ItemClient { get { return _ItemClient; } }
		public DfnItemCharacterPropMod ItemCharacterPropModifier { get { return _ItemCharacterPropModifier; } }
		public DfnItemMount ItemMount { get { return _ItemMount; } }
		public DfnItemDisintegrate ItemDis { get { return _ItemDis; } }
		public DfnItemGem ItemGem { get { return _ItemGem; } }
		public DfnItemFashion ItemFashion { get { return _ItemFashion; } }

		public DfnItemPetBook ItemPetBook { get { return _ItemPetBook; } }

		//单条强化
		public DfnItemEnchantOneCost ItemEnchantOneCost { get { return _ItemEnchantOneCost; } }
		/// <summary>
		/// Returns the array itself; writing to its elements changes the record for every other
		/// holder of it.
		/// </summary>
		public string[] SeriseItems { get { return _SeriseItems; } }

		public DfnFashionTrans ItemFashionTrans { get { return _ItemFashionTrans; } }

		public DfnItemFunction ItemFunction { get { return _ItemFunction; } }

		public DfnItemRune ItemRune { get { return _ItemRune; } }

		public DfnItemPetSkillBook ItemPetSkillBook { get { return _ItemPetSkillBook; } }

		public DfnItemBestProperty BestProperty { get { return _BestProperty; } }

		public DfnItemPetDrug ItemPetDrug { get { return _ItemPetDrug; } }
	};
	/// <summary>
	/// Pet skill book row with four scalar values taken in declaration order.
	/// </summary>
	public class DfnItemPetSkillBook : SheetDfn
	{
		private int mSkillId;
		private int mLevel;
		private uint mBookType;
		private int mCostMoney;

		public DfnItemPetSkillBook()
		{
		}

		/// <summary>
		/// Each helper takes its field by ref, so the helper must match the field's exact type.
		/// mBookType is unsigned and needs SerialUInt32, while the other three use SerialInt32;
		/// changing a field's type means changing its call too.
		/// </summary>
		public override void Serial(ref MemStream memStream)
		{
			SheetSerialCommon.SerialInt32(ref memStream, ref mSkillId);
			SheetSerialCommon.SerialInt32(ref memStream, ref mLevel);
			SheetSerialCommon.SerialUInt32(ref memStream, ref mBookType);
			SheetSerialCommon.SerialInt32(ref memStream, ref mCostMoney);
		}
		public int SkillId { get { return mSkillId; } }
		public int Level { get { return mLevel; } }
		public uint BookType { get { return mBookType; } }
		public int CostMoney { get { return mCostMoney; } }
	}

	/// <summary>
	/// Single-value record; its whole stream form is one Int32.
	/// </summary>
	public class DfnItemPetDrug : SheetDfn
	{
		private int mAddDrug;
		public DfnItemPetDrug()
		{
		}
		public override void Serial(ref MemStream memStream)
		{
			SheetSerialCommon.SerialInt32(ref memStream, ref mAddDrug);
		}
		public int AddDrug { get { return mAddDrug; } }
	};

	/// <summary>
	/// Animation effect set: four effect sub-records, then three attack animation ids, the random
	/// mode, and string and audio settings.
	/// </summary>
	public class DfnAnimationFxSet : SheetDfn
	{
		private DfnAnimationFx _Fx0;
		private DfnAnimationFx _Fx1;
		private DfnAnimationFx _Fx2;
		private DfnAnimationFx _Fx3;

		//动作Id
		private int _AtkAnim0;
		private int _AtkAnim1;
		private int _AtkAnim2;

		//随机动画模式
		private int _RandAnimMode;

		/// <summary>
		/// Stored as a string, not a bool; callers read it through the IsTotem getter, which passes
		/// it through KeyToValue.
		/// </summary>
		private string _IsTotem;

		//引导技能特效
		private int _NextSkillEffect;

		//引导特效播放自己的动作
		private string _PlayOnSelf;

		//专属特效
		private string _SpecialEffect;

		//挂载的声音
		private string _AttachedAudio;

		//最大播放时间
		private int _AudioMaxTime;

		//声音偏移量
		private double _AudioOffsetX;
		private double _AudioOffsetY;
		private double _AudioOffsetZ;

		/// <summary>
		/// The only unsigned field in this set; it is the last value that Serial takes.
		/// </summary>
		private uint _AudioStickMode;
		public DfnAnimationFxSet()
		{
		}
		/// <summary>
		/// Serial follows the declaration order exactly. The four effect records come first, and
		/// the string fields are each passed with the flag true.
		/// </summary>
		public override void Serial(ref MemStream memStream)
		{
			SheetSerialCommon.SerialDfn(ref memStream, ref _Fx0);
			SheetSerialCommon.SerialDfn(ref memStream, ref _Fx1);
			SheetSerialCommon.SerialDfn(ref memStream, ref _Fx2);
			SheetSerialCommon.SerialDfn(ref memStream, ref _Fx3);
			SheetSerialCommon.SerialInt32(ref memStream, ref _AtkAnim0);
			SheetSerialCommon.SerialInt32(ref memStream, ref _AtkAnim1);
			SheetSerialCommon.SerialInt32(ref memStream, ref _AtkAnim2);
			SheetSerialCommon.SerialInt32(ref memStream, ref _RandAnimMode);
			SheetSerialCommon.SerialString(ref memStream, ref _IsTotem, true);
			SheetSerialCommon.SerialInt32(ref memStream, ref _NextSkillEffect);
			SheetSerialCommon.SerialString(ref memStream, ref _PlayOnSelf, true);
			SheetSerialCommon.SerialString(ref memStream, ref _SpecialEffect, true);
			SheetSerialCommon.SerialString(ref memStream, ref _AttachedAudio, true);
			SheetSerialCommon.SerialInt32(ref memStream, ref _AudioMaxTime);
			// The three audio offsets are taken in X, Y, Z order, each as a double.
			SheetSerialCommon.SerialDouble(ref memStream, ref _AudioOffsetX);
			SheetSerialCommon.SerialDouble(ref memStream, ref _AudioOffsetY);
			SheetSerialCommon.SerialDouble(ref memStream, ref _AudioOffsetZ);
			SheetSerialCommon.SerialUInt32(ref memStream, ref _AudioStickMode);
		}
		public DfnAnimationFx Fx0{ get { return _Fx0; } }
		public DfnAnimationFx Fx1{ get { return _Fx1; } }
		public DfnAnimationFx Fx2{ get { return _Fx2; } }
		public DfnAnimationFx Fx3{ get { return _Fx3; } }
		public int AtkAnim0{ get { return _AtkAnim0; } }
		public int AtkAnim1{ get { return _AtkAnim1; } }
		public int AtkAnim2{ get { return _AtkAnim2; } }
		public int RandAnimMode { get { return _RandAnimMode; } }
		/// <summary>
		/// The string getters in this class call KeyToValue on the stored key on every read;
		/// nothing is cached in the fields.
		/// </summary>
		public string IsTotem { get { return SheetSerialCommon.KeyToValue(_IsTotem); } }
		public int NextSkillEffect { get { return _NextSkillEffect; } }
		public string PlayOnSelf { get { return SheetSerialCommon.KeyToValue(_PlayOnSelf); } }
		public string SpecialEffect { get { return SheetSerialCommon.KeyToValue(_SpecialEffect); } }
		public string AttachedAudio { get { return SheetSerialCommon.KeyToValue(_AttachedAudio); } }
		public int AudioMaxTime { get { return _AudioMaxTime; } }
		public double AudioOffsetX { get { return _AudioOffsetX; } }
		public double AudioOffsetY { get { return _AudioOffsetY; } }
		public double AudioOffsetZ { get { return _AudioOffsetZ; } }
		public uint AudioStickMode { get { return _AudioStickMode; } }
	};
	/// <summary>
	/// Holds only three arrays, each taken by one SerialList call in declared order: modes, then
	/// speeds, then audio.
	/// </summary>
	public class DfnEntityAnimation : SheetDfn
	{
		private DfnAnimationMode[] _Modes;
		private DfnAnimationSpeed[] _AnimationSpeed;
		private DfnAnimationAudio[] _AnimationAudio;
		public DfnEntityAnimation()
		{
		}
		/// <summary>
		/// An empty list in the data still takes its place here; the three calls must keep this
		/// order for the arrays to line up.
		/// </summary>
		public override void Serial(ref MemStream memStream)
		{
			SheetSerialCommon.SerialList(ref memStream, ref _Modes);
			SheetSerialCommon.SerialList(ref memStream, ref _AnimationSpeed);
			SheetSerialCommon.SerialList(ref memStream, ref _AnimationAudio);
		}
		public DfnAnimationMode[] Modes { get { return _Modes; } }
		public DfnAnimationSpeed[] AnimationSpeed { get { return _AnimationSpeed; } }
		public DfnAnimationAudio[] AnimationAudio { get { return _AnimationAudio; } }
	};
	/// <summary>
	/// Holds only a flat array of phrase elements; Serial is a single SerialList call.
	/// </summary>
	public class DfnPhraseTree : SheetDfn
	{
		private DfnPhraseElem[] _PhraseTreeEles;
		public DfnPhraseTree()
		{

		}
		public override void Serial(ref MemStream memStream)
		{
			SheetSerialCommon.SerialList(ref memStream, ref _PhraseTreeEles);
		}
		public DfnPhraseElem[] PhraseTreeEles { get { return _PhraseTreeEles; } }
	}
	/// <summary>
	/// Race record: three sub-records followed by the array of ground effects, which comes last in
	/// the stream.
	/// </summary>
	public class DfnRaceStats : SheetDfn
	{
		private DfnPlayerDefaultEquip _DefaultEquipment;
		private DfnBodyToBone _BodyToBone;
		private DfnEntityClient _EntityClient;
		private DfnCreature3dGroundFx[] _OtherFx;

		public DfnRaceStats()
		{
		}

		/// <summary>
		/// The three SerialDfn calls come before the list. _OtherFx is the only array and closes
		/// the record.
		/// </summary>
		public override void Serial(ref MemStream memStream)
		{
			SheetSerialCommon.SerialDfn(ref memStream, ref _DefaultEquipment);
			SheetSerialCommon.SerialDfn(ref memStream, ref _BodyToBone);
			SheetSerialCommon.SerialDfn(ref memStream, ref _EntityClient);
			SheetSerialCommon.SerialList(ref memStream, ref _OtherFx);
		}
		public DfnPlayerDefaultEquip DefaultEquipment{ get { return _DefaultEquipment; } }
		public DfnBodyToBone BodyToBone{ get { return _BodyToBone; } }
		public DfnEntityClient EntityClient{ get { return _EntityClient; } }
		public DfnCreature3dGroundFx[] OtherFx { get { return _OtherFx; } }
	};

	/// <summary>
	/// Single-string record; the string is passed with the flag true, and the getter passes it
	/// through KeyToValue.
	/// </summary>
	public class DfnFx : SheetDfn
	{
		private string _EntityType;
		public DfnFx()
		{

		}
		public override void Serial(ref MemStream memStream)
		{
			SheetSerialCommon.SerialString(ref memStream, ref _EntityType, true);
		}

		public string EntityType
		{
			get
			{
				return SheetSerialCommon.KeyToValue(_EntityType);
			}
		}
	}
	/// <summary>
	/// One row of a child loot table, holding only an item name string.
	/// </summary>
	public class DfnChildLootTableRow : SheetDfn
	{
		private string					_ItemName;

		public DfnChildLootTableRow()
		{
		}

		public override void	Serial(ref MemStream memStream)
		{
			SheetSerialCommon.SerialString(ref memStream, ref _ItemName, true);
		}

		/// <summary>
		/// Returns the stored string as is, without KeyToValue, unlike DfnFx.EntityType.
		/// </summary>
		public string		ItemName { get { return _ItemName; } }
	};

	/// <summary>
	/// Wraps the array of rows; the whole table is one SerialList call.
	/// </summary>
	public class DfnChildLootTable : SheetDfn
	{
		private DfnChildLootTableRow[]			_ChildLootTableRows;

		public DfnChildLootTable()
		{
		}

		public override void Serial(ref MemStream memStream)
		{
			SheetSerialCommon.SerialList(ref memStream, ref _ChildLootTableRows);
		}

		/// <summary>
		/// The array itself is returned, so callers see and share the same row objects.
		/// </summary>
		public DfnChildLootTableRow[] ChildLootTableRows { get { return _ChildLootTableRows; } }
	}
	/// <summary>
	/// Material record: six Int32 values, then one string, in that stream order.
	/// </summary>
	public class DfnMaterialInfo : SheetDfn
	{
		private int _HarvestStatus;
		private int _HarvestTime;
		private int _BasicScore;
		private int _CritScore;
		private int _CritRate;
		private int _PlunderCoef;
		private string _CostChildLoot;

		public DfnMaterialInfo()
		{
		}

		public override void Serial(ref MemStream memStream)
		{
			SheetSerialCommon.SerialInt32( ref memStream, ref _HarvestStatus );
			SheetSerialCommon.SerialInt32( ref memStream, ref _HarvestTime );
			SheetSerialCommon.SerialInt32( ref memStream, ref _BasicScore );
			SheetSerialCommon.SerialInt32( ref memStream, ref _CritScore );
			SheetSerialCommon.SerialInt32( ref memStream, ref _CritRate );
			SheetSerialCommon.SerialInt32( ref memStream, ref _PlunderCoef );
			SheetSerialCommon.SerialString( ref memStream, ref _CostChildLoot, true );
		}

		public int HarvestStatus { get { return _HarvestStatus; } }
		public int HarvestTime { get { return _HarvestTime; } }
		public int BasicScore { get { return _BasicScore; } }
		public int CritScore { get { return _CritScore; } }
		public int CritRate { get { return _CritRate; } }
		public int PlunderCoef { get { return _PlunderCoef; } }
		/// <summary>
		/// Returned raw: unlike the string getters elsewhere in this file, it does not go through
		/// KeyToValue.
		/// </summary>
		public string CostChildLoot { get { return _CostChildLoot; } }
	}
	/// <summary>
	/// Creature record made of sub-records, with one plain string, _EntityType, placed between
	/// _EntityClient and _VisualBone in the stream.
	/// </summary>
	public class DfnCreature : SheetDfn
	{
		private DfnCreatureBasic _Basics;
		private DfnCreature3d _3dData;
		private DfnCreatureHarvest _Harvest;
		private DfnCreatureCollision _Collision;
		private DfnCreatureProperty _Property;
		/// <summary>
		/// Uses the same DfnBodyToBone type that DfnRaceStats holds as BodyToBone.
		/// </summary>
		private DfnBodyToBone _Localisation;
		private DfnEntityClient _EntityClient;
		private string _EntityType;
		private DfnCreatureVisualBone _VisualBone;
		private DfnMaterialInfo _MaterialInfo;

		public DfnCreature()
		{
		}

		/// <summary>
		/// _EntityType is the only non-record value here, and it is eighth. Inserting a sub-record
		/// before it moves the string and everything after it.
		/// </summary>
		public override void Serial(ref MemStream memStream)
		{
			SheetSerialCommon.SerialDfn(ref memStream, ref _Basics);
			SheetSerialCommon.SerialDfn(ref memStream, ref _3dData);
			SheetSerialCommon.SerialDfn(ref memStream, ref _Harvest);
			SheetSerialCommon.SerialDfn(ref memStream, ref _Collision);
			SheetSerialCommon.SerialDfn(ref memStream, ref _Property);
			SheetSerialCommon.SerialDfn(ref memStream, ref _Localisation);
			SheetSerialCommon.SerialDfn(ref memStream, ref _EntityClient);
			SheetSerialCommon.SerialString(ref memStream, ref _EntityType, true);
			SheetSerialCommon.SerialDfn(ref memStream, ref _VisualBone);
			SheetSerialCommon.SerialDfn(ref memStream, ref _MaterialInfo);
		}

		public DfnCreatureBasic Basics { get { return _Basics; } }
		/// <summary>
		/// M3dData, Property and Localisation are the only members of this class with setters.
		/// Setting one replaces the reference in this record, while code that already holds the old
		/// object keeps it.
		/// </summary>
		public DfnCreature3d M3dData
		{
			get { return _3dData; }
			set { _3dData = value; }
		}
		public DfnCreatureHarvest Harvest { get { return _Harvest; } }
		public DfnCreatureCollision Collision { get { return _Collision; } }
		public DfnCreatureProperty Property
		{
			get { return _Property; }
			set { _Property = value; }
		}

		public DfnBodyToBone Localisation
		{
			get { return _Localisation; }
			set { _Localisation = value; }
		}
		public DfnEntityClient EntityClient { get { return _EntityClient; } }
		/// <summary>
		/// Converted through KeyToValue on each read; the field keeps the serialized key.
		/// </summary>
		public string EntityType { get { return SheetSerialCommon.KeyToValue(_EntityType); } }
		public DfnCreatureVisualBone VisualBone { get { return _VisualBone; } }
		public DfnMaterialInfo MaterialInfo { get { return _MaterialInfo; } }
	}
	/// <summary>
	/// Wraps a single array of added-property entries taken by one SerialList call.
	/// </summary>
	public class DfnAddPropList : SheetDfn
	{
		private DfnItemAddProp[] _AddPropList;

		public DfnAddPropList()
		{

		}
		public override void Serial(ref MemStream memStream)
		{
			SheetSerialCommon.SerialList(ref memStream, ref _AddPropList);
		}
		public DfnItemAddProp[] AddPropList { get { return _AddPropList; } }

	}
	/// <summary>
	/// Same shape as DfnAddPropList, but holding count entries instead.
	/// </summary>
	public class DfnAddPropCountTable : SheetDfn
	{
		private DfnItemAddPropCount[] _AddPropCountTable;
		public DfnAddPropCountTable()
		{

		}
		public override void Serial(ref MemStream memStream)
		{
			SheetSerialCommon.SerialList(ref memStream, ref _AddPropCountTable);
		}
		public DfnItemAddPropCount[] AddPropCountTable { get { return _AddPropCountTable; } }
	}
	/// <summary>
	/// Single-value record; DfnDungeon takes it through SerialDfn as its _AIConfig.
	/// </summary>
	public class DfnDungeonAI : SheetDfn
	{
		private int _PlayTimeLimit;

		public DfnDungeonAI()
		{
		}

		public override void Serial(ref MemStream memStream)
		{
			SheetSerialCommon.SerialInt32( ref memStream, ref _PlayTimeLimit );
		}

		public int PlayTimeLimit { get { return _PlayTimeLimit; } }
	}

	//购买次数消耗配置
	public class DfnCostOne : SheetDfn
	{
		/// <summary>
		/// The sheet name is passed with the flag true, but the SheetName getter returns it raw,
		/// without KeyToValue.
		/// </summary>
		private string _SheetName;
		private int _Count;
		public DfnCostOne()
		{

		}
		public override void Serial(ref MemStream memStream)
		{
			SheetSerialCommon.SerialString(ref memStream, ref _SheetName, true);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Count);
		}
		public string SheetName { get { return _SheetName; } }
		public int Count { get { return _Count; } }
	};

	//首通奖励
	public class DfnFirstReward : SheetDfn
	{
		/// <summary>
		/// All seven arrays are public fields with no getters. Serial takes them in declaration
		/// order, with the common rewards last.
		/// </summary>
		public DfnRewardItem[] mTianMenRewards;
		public DfnRewardItem[] mBaiCaoRewards;
		public DfnRewardItem[] mMiaoYinRewards;
		public DfnRewardItem[] mLingYunRewards;
		public DfnRewardItem[] mDianCangRewards;
		public DfnRewardItem[] mQiXiaRewards;
		public DfnRewardItem[] mCommonRewards;
		public DfnFirstReward()
		{
			
		}
		
		public override void Serial(ref MemStream memStream)
		{
			SheetSerialCommon.SerialList(ref memStream, ref mTianMenRewards);
			SheetSerialCommon.SerialList(ref memStream, ref mBaiCaoRewards);
			SheetSerialCommon.SerialList(ref memStream, ref mMiaoYinRewards);
			SheetSerialCommon.SerialList(ref memStream, ref mLingYunRewards);
			SheetSerialCommon.SerialList(ref memStream, ref mDianCangRewards);
			SheetSerialCommon.SerialList(ref memStream, ref mQiXiaRewards);
			SheetSerialCommon.SerialList(ref memStream, ref mCommonRewards);
		}
	};

	//摇奖
	public class DfnGamble : SheetDfn
	{
		/// <summary>
		/// Only _MoneyType goes through KeyToValue on read; _Cost is a plain Int32 taken after it.
		/// </summary>
		private string _MoneyType;//货币类型
		private int _Cost;//消耗数量
		public DfnGamble()
		{

		}
		public override void Serial(ref MemStream memStream)
		{
			SheetSerialCommon.SerialString(ref memStream, ref _MoneyType,true);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Cost);
		}

		/// <summary>
		/// Property names in this class and the next few are lower-case; callers use them as they
		/// stand.
		/// </summary>
		public string moneyType
		{
			get
			{
				return SheetSerialCommon.KeyToValue(_MoneyType);
			}
		}
		public int cost { get { return _Cost; } }
	}

	//扫荡
	public class DfnDungeonRush : SheetDfn
	{
		/// <summary>
		/// Int32 star and cost values come first, then the loot config string.
		/// </summary>
		private int _Star;//扫荡前置星级
		private int _Cost;//消耗数量
		private string _LootConf;//奖励表
		public DfnDungeonRush()
		{

		}
		public override void Serial(ref MemStream memStream)
		{
			SheetSerialCommon.SerialInt32(ref memStream, ref _Star);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Cost);
			SheetSerialCommon.SerialString(ref memStream, ref _LootConf, true);
		}
		public int star { get { return _Star; } }
		public int cost { get { return _Cost; } }
		/// <summary>
		/// Returns the stored string without KeyToValue, although it is serialized with the flag
		/// true like the converted strings.
		/// </summary>
		public string lootConf
		{
			get
			{
				return _LootConf;
			}
		}
	};

	/// <summary>
	/// Dungeon record mixing strings, scalars, nested records and arrays. Its field order differs
	/// from its stream order in several places.
	/// </summary>
	public class DfnDungeon : SheetDfn
	{
		private string _UIName;
		private string _Description;
		private int _LevelDesc;
		private string _BackgroundPic;
		private string _DungeonType;
		private string _NeedUnlock;
		private string _HideShortCut;
		private DfnDungeonAI _AIConfig;
		private DfnDungeonReward _RewardConfig;
		private string _SpriteLocationPosition;
		private string _RecommendDescription;
		private string _SpecialPropertyDescription;
		private int _PayRespawnLimit;
		private DfnGamble[] _Gamble;
		private DfnDungeonRush[] _AccessRush;
		private string _IsPvPDungeon;
		private DfnFirstReward _firstReward;
		private string _ShowOnceMore;
		private string _ShowNextDungeonBtn;
		private string _ShowOnceMoreBtn;
		private string _ShowLeaveDungeonBtn;
		private DfnCostOne[] _CostList;
		/// <summary>
		/// Exposed under the name Counter, not after the field name.
		/// </summary>
		private DfnCounter _CounterRefresh;//副本刷新计数器
		private int _DungeonGold;
		private int _DungeonExp;
		private DfnDungeonStar[] _StarInfo;
		private int _QuestId;

		public DfnDungeon()
		{
		}

		/// <summary>
		/// The stream order here differs from the field declarations. _AccessRush is taken before
		/// _Gamble although declared after it, and _HideShortCut comes after both lists although
		/// declared sixth. The calls define the layout, so edits must follow them and not the field
		/// list.
		/// </summary>
		public override void Serial(ref MemStream memStream)
		{
			SheetSerialCommon.SerialString( ref memStream, ref _UIName, true );
			SheetSerialCommon.SerialString( ref memStream, ref _Description, true );
			SheetSerialCommon.SerialInt32( ref memStream, ref _LevelDesc );
			SheetSerialCommon.SerialString( ref memStream, ref _BackgroundPic, true );
			SheetSerialCommon.SerialString( ref memStream, ref _DungeonType, true );
			SheetSerialCommon.SerialString( ref memStream, ref _NeedUnlock, true );
			SheetSerialCommon.SerialDfn( ref memStream, ref _AIConfig );
			SheetSerialCommon.SerialDfn( ref memStream, ref _RewardConfig );
			SheetSerialCommon.SerialString( ref memStream, ref _SpriteLocationPosition, true );
			SheetSerialCommon.SerialString( ref memStream, ref _RecommendDescription, true );
			SheetSerialCommon.SerialString( ref memStream, ref _SpecialPropertyDescription, true );
			SheetSerialCommon.SerialInt32( ref memStream, ref _PayRespawnLimit );
			// The rush list precedes the gamble list in the stream; swapping these two calls would
			// hand each array the other's data.
			SheetSerialCommon.SerialList( ref memStream, ref _AccessRush );
			SheetSerialCommon.SerialList( ref memStream, ref _Gamble );
			// _HideShortCut is taken here, after both lists, not next to the other early strings.
			SheetSerialCommon.SerialString(ref memStream, ref _HideShortCut, true);
			SheetSerialCommon.SerialString(ref memStream, ref _IsPvPDungeon, true);
			// The first-reward record sits between the PvP flag and the four show-button strings.
			SheetSerialCommon.SerialDfn(ref memStream, ref _firstReward);
			SheetSerialCommon.SerialString(ref memStream, ref _ShowOnceMore, true);
			SheetSerialCommon.SerialString(ref memStream, ref _ShowNextDungeonBtn, true);
			SheetSerialCommon.SerialString(ref memStream, ref _ShowOnceMoreBtn, true);
			SheetSerialCommon.SerialString(ref memStream, ref _ShowLeaveDungeonBtn, true);
			SheetSerialCommon.SerialList(ref memStream, ref _CostList);
			// After the cost list come the counter, two Int32 values, the star array, and finally
			// the quest id, which ends the record.
			SheetSerialCommon.SerialDfn(ref memStream, ref _CounterRefresh);
			SheetSerialCommon.SerialInt32(ref memStream, ref _DungeonGold);
			SheetSerialCommon.SerialInt32(ref memStream, ref _DungeonExp);
			SheetSerialCommon.SerialList(ref memStream, ref _StarInfo);
			SheetSerialCommon.SerialInt32(ref memStream, ref _QuestId);
		}

		/// <summary>
		/// Most string getters here pass the stored key through KeyToValue, but DungeonType returns
		/// its field raw.
		/// </summary>
		public string UIName { get { return SheetSerialCommon.KeyToValue( _UIName ); } }
		public string Description { get { return SheetSerialCommon.KeyToValue( _Description ); } }
		public int LevelDesc { get { return _LevelDesc; } }
		public string BackgroundPic { get { return SheetSerialCommon.KeyToValue( _BackgroundPic ); } }
		/// <summary>
		/// The only string getter in this class that skips KeyToValue.
		/// </summary>
		public string DungeonType { get { return _DungeonType; } }
		public string NeedUnlock { get { return SheetSerialCommon.KeyToValue( _NeedUnlock ); } }
		public string HideShortCut { get { return SheetSerialCommon.KeyToValue( _HideShortCut ); } }
		public DfnDungeonAI AIConfig { get { return _AIConfig; } }
		public DfnDungeonReward RewardConfig { get { return _RewardConfig; } }
		public string SpriteLocationPosition { get { return SheetSerialCommon.KeyToValue( _SpriteLocationPosition ); } }
		public string RecommendDescription { get { return SheetSerialCommon.KeyToValue( _RecommendDescription ); } }
		public string SpecialPropertyDescription { get { return SheetSerialCommon.KeyToValue( _SpecialPropertyDescription ); } }
		public DfnGamble[] Gamble { get { return _Gamble; } }
		public DfnDungeonRush[] AccessRush { get { return _AccessRush; } }
		public string IsPvPDungeon { get { return SheetSerialCommon.KeyToValue(_IsPvPDungeon); } }
		public DfnFirstReward FirstReward { get { return _firstReward; } }
		public string IsShowOnceMore { get { return SheetSerialCommon.KeyToValue(_ShowOnceMore); } }
		public string IsShowNextDungeonBtn { get { return SheetSerialCommon.KeyToValue(_ShowNextDungeonBtn); } }
		public string IsShowOnceMoreBtn { get { return SheetSerialCommon.KeyToValue(_ShowOnceMoreBtn); } }
		public string IsShowLeaveDungeonBtn { get { return SheetSerialCommon.KeyToValue(_ShowLeaveDungeonBtn); } }
		public DfnCostOne[] CostList { get { return _CostList; } }
		public DfnCounter Counter { get { return _CounterRefresh; } }
		public int DungeonGold { get { return _DungeonGold; } }
		public int DungeonExp { get { return _DungeonExp; } }
		/// <summary>
		/// Returns the star array itself; index 0 is the first star entry in the data.
		/// </summary>
		public DfnDungeonStar[] starInfo { get { return _StarInfo; } }
		public int PayRespawnLimit { get { return _PayRespawnLimit; } }

		public int QuestId { get { return _QuestId; } }
	}

	//副本星级
	public class DfnDungeonStar : SheetDfn
	{
		/// <summary>
		/// Every string in this star record is serialized with the flag true, but all the getters
		/// return the fields raw.
		/// </summary>
		private string _starType;
		private int _starParam;
		private string _starText;
		private string _starbeginstate;
		private string _starendstate;
		private int _starshowcd;
		private int _starshowcount;
		private int _starshowpercent;

		public DfnDungeonStar()
		{
		}
		public override void Serial(ref MemStream memStream)
		{
			// The order is type, parameter, text, begin state, end state, then three Int32 display
			// values: cd, count and percent.
			SheetSerialCommon.SerialString( ref memStream, ref _starType, true);
			SheetSerialCommon.SerialInt32( ref memStream, ref _starParam );
			SheetSerialCommon.SerialString( ref memStream, ref _starText, true);
			SheetSerialCommon.SerialString( ref memStream, ref _starbeginstate, true);
			SheetSerialCommon.SerialString( ref memStream, ref _starendstate, true);
			SheetSerialCommon.SerialInt32( ref memStream, ref _starshowcd );
			SheetSerialCommon.SerialInt32( ref memStream, ref _starshowcount );
			SheetSerialCommon.SerialInt32( ref memStream, ref _starshowpercent );
		}
		public string starType { get { return _starType; } }
		public int starParam { get { return _starParam; } }
		public string starText { get { return _starText; } }
		public string starbeginstate { get { return _starbeginstate; } }
		public string starendstate { get { return _starendstate; } }
		public int starshowcd { get { return _starshowcd; } }
		public int starshowcount { get { return _starshowcount; } }
		public int starshowpercent { get { return _starshowpercent; } }
        
	};

	/// <summary>
	/// Counter config: _MaxTimes is signed, and the other three fields are unsigned and use
	/// SerialUInt32.
	/// </summary>
	public class DfnCounter : SheetDfn
	{
		private uint _CounterType;//计数器类型
		private int _MaxTimes;//每周期的最大次数
		private uint _RefreshCycle;//刷新周期
		private uint _TimeType;//时间类型
		public DfnCounter()
		{
			
		}
		/// <summary>
		/// Values are taken in declaration order: type, max times, refresh cycle, time type.
		/// </summary>
		public override void Serial(ref MemStream memStream)
		{
			SheetSerialCommon.SerialUInt32(ref memStream, ref _CounterType);
			SheetSerialCommon.SerialInt32(ref memStream, ref _MaxTimes);
			SheetSerialCommon.SerialUInt32(ref memStream, ref _RefreshCycle);
			SheetSerialCommon.SerialUInt32(ref memStream, ref _TimeType);
		}

		public uint counterType { get { return _CounterType; } }
		public int maxTimes { get { return _MaxTimes; } }
		public uint refreshCycle { get { return _RefreshCycle; } }
		public uint timeType { get { return _TimeType; } }
	};

	//魔武消耗物品
	public class DfnMWConsumeItem : SheetDfn
	{
		/// <summary>
		/// The sheet key is passed with the flag true and read back through KeyToValue by the Sheet
		/// getter.
		/// </summary>
		private string _Sheet;
		/// <summary>
		/// A public field, passed straight to SerialUInt32 by ref; any code can overwrite it after
		/// Serial has run.
		/// </summary>
		public uint Number;
		public DfnMWConsumeItem() { }
		public override void Serial(ref MemStream memStream)
		{
			SheetSerialCommon.SerialString(ref memStream, ref _Sheet, true);
			SheetSerialCommon.SerialUInt32(ref memStream, ref Number);
		}
		public string Sheet { get { return SheetSerialCommon.KeyToValue(_Sheet); } }
	};

};
