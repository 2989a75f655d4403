/*
 * Defines the pet sheet rows. DfnPet is the top-level record and embeds a DfnPetQuality block, a
 * DfnPetSkill block and other nested definitions, each read through SheetSerialCommon.SerialDfn as
 * a length-prefixed chunk. DfnPetSkillLibrary is a separate row holding DfnPetSkillLibraryItem
 * entries with probabilities. Every Serial reads fields strictly in stream order and the
 * properties only return what was read, so a field can be added, moved or retyped only if the
 * stream data is laid out the same way.
 */
namespace BellaZo
{
	/// <summary>
	/// One quality step for a pet: grade and class numbers, the ID strings of the next grade and
	/// class, and item, count and money costs for the quality, rena and grow operations. DfnPet
	/// reads it as a nested block, so it stays null when that block's length is zero or less or
	/// runs past the stream.
	/// </summary>
	public class DfnPetQuality:SheetDfn
	{
		#region private variables
		private uint mGrade;
		private string mNextGrade;
		private uint mClass;
		private string mNextClassID;
		private int mCount;
		private int mClassUpMinLevel;
		private int mQualityCost1;
		private int mQualityCost2;
		private int mQualityCostMoney;
        private string mRenaCostItem;
		private int mRenaCostNum;
		private int mRenaCostMoney;
		private int mGrowCostNum;
		private int mGrowCostMoney;
		private string mDelGetLoot;
        private string mContainerItem;
		#endregion
		override public void Serial(ref ZenraLix.MemStream memStream)
		{
			// Grade and Class are read as unsigned integers while their next-step counterparts are
			// strings, so the two cannot be compared directly.
			SheetSerialCommon.SerialUInt32(ref memStream, ref mGrade);
			SheetSerialCommon.SerialString(ref memStream, ref mNextGrade, true);
			SheetSerialCommon.SerialUInt32(ref memStream, ref mClass);
			SheetSerialCommon.SerialString(ref memStream, ref mNextClassID, true);
			SheetSerialCommon.SerialInt32(ref memStream, ref mCount);
			SheetSerialCommon.SerialInt32(ref memStream, ref mClassUpMinLevel);
			SheetSerialCommon.SerialInt32(ref memStream, ref mQualityCost1);
			SheetSerialCommon.SerialInt32(ref memStream, ref mQualityCost2);
			SheetSerialCommon.SerialInt32(ref memStream, ref mQualityCostMoney);
			SheetSerialCommon.SerialString(ref memStream, ref mRenaCostItem, true);
			SheetSerialCommon.SerialInt32(ref memStream, ref mRenaCostNum);
			SheetSerialCommon.SerialInt32(ref memStream, ref mRenaCostMoney);
			SheetSerialCommon.SerialInt32(ref memStream, ref mGrowCostNum);
			SheetSerialCommon.SerialInt32(ref memStream, ref mGrowCostMoney);
			SheetSerialCommon.SerialString(ref memStream, ref mDelGetLoot, true);
            SheetSerialCommon.SerialString(ref memStream, ref mContainerItem, true);
		}

		#region properties

		#region private variables
		public uint Grade { get { return mGrade; } }
		public string NextGrade { get{ return mNextGrade;}}
		public uint Class { get { return mClass; } }
		public string NextClassID { get{ return mNextClassID;}}
		public int Count { get{ return mCount;}}
		public int ClassUpMinLevel { get{ return mClassUpMinLevel;}}
		public int QualityCost1 { get{ return mQualityCost1;}}
		public int QualityCost2 { get{ return mQualityCost2;}}
		public int QualityCostMoney { get{ return mQualityCostMoney;}}
		public string RenaCostItem { get { return mRenaCostItem; } }
		public int RenaCostNum { get{ return mRenaCostNum;}}
		public int RenaCostMoney { get{ return mRenaCostMoney;}}
		public int GrowCostNum { get{return mGrowCostNum;}}
		public int GrowCostMoney { get{ return mGrowCostMoney;}}
        /// <summary>
        /// DelGetNum exposes mDelGetLoot, which is a string read from the stream, not a number.
        /// </summary>
        public string DelGetNum { get{ return mDelGetLoot;}}
        public string ContainerItem { get { return mContainerItem; } }
		#endregion

		#endregion
	}

    /// <summary>
    /// Skill limits for a pet, read as seven integers, two strings and two more integers. Only some
    /// of them have properties, but every value is still read so that the later values land in the
    /// right fields.
    /// </summary>
    public class DfnPetSkill : SheetDfn
    {
        #region private variables
        private int _SkillMasterMax;
        private int _SkillSelfMax;
        private int _SpSkill1;
        private int _SpSkill2;
        private int _SpSkillLv1;
        private int _SpSkillLv2;
        private int _SkillMax;
        private string _SkillLibrary;
        private string _SkillNumberLibrary;
        private int _SkillNumberMax;
        private int _SkillNumberMix;
        #endregion
        override public void Serial(ref ZenraLix.MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream, ref _SkillMasterMax);
            SheetSerialCommon.SerialInt32(ref memStream, ref _SkillSelfMax);
            SheetSerialCommon.SerialInt32(ref memStream, ref _SpSkill1);
            SheetSerialCommon.SerialInt32(ref memStream, ref _SpSkill2);
            SheetSerialCommon.SerialInt32(ref memStream, ref _SpSkillLv1);
            SheetSerialCommon.SerialInt32(ref memStream, ref _SpSkillLv2);
            SheetSerialCommon.SerialInt32(ref memStream, ref _SkillMax);
            SheetSerialCommon.SerialString(ref memStream, ref _SkillLibrary, true);
            SheetSerialCommon.SerialString(ref memStream, ref _SkillNumberLibrary, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref _SkillNumberMax);
            SheetSerialCommon.SerialInt32(ref memStream, ref _SkillNumberMix);
        }

        #region properties

        #region private variables
        public int SkillMasterMax { get { return _SkillMasterMax; } }
        public int SkillSelfMax { get { return _SkillSelfMax; } }
        public int SpSkill1 { get { return _SpSkill1; } }
        public int SpSkill2 { get { return _SpSkill2; } }
        public int SkillMax { get { return _SkillMax; } }
        public string SkillLibrary { get { return _SkillLibrary; } }
        #endregion

        #endregion
    }

    /// <summary>
    /// A library of candidate skills. Each entry is its own length-prefixed block, and SkillItem is
    /// null when the stream count is zero or less.
    /// </summary>
    public class DfnPetSkillLibrary : SheetDfn
    {
        #region private variables
        private DfnPetSkillLibraryItem[] _SkillItem;
        #endregion
        override public void Serial(ref ZenraLix.MemStream memStream)
        {
            SheetSerialCommon.SerialList<DfnPetSkillLibraryItem>(ref memStream, ref _SkillItem);
        }

        #region properties

        #region private variables
        public DfnPetSkillLibraryItem[] SkillItem { get { return _SkillItem; } }
        #endregion

        #endregion
    }

    /// <summary>
    /// One skill entry of a library, read as three Int32 values in the order ID, level,
    /// probability.
    /// </summary>
    public class DfnPetSkillLibraryItem : SheetDfn
    {
        #region private variables
        private int _SkillID;
        private int _SkillLv;
        private int _Probability;
        #endregion
        override public void Serial(ref ZenraLix.MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream, ref _SkillID);
            SheetSerialCommon.SerialInt32(ref memStream, ref _SkillLv);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Probability);
        }

        #region properties

        #region private variables
        public int SkillID { get { return _SkillID; } }
        public int SkillLv { get { return _SkillLv; } }
        public int Probability { get { return _Probability; } }
        #endregion

        #endregion
    }

	/// <summary>
	/// The top-level pet record. Strings, integers and doubles are read inline. Quality, client
	/// entity, battle property, skill and localisation data come as nested blocks, and ground
	/// effects and base properties come as lists of blocks.
	/// </summary>
	public class DfnPet:SheetDfn
	{
		#region private variables

		private string mID;
		private string mDesc;
		private string mName;
		private int mGroup;
		private uint mProfessionID;
		private int mLifeTime;
		private DfnPetQuality mPetQuality;
		private DfnEntityClient mEntityClient;
		private DfnCreature3dGroundFx[] mGroundFx;
		private string mFx;
		/// <summary>
		/// mNamePosZNormal and mScale are public fields, so other code can change them after
		/// loading; the matching properties only read them.
		/// </summary>
		public double mNamePosZNormal;
		public double mScale;
		private DfnPetBaseProperty[] mBaseProperty;
		private DfnPetBattleProperty mBattleProperty;
		private int mActiveLevel;
        private DfnPetSkill mPetSkill;
        private string[] mPetBuff;
        private string mPetLootSrc;
        private DfnBodyToBone _Localisation;
		#endregion
		override public void Serial(ref ZenraLix.MemStream memStream)
		{
			// ID, description and name are Unicode strings: a UInt32 length followed by UTF-16
			// units, with %[ and %] turned into angle brackets.
			SheetSerialCommon.SerialString(ref memStream, ref mID, true);
			SheetSerialCommon.SerialString(ref memStream, ref mDesc, true);
			SheetSerialCommon.SerialString(ref memStream, ref mName, true);
			SheetSerialCommon.SerialInt32(ref memStream, ref mGroup);
			SheetSerialCommon.SerialUInt32(ref memStream, ref mProfessionID);
			SheetSerialCommon.SerialInt32(ref memStream, ref mLifeTime);
			// A skipped block leaves the nested reference as it was, which is null for a fresh
			// DfnPet. Callers of PetQuality, EntityClient, BattleProperty, PetSkill or
			// Localisation should therefore expect null.
			SheetSerialCommon.SerialDfn<DfnPetQuality>(ref memStream, ref mPetQuality);
			SheetSerialCommon.SerialDfn<DfnEntityClient>(ref memStream, ref mEntityClient);
			SheetSerialCommon.SerialList<DfnCreature3dGroundFx>(ref memStream, ref mGroundFx);
			SheetSerialCommon.SerialString(ref memStream, ref mFx, true);
            // The two doubles pass through EntitySheet.tempDouble before they land in these
            // fields.
            SheetSerialCommon.SerialDouble(ref memStream, ref mNamePosZNormal);
            SheetSerialCommon.SerialDouble(ref memStream, ref mScale);
			SheetSerialCommon.SerialList<DfnPetBaseProperty>(ref memStream, ref mBaseProperty);
			SheetSerialCommon.SerialDfn<DfnPetBattleProperty>(ref memStream, ref mBattleProperty);
			SheetSerialCommon.SerialInt32(ref memStream, ref mActiveLevel);
			SheetSerialCommon.SerialDfn<DfnPetSkill>(ref memStream, ref mPetSkill);
            // PetBuff is a plain string list with no per-item length prefixes, unlike the block
            // lists around it.
            SheetSerialCommon.SerialList(ref memStream, ref mPetBuff);
            SheetSerialCommon.SerialString(ref memStream, ref mPetLootSrc, true);
            SheetSerialCommon.SerialDfn<DfnBodyToBone>(ref memStream, ref _Localisation);
		}

		#region properties

		#region private variables
		public string PetID { get { return mID;}}
		public string PetDesc { get{ return mDesc;}}
		public string PetName { get{ return mName;}}
		public int PetGroup { get{ return mGroup;}}
		public uint ProfessionID { get{ return mProfessionID;}}
		public int LifeTime { get{ return mLifeTime;}}
		public DfnPetQuality PetQuality { get{ return mPetQuality;}}
		public DfnEntityClient EntityClient { get{ return mEntityClient;}}
		public DfnCreature3dGroundFx[] GroundFx { get{ return mGroundFx;}}
		/// <summary>
		/// mFx holds a key, not display text; KeyToValue resolves it through the string manager on
		/// every get, so each access does a lookup.
		/// </summary>
		public string Fx { get{ return SheetSerialCommon.KeyToValue(mFx);}}
		public double NamePosZNormal { get{ return mNamePosZNormal;}}
		public double Scale { get{ return mScale;}}
		public DfnPetBaseProperty[] BaseProperty { get{ return mBaseProperty;}}
		public DfnPetBattleProperty BattleProperty { get{ return mBattleProperty;}}
		public int ActiveLevel { get{ return mActiveLevel;}}
        public DfnPetSkill PetSkill { get{ return mPetSkill;}}
        public string[] PetBuff { get { return mPetBuff; } }
        public string PetLootSrc { get { return mPetLootSrc; } }
        public DfnBodyToBone Localisation { get { return _Localisation; } }
		#endregion

		#endregion
	}
}
