/*
 * Defines the rows of several item sheets: fashion, pet book, legacy cost, enchant cost, property
 * and rune tables. Each class overrides Serial to move its fields through a MemStream in a fixed
 * order and exposes them through getters. Composite rows nest other rows, using SerialList for
 * arrays and SerialDfn for single children, so one Serial call on an outer row also walks every
 * nested row in stream order. Most string fields pass through SheetSerialCommon.KeyToValue when
 * read, but the rune strings are returned raw. DfnItemEnchantOneCost also stamps a fixed
 * PropTypeId onto its lock and unlock children right after reading them.
 */
using ZenraLix;


namespace BellaZo
{
    /// <summary>
    /// Carries a single unsigned value, so its whole serialized form is one UInt32.
    /// </summary>
    public class DfnFashionTrans : SheetDfn
        {
        private uint _FashionType;

        public DfnFashionTrans()
        {
        }

        /// <summary>
        /// The only call; the row's layout is exactly this one UInt32 column.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialUInt32(ref memStream,ref _FashionType);
        }
        public uint FashionType
        {
            get
            {
                return _FashionType;
            }
        }
    }

    /// <summary>
    /// Element row of DfnItemFashion's consumption list. Both fields are public, so callers can
    /// read or overwrite the raw _Sheet key directly, while the Sheet property returns its
    /// KeyToValue form.
    /// </summary>
    public class DfnFashionComsume : SheetDfn
    {
        public string _Sheet;
        public uint _Number;

        public DfnFashionComsume()
        {
        }
        /// <summary>
        /// String first, then the unsigned count; every element of a consumption list follows this
        /// two-column layout.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref _Sheet, true);
            SheetSerialCommon.SerialUInt32(ref memStream, ref _Number);
        }

        public string Sheet
        {
            get
            {
                return SheetSerialCommon.KeyToValue(_Sheet);
            }
        }
        public uint Number
        {
            get
            {
                return _Number;
            }

        }
    }

    /// <summary>
    /// A fashion row whose layout embeds a whole list of DfnFashionComsume rows between its flag
    /// column and its two cost integers.
    /// </summary>
    public class DfnItemFashion : SheetDfn
    {
        private string mAdvanceSheet;
        private uint mQuality;
        /// <summary>
        /// There is no bool column in the stream; Serial derives this flag from a string column.
        /// </summary>
        private bool mAdvancable;
        private DfnFashionComsume[] mFashionComsumeList;
        private int mConsumeMoney;
        private int mConsumeLingQi;


        public DfnItemFashion()
        {
        }
        /// <summary>
        /// Order is: advance sheet key, quality, flag string, consumption list, money cost, then
        /// the cost exposed as ComsumeLingQi. Since the list sits in the middle, each element's
        /// columns are part of this row's layout, and the two cost integers are only reached after
        /// the last element.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream,ref mAdvanceSheet, true);
            SheetSerialCommon.SerialUInt32(ref memStream, ref mQuality);
            // The flag column is read into a local string. Only the exact, case-sensitive text
            // "true" sets mAdvancable; "True", "TRUE" or "1" all give false.
            string str = string.Empty;
            SheetSerialCommon.SerialString(ref memStream, ref str, true);
            mAdvancable = str == "true";
            SheetSerialCommon.SerialList<DfnFashionComsume>(ref memStream, ref mFashionComsumeList);
            SheetSerialCommon.SerialInt32(ref memStream, ref mConsumeMoney);
            SheetSerialCommon.SerialInt32(ref memStream, ref mConsumeLingQi);
        }
        public string AdvanceSheet
        {
            get
            {
                // Converted through KeyToValue on each read, while mAdvanceSheet keeps the raw
                // key.
                return SheetSerialCommon.KeyToValue(mAdvanceSheet);
            }
        }
        public bool Advancable
        {
            get
            {
                return mAdvancable;
            }
        }
        public uint Quality
        {
            get
            {
                return mQuality;
            }
        }
        public DfnFashionComsume[] FashionComsumeList
        {
            get
            {
                // Returns the array Serial filled, not a copy, so changes a caller makes to its
                // elements are seen by every later reader of this row.
                return mFashionComsumeList;
            }

        }
        public int ComsumeMoney
        {
            get
            {
                return mConsumeMoney;
            }

        }
        public int ComsumeLingQi
        {
            get
            {
                return mConsumeLingQi;
            }

        }

    }

    /// <summary>
    /// Apart from SkillSheet, its values have no properties and are reached through the public
    /// fields. The four slot factors are separate Int32 columns stored in slot order, one to four.
    /// </summary>
    public class DfnItemPetBook : SheetDfn
    {
        public string _SkillSheet;
        public int mMoneyNeed;
        public int mFactor;
        public int mSlotOneFactor;
        public int mSlotTwoFactor;
        public int mSlotThreeFactor;
        public int mSlotFourFactor;

        public DfnItemPetBook()
        {
        }
        /// <summary>
        /// Reads the sheet key, the money value and the general factor, then the four slot factors
        /// in order; the slot numbering depends on that order.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream,ref _SkillSheet, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref mMoneyNeed);
            SheetSerialCommon.SerialInt32(ref memStream, ref mFactor);
            SheetSerialCommon.SerialInt32(ref memStream, ref mSlotOneFactor);
            SheetSerialCommon.SerialInt32(ref memStream, ref mSlotTwoFactor);
            SheetSerialCommon.SerialInt32(ref memStream, ref mSlotThreeFactor);
            SheetSerialCommon.SerialInt32(ref memStream, ref mSlotFourFactor);
        }

        public string SkillSheet
        {
            get
            {
                // Only the skill sheet key goes through KeyToValue; the numeric public fields are
                // used as read.
                return SheetSerialCommon.KeyToValue(_SkillSheet);
            }
        }
    }

    /// <summary>
    /// Groups three factor tables, read as three consecutive lists: item-type base rows, item-class
    /// rows, then plain integers.
    /// </summary>
    public class DfnLegacyCostInfo : SheetDfn
    {
        private DfnItemTypeBase[] mBaseFactorList;
        private DfnItemClassInfo[] mClassFactorList;
        private int[] mSoulCountFactorList;

        public DfnLegacyCostInfo()
        {
        }
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialList<DfnItemTypeBase>(ref memStream, ref mBaseFactorList);
            SheetSerialCommon.SerialList<DfnItemClassInfo>(ref memStream, ref mClassFactorList);
            // Called without a type argument for an int array, so these elements are raw integers
            // rather than SheetDfn rows with a Serial of their own.
            SheetSerialCommon.SerialList(ref memStream, ref mSoulCountFactorList);
        }

        public DfnItemTypeBase[] BaseFactorList
        {
            get 
            {
                return mBaseFactorList;
            }
           
        }

       
        public DfnItemClassInfo[] ClassFactorList
        {
            get 
            {
                return mClassFactorList;
            }
        }

       
        public int[] SoulCountFactorList
        {
            get 
            {
                return mSoulCountFactorList;
            }
        }
    }

    /// <summary>
    /// Here the public properties carry the m prefix and the private fields do not, the reverse of
    /// the naming in most other rows in this file.
    /// </summary>
    public class DfnItemTypeBase : SheetDfn
    {
        private string moneyType;
        private int itemType;
        private int costMoney;

        public DfnItemTypeBase()
            {
            }
        /// <summary>
        /// Stream order is moneyType, costMoney, itemType, not the declaration order, so in each
        /// row the cost integer comes before the type integer.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream,ref moneyType, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref costMoney);
            SheetSerialCommon.SerialInt32(ref memStream, ref itemType);
        }
        
        
        public string mMoneyType
        {
            get
            {
                // mMoneyType converts the raw moneyType key through KeyToValue on each read.
                return SheetSerialCommon.KeyToValue(moneyType);
            }            
        }

        
        public int mItemType
        {
            get
            {
                return itemType;
            }
            
        }

       
        public int mCostMoney
        {
            get
            {
                return costMoney;
            }            
        }
    }

    /// <summary>
    /// Pairs an item class with its cost factor, both Int32 and read in that order.
    /// </summary>
    public class DfnItemClassInfo : SheetDfn
    {
        private int itemClass;
        private int costFactor;

        public DfnItemClassInfo()
            {
            }
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream, ref itemClass);
            SheetSerialCommon.SerialInt32(ref memStream, ref costFactor);
        }
        
        
        
        public int mItemClass
        {
            get
            {
                return itemClass;
            }            
        }

       
        public int mCostFactor
        {
            get
            {
                return costFactor;
            }

            
        }
    }

    /// <summary>
    /// Holds a lock cost, an unlock cost and a list of further costs, all sharing
    /// DfnEnchantOneCost's four-column layout.
    /// </summary>
    public class DfnItemEnchantOneCost : SheetDfn
    {
        private DfnEnchantOneCost mLockDfnEnchantOneCost;

        private DfnEnchantOneCost mUnLockDfnEnchantOneCost;

        private DfnEnchantOneCost[] mCostList;
        public DfnItemEnchantOneCost()
            {
            }
        public override void Serial(ref MemStream memStream)
        {
            // The two single children come first, then the list, so the list's element count and
            // rows start only after both children's columns.
            SheetSerialCommon.SerialDfn<DfnEnchantOneCost>(ref memStream, ref mLockDfnEnchantOneCost);
            SheetSerialCommon.SerialDfn<DfnEnchantOneCost>(ref memStream, ref mUnLockDfnEnchantOneCost);
            SheetSerialCommon.SerialList<DfnEnchantOneCost>(ref memStream, ref mCostList);

            // PropTypeId on the lock child is overwritten with 1 and on the unlock child with 2,
            // replacing whatever the stream held in that column; for example, a lock child read
            // with PropTypeId 0 ends up as 1. Entries in mCostList keep their streamed value. The
            // null checks skip a missing child instead of dereferencing null.
            if (mLockDfnEnchantOneCost != null)
            {
                mLockDfnEnchantOneCost.PropTypeId = 1;
            }

            if (mUnLockDfnEnchantOneCost != null)
            {
                mUnLockDfnEnchantOneCost.PropTypeId = 2;
            }
        }


        public DfnEnchantOneCost LockDfnEnchantOneCost
        {
            get
            {
                return mLockDfnEnchantOneCost;
            }            
        }

        public DfnEnchantOneCost UnLockDfnEnchantOneCost
        {
            get
            {
                return mUnLockDfnEnchantOneCost;
            }  
        }

        public DfnEnchantOneCost[] CostList
        {
            get
            {
                return mCostList;
            }


        }
    }

    /// <summary>
    /// Element row for the property lists of DfnItemRune and DfnItemBestProperty; three columns: a
    /// UInt32 type, then two Int32 values.
    /// </summary>
    public class DfnProperty:SheetDfn
    {
        private uint mPropertyType;
        private int mProFuc;
        private int mValue;

        public DfnProperty()
        {
        }

        /// <summary>
        /// ProFuc is read before Value, although the properties are declared in the opposite order.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialUInt32(ref memStream,ref mPropertyType);
            SheetSerialCommon.SerialInt32(ref memStream, ref mProFuc);
            SheetSerialCommon.SerialInt32(ref memStream, ref mValue);
        }

        public uint PropertyType
        {
            get
            {
                return mPropertyType;
            }
        }

        public int Value
        {
            get
            {
                return mValue;
            }
        }

        public int ProFuc
        {
            get
            {
                return mProFuc;
            }
        }
    }
    /// <summary>
    /// Wraps a single list of DfnRuneClassUpInfo rows; its whole layout is that list.
    /// </summary>
    public class DfnRuneClassUp : SheetDfn
    {
        private DfnRuneClassUpInfo[] mClassUpInfoList;
        public DfnRuneClassUp()
            {
            }
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialList<DfnRuneClassUpInfo>(ref memStream, ref mClassUpInfoList);
        }

        public DfnRuneClassUpInfo[] ClassUpInfoList
        {           
            get
            {
                return mClassUpInfoList;
            }
        }
    }

    /// <summary>
    /// Element row of the class-up lists in both DfnRuneClassUp and DfnRuneSlotInfo, so a layout
    /// change here affects both.
    /// </summary>
    public class DfnRuneClassUpInfo:SheetDfn
    {
        private uint mClassType;
        private DfnMountCostItem[] mCostItems;
        private uint mRanProNum;
        private uint mBaseProNum;
        private string mLevelUpName;

        public  DfnRuneClassUpInfo()
            {
            }
            /// <summary>
            /// A nested list of DfnMountCostItem rows is read second, between the class type and
            /// the two unsigned counts, so the counts depend on that list's full layout.
            /// </summary>
            public override void Serial(ref MemStream memStream)
            {
                SheetSerialCommon.SerialUInt32(ref memStream,ref mClassType);
                SheetSerialCommon.SerialList<DfnMountCostItem>(ref memStream, ref mCostItems);
                SheetSerialCommon.SerialUInt32(ref memStream, ref mRanProNum);
                SheetSerialCommon.SerialUInt32(ref memStream, ref mBaseProNum);
                SheetSerialCommon.SerialString(ref memStream, ref mLevelUpName, true);
            }


            public uint ClassType
            {
                get
                {
                    return mClassType;
                }
            }

            public DfnMountCostItem[] CostItems
            {
                get
                {
                    return mCostItems;
                }
            }
            
            public string LevelUpName
            {
                get
                {
                    // Returned as stored, without KeyToValue, unlike most string getters in this
                    // file.
                    return mLevelUpName;
                }
            }

            public uint BaseProNum
            {
                get { return mBaseProNum; }

            }
            public uint RanProNum
            {
                get { return mRanProNum; }
            }
    }

    /// <summary>
    /// Starting state of a rune slot, followed by the slot's own list of class-up rows.
    /// </summary>
    public class DfnRuneSlotInfo : SheetDfn
    {
        private uint mSlotIndex;
        private uint mInitLevel;
        private uint mInitClass;
        private DfnRuneClassUpInfo[] mRuneClassUpInfoArray;
        public DfnRuneSlotInfo()
            {
            }
            /// <summary>
            /// The three UInt32 columns come first, then the class-up list; each element reads its
            /// own nested cost list.
            /// </summary>
            public override void Serial(ref MemStream memStream)
            {
                SheetSerialCommon.SerialUInt32(ref memStream,ref mSlotIndex);
                SheetSerialCommon.SerialUInt32(ref memStream, ref mInitLevel);
                SheetSerialCommon.SerialUInt32(ref memStream, ref mInitClass);
                SheetSerialCommon.SerialList<DfnRuneClassUpInfo>(ref memStream, ref mRuneClassUpInfoArray);
                
            }

            public uint SlotIndex
            {
                get { return mSlotIndex; }

            }
            
            public DfnRuneClassUpInfo[] RuneClassUpInfoArray
            {
                get { return mRuneClassUpInfoArray; }

            }
            
            public uint InitClass
            {
                get { return mInitClass; }
            }
            
            public uint InitLevel
            {
                get { return mInitLevel; }
            }
    }

    /// <summary>
    /// Wraps a single list of DfnRuneLevelUpInfo rows.
    /// </summary>
    public class DfnRuneLevelUp : SheetDfn
    {
        private DfnRuneLevelUpInfo[] mRuneLevelUpInfo;
        public DfnRuneLevelUp()
            {
            }
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialList<DfnRuneLevelUpInfo>(ref memStream, ref mRuneLevelUpInfo);
        }

        public DfnRuneLevelUpInfo[] RuneLevelUpInfo
        {
            get
            {
                return mRuneLevelUpInfo;
            }
        }
    }

    public class DfnRuneLevelUpInfo:SheetDfn
    {
        private int mLevel;
        private string mRuneId;
        private int mInitExp;
        private int mLevelUpExp;

        public DfnRuneLevelUpInfo()
            {
            }
        /// <summary>
        /// Order: level, rune id string, initial experience, then level-up experience.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream,ref mLevel);
            SheetSerialCommon.SerialString(ref memStream, ref mRuneId, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref mInitExp);
            SheetSerialCommon.SerialInt32(ref memStream, ref mLevelUpExp);            
        }

        public int Level
        {
            get
            {
                return mLevel;
            }
        }
        public string RuneId
        {
            get
            {
                // Returned raw, not through KeyToValue.
                return mRuneId;
            }
        }
        public int InitExp
        {
            get
            {
                return mInitExp;
            }
        }
        public int LevelUpExp
        {
            get
            {
                return mLevelUpExp;
            }
        }
    }

    /// <summary>
    /// Reads a level, a DfnProperty list, then a string; LevelUpList returns that string raw,
    /// without KeyToValue.
    /// </summary>
    public class DfnItemRune : SheetDfn
    {
        private int mLevel;
        private DfnProperty[] mPropertyExs;
        private string mLevelUpList;

        public DfnItemRune()
        {
        }
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream,ref mLevel);
            SheetSerialCommon.SerialList<DfnProperty>(ref memStream, ref mPropertyExs);
            SheetSerialCommon.SerialString(ref memStream, ref mLevelUpList, true);
        }

        public int Level
        {
            get
            {
                return mLevel;
            }
        }
        public DfnProperty[] PropertyEx
        {
            get
            {
                return mPropertyExs;
            }
        }
        public string LevelUpList
        {
            get
            {
                return mLevelUpList;
            }
        }
    }

    /// <summary>
    /// A DfnProperty list followed by two Int32 endurance values; the list must be fully read
    /// before the endurance columns are reached.
    /// </summary>
    public class DfnItemBestProperty : SheetDfn
    {
        private DfnProperty [] _BestProperty;
        private int _Endurance;
        private int _Endurance_recover;
        public DfnItemBestProperty()
        {
       }

        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialList<DfnProperty>(ref memStream, ref _BestProperty);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Endurance);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Endurance_recover);
        }

        public DfnProperty []BestProperty
        {
            get { return _BestProperty; }
        }

        public int Endurance
        {
            get { return _Endurance; }
        }
        public int Endurance_recover
        {
            get{return _Endurance_recover;}
            
        }
    }

    /// <summary>
    /// The only row in this file whose PropTypeId has a setter; DfnItemEnchantOneCost uses it to
    /// retag its lock and unlock children after Serial.
    /// </summary>
    public class DfnEnchantOneCost : SheetDfn
    {
        private string mCostItem;
        private int mCostCount;
        private int mCostUBM;
        private int mPropTypeId;

        public DfnEnchantOneCost()
            {
            }
        /// <summary>
        /// PropTypeId is read from the stream like the other columns, but for a parent's lock or
        /// unlock child it is replaced right afterwards.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref mCostItem, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref mCostCount);
            SheetSerialCommon.SerialInt32(ref memStream, ref mCostUBM);
            SheetSerialCommon.SerialInt32(ref memStream, ref mPropTypeId);
        }

        
        public string CostItem
        {
            get
            {
                // Converted through KeyToValue on each read; the three integers are returned as
                // stored.
                return SheetSerialCommon.KeyToValue(mCostItem);
            }
            
        }

        
        public int CostCount
        {
            get
            {
                return mCostCount;
            }            
        }

       
        public int CostUBM
        {
            get
            {
                return mCostUBM;
            }           
        }

        public int PropTypeId
        {
            get
            {
                return mPropTypeId;
            }
            set 
            {
                mPropTypeId = value;
            }
        }
    }
}
