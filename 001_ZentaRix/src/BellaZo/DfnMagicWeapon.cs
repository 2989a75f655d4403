/*
 * Describes one magic weapon row with display keys, costs, base stats, stat ranges and a skill.
 * Serial moves every value through SheetSerialCommon in one fixed order that defines the stream
 * layout. Text is kept as raw keys. Private keys are read through properties that call KeyToValue.
 * _Texture, BigAtlas and BigSprite are public, so reading those fields gives the key, while
 * reading Texture, mBigAtlas or mBigSprite gives the converted value.
 */
using ZenraLix;

namespace BellaZo
{
    public class DfnMagicWeapon : SheetDfn 
    {
        private string _Name;
        private string _Quality;
        /// <summary>
        /// Public numeric fields are written by Serial through ref and read directly by callers.
        /// Only SkillID and SkillLv also have property wrappers.
        /// </summary>
        public uint MaxLevel;
        private string _AdvanceSheet;
        /// <summary>
        /// ConsumItemList and ConsumeSpecialList share the DfnMWConsumeItem type but sit at
        /// separate stream positions: the first follows _AdvanceSheet, and the second follows
        /// StrengthBase.
        /// </summary>
        public DfnMWConsumeItem[]  ConsumItemList;
        public DfnMWConsumeCard[] ConsumCardList;
        private string _Description;
        private string _Atlas;
        private string _Sprite;
        private string _Model;
        private string _MagicWeaponType;
        public int ConsumeMoney;
        public int ConsumeLingQi;

        public uint Potential;
        public int SellPrice;
        public int BringLevel;
        public string _Texture;
        private string _Fx;
        /// <summary>
        /// These three doubles each take a SerialDouble call, while the surrounding fields use
        /// SerialInt32 or SerialUInt32. A field's type here must match the call used for it in
        /// Serial.
        /// </summary>
        public double NamePosZNormal;
        public double Scale;
        public double ScaleOfInMaster;
        public uint BaseExp;
        public int ConstitutionBase;
        public int DexterityBase;
        public int InterlligenceBase;
        public int EnergyBase;
        public int StrengthBase;

        public DfnMWConsumeItem[] ConsumeSpecialList;
        public int StarLevel;
        private string _ResolveTable;
        /// <summary>
        /// ResolveFlag is unsigned and ResolveCost is signed; both follow the _ResolveTable key in
        /// the stream.
        /// </summary>
        public uint ResolveFlag;
        public int ResolveCost;

        public DfnMWPropertyRange ConstitutionRange;
        public DfnMWPropertyRange DexterityRange;
        public DfnMWPropertyRange InterlligenceRange;
        public DfnMWPropertyRange EnergyRange;
        public DfnMWPropertyRange StrengthRange;
        public int SkillID;
        public int SkillLv;
        public string BigAtlas;
        public string BigSprite;

        public DfnMagicWeapon()
        {

        }

        /// <summary>
        /// These calls define the stream layout. Inserting, removing or reordering one shifts every
        /// later field, so a change must match how the stream itself is laid out; the declaration
        /// order above is not a guide to it.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref _Name, true);
            SheetSerialCommon.SerialString(ref memStream, ref _Quality, true);
            SheetSerialCommon.SerialUInt32(ref memStream, ref MaxLevel);
            SheetSerialCommon.SerialString(ref memStream, ref _AdvanceSheet, true);
            SheetSerialCommon.SerialList<DfnMWConsumeItem>(ref memStream, ref ConsumItemList);
            SheetSerialCommon.SerialList<DfnMWConsumeCard>(ref memStream, ref ConsumCardList);
            SheetSerialCommon.SerialString(ref memStream, ref _Description, true);
            SheetSerialCommon.SerialString(ref memStream, ref _Atlas, true);
            SheetSerialCommon.SerialString(ref memStream, ref _Sprite, true);
            SheetSerialCommon.SerialString(ref memStream, ref _Model, true);
            SheetSerialCommon.SerialString(ref memStream, ref _MagicWeaponType, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref ConsumeMoney);
            SheetSerialCommon.SerialInt32(ref memStream, ref ConsumeLingQi);
            SheetSerialCommon.SerialUInt32(ref memStream, ref Potential);
            SheetSerialCommon.SerialInt32(ref memStream, ref SellPrice);

            SheetSerialCommon.SerialInt32(ref memStream, ref BringLevel);
            SheetSerialCommon.SerialString(ref memStream, ref _Texture, true);
            SheetSerialCommon.SerialString(ref memStream, ref _Fx, true);
            SheetSerialCommon.SerialDouble(ref memStream, ref NamePosZNormal);
            SheetSerialCommon.SerialDouble(ref memStream, ref Scale);
            SheetSerialCommon.SerialDouble(ref memStream, ref ScaleOfInMaster);
            SheetSerialCommon.SerialUInt32(ref memStream, ref BaseExp);
            SheetSerialCommon.SerialInt32(ref memStream, ref ConstitutionBase);
            SheetSerialCommon.SerialInt32(ref memStream, ref DexterityBase);
            SheetSerialCommon.SerialInt32(ref memStream, ref InterlligenceBase);
            SheetSerialCommon.SerialInt32(ref memStream, ref EnergyBase);
            SheetSerialCommon.SerialInt32(ref memStream, ref StrengthBase);
            SheetSerialCommon.SerialList<DfnMWConsumeItem>(ref memStream, ref ConsumeSpecialList);
            SheetSerialCommon.SerialInt32(ref memStream, ref StarLevel);
            SheetSerialCommon.SerialString(ref memStream, ref _ResolveTable, true);
            SheetSerialCommon.SerialUInt32(ref memStream, ref ResolveFlag);
            SheetSerialCommon.SerialInt32(ref memStream, ref ResolveCost);

            // The five stat ranges follow in the same order as the five ...Base fields, each read
            // as its own DfnMWPropertyRange with the upper bound first.
            SheetSerialCommon.SerialDfn<DfnMWPropertyRange>(ref memStream, ref ConstitutionRange);
            SheetSerialCommon.SerialDfn<DfnMWPropertyRange>(ref memStream, ref DexterityRange);
            SheetSerialCommon.SerialDfn<DfnMWPropertyRange>(ref memStream, ref InterlligenceRange);
            SheetSerialCommon.SerialDfn<DfnMWPropertyRange>(ref memStream, ref EnergyRange);
            SheetSerialCommon.SerialDfn<DfnMWPropertyRange>(ref memStream, ref StrengthRange);

            SheetSerialCommon.SerialInt32(ref memStream, ref SkillID);
            SheetSerialCommon.SerialInt32(ref memStream, ref SkillLv);

            // BigAtlas and BigSprite are serialized under their public names; their converted
            // values come from mBigAtlas and mBigSprite.
            SheetSerialCommon.SerialString(ref memStream, ref BigAtlas, true);
            SheetSerialCommon.SerialString(ref memStream, ref BigSprite, true);
        }

        public string Name
        {
            get { return SheetSerialCommon.KeyToValue(_Name); }
        }

        public string MagicWeaponType
        {
           get { return SheetSerialCommon.KeyToValue(_MagicWeaponType); }
        }

        public string Quality
        {
            get { return SheetSerialCommon.KeyToValue(_Quality); }
        }

        public string AdvanceSheet
        {
            get { return SheetSerialCommon.KeyToValue(_AdvanceSheet); }
        }

        public string Description
        {
            get { return SheetSerialCommon.KeyToValue(_Description); }
        }

        public string Atlas
        {
            get { return SheetSerialCommon.KeyToValue(_Atlas); }
        }

        public string Sprite
        {
            get { return SheetSerialCommon.KeyToValue(_Sprite); }
        }

        public string Model
        {
            get { return SheetSerialCommon.KeyToValue(_Model); }
        }

        public string Texture
        {
            get { return SheetSerialCommon.KeyToValue(_Texture); }
        }

        public string Fx
        {
            get { return SheetSerialCommon.KeyToValue(_Fx); }
        }

        public string ResolveTable
        {
            get { return SheetSerialCommon.KeyToValue(_ResolveTable); }
        }

        /// <summary>
        /// Converts the public BigAtlas key on each read; the field itself stays unconverted.
        /// </summary>
        public string mBigAtlas
        {
            get { return SheetSerialCommon.KeyToValue(BigAtlas); }
        }

        public string mBigSprite   
        {
               get { return SheetSerialCommon.KeyToValue(BigSprite); }
        }

        /// <summary>
        /// mSkillId and mSkillLv return SkillID and SkillLv unchanged.
        /// </summary>
        public int mSkillId 
        {

            get { return SkillID; }
        }

        public int mSkillLv
        {

            get { return SkillLv; }
        }
    }
}
