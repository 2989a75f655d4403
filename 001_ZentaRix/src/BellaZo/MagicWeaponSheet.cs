/*
 * Wraps one magic weapon record and converts its raw fields into the types the client works with.
 * Serial fills the record and calls AfterSerial, and BuildSheet tags the sheet type. Most getters
 * return fields as stored. Quality and weapon type are parsed from text with a fallback value,
 * item class is derived from quality, and two name getters add quality coloring through
 * ClientCommon.DrawStrWithColor. Attribute bases and min/max ranges are chosen per
 * CharacteristicsType, and types outside the five handled give 0.
 */
using UnityEngine;
using System;
using Common;
using T3GameClient;

namespace BellaZo
{
    public class MagicWeaponSheet : EntitySheet
    {
        #region Data Define

        #region Define
        // mMagicWeapon
        private DfnMagicWeapon m2MagicWeapon = new DfnMagicWeapon();
        #endregion	//--------------------------------------------

        #endregion

        #region Database Function
        public override bool Serial(ref ZenraLix.MemStream memStream)
        {
            // The record is filled before AfterSerial runs, and the method returns true whatever
            // the stream held.
            m2MagicWeapon.Serial(ref memStream);
            AfterSerial();
            return true;
        }

        /// <summary>
        /// 将SHEET数据中的数值转换出枚举或其他类型，便于程序存储使用
        /// </summary>
        /// <returns></returns>
        protected override bool BuildSheet()
        {
            mSheetType = EntitySheet.ESheetType.eST_MagicWeapon;

            return true;
        }

        public string GetName()
        {
            return m2MagicWeapon.Name;
        }

        public string GetNameWithColor()
        {
            // The name is copied into a local and passed by ref, so the color markup changes only
            // the returned string and never the stored record field.
            string name = m2MagicWeapon.Name;
            ClientCommon.DrawStrWithColor(ref name, GetQuality());
            return name;
        }

        public string GetNameWithColorAndPotential()
        {
            // The potential enum's ToString gives its member name, or the bare number for a value
            // with no member. It is joined to the name with no separator before the whole string
            // is colored.
            string name = string.Format("{0}{1}", m2MagicWeapon.Name, GetPotential().ToString());

            ClientCommon.DrawStrWithColor(ref name, GetQuality());

            return name;
        }

        public string GetDescription()
        {
            return m2MagicWeapon.Description;
        }

        public string GetAtlas()
        {
            return m2MagicWeapon.Atlas;
        }

        public string GetSprite()
        {
            return m2MagicWeapon.Sprite;
        }

        public uint GetMaxLevel()
        {
            return m2MagicWeapon.MaxLevel;
        }

        public string GetAdvanceSheet()
        {
            return m2MagicWeapon.AdvanceSheet;
        }

        public string GetModel()
        {
            return m2MagicWeapon.Model;
        }

        /// <summary>
        /// Maps each listed quality to the item class of the same name and anything else to
        /// UnKnown. Since GetQuality turns unparseable text into White, bad data gives White here,
        /// not UnKnown.
        /// </summary>
        public TItemClass GetClass()
        {
            Quality qua = GetQuality();
            switch (qua)
            {
                case Quality.White:
                    return TItemClass.White;
                case Quality.Green:
                    return TItemClass.Green;
                case Quality.Blue:
                    return TItemClass.Blue;
                case Quality.Purple:
                    return TItemClass.Purple;
                case Quality.Orange:
                    return TItemClass.Orange;
                case Quality.Shen:
                    return TItemClass.Shen;
                case Quality.Sheng:
                    return TItemClass.Sheng;
            }
            return TItemClass.UnKnown;
        }

        public Quality GetQuality()
        {
            try
            {
                // Enum.Parse is case-sensitive in this overload and also accepts any numeric
                // string, even one matching no member; null, empty or unknown text throws and
                // lands in the catch.
                return (Quality)Enum.Parse(typeof(Quality), m2MagicWeapon.Quality);
            }
            catch
            {
                return Quality.White;
            }
        }

        public TMagicWeaponType GetPetType()
        {
            try
            {
                // Same parse-with-fallback as GetQuality: missing or unrecognized text becomes
                // Attack.
                return (TMagicWeaponType)System.Enum.Parse(typeof(TMagicWeaponType), m2MagicWeapon.MagicWeaponType);
            }
            catch
            {
                return TMagicWeaponType.Attack;
            }
        }

        public int GetWashSkillMoney()
        {
            return 0;
        }

        public int GetWashSkillLingQi()
        {
            return 0;
        }

        public int GetConsumeMoney()
        {
            return m2MagicWeapon.ConsumeMoney;
        }

        public int GetConsumeLingQi()
        {
            return m2MagicWeapon.ConsumeLingQi;
        }

        public DfnMWConsumeItem[] GetConsumeItems()
        {
            return m2MagicWeapon.ConsumItemList;
        }

        public DfnMWConsumeCard[] GetConsumeCards()
        {
            return m2MagicWeapon.ConsumCardList;
        }

        public DfnMWConsumeItem[] GetConsumeSpecials()
        {
            return m2MagicWeapon.ConsumeSpecialList;
        }

        public TMWPotential GetPotential()
        {
            // The stored number is cast as is, so a value outside TMWPotential's members passes
            // through unchanged.
            return (TMWPotential)m2MagicWeapon.Potential;
        }

        public int GetPrice()
        {       
            return m2MagicWeapon.SellPrice;
        }

        public int GetBringLevel()
        {
            return m2MagicWeapon.BringLevel;
        }

        public string GetTexture()
        {
            return m2MagicWeapon.Texture;
        }

        public string GetFx()
        {
            return m2MagicWeapon.Fx;
        }

        public float GetNameHeight()
        {
            return (float)this.m2MagicWeapon.NamePosZNormal;
        }

        public float GetScale()
        {
            return (float)this.m2MagicWeapon.Scale;
             
        }

        public float GetScaleNotInPetHouse()
        {
            return (float)this.m2MagicWeapon.ScaleOfInMaster;
        }

        public uint GetBaseExp()
        {
            return m2MagicWeapon.BaseExp;
        }

        /// <summary>
        /// Picks the base value of one of five attributes; any other CharacteristicsType returns 0.
        /// </summary>
        public int ProperyBase(CharacteristicsType type)
        {
            int retValue = 0;
            switch (type)
            {
                case CharacteristicsType.CCons:
                    retValue = m2MagicWeapon.ConstitutionBase;
                    break;
                case CharacteristicsType.CDex:
                    retValue = m2MagicWeapon.DexterityBase;
                    break;
                case CharacteristicsType.CEne:
                    retValue = m2MagicWeapon.EnergyBase;
                    break;
                case CharacteristicsType.CIntl:
                    retValue = m2MagicWeapon.InterlligenceBase;
                    break;
                case CharacteristicsType.CStr:
                    retValue = m2MagicWeapon.StrengthBase;
                    break;
                default:
                    break;
            }
            return retValue;
        }

        public bool ResolveFlag()
        {
            // Any nonzero stored flag counts as true.
            return !(m2MagicWeapon.ResolveFlag == 0);
        }

        public int GetStarLevel()
        {
            return m2MagicWeapon.StarLevel;
        }

        public string GetResolveItemTable()
        {
            return m2MagicWeapon.ResolveTable;
        }

        public int GetResolveCost()
        {
            return m2MagicWeapon.ResolveCost;
        }


        public int GetPetMaxProperty(Common.CharacteristicsType type)
        {
            // GetPropertyRange returns null both for an attribute it doesn't handle and for a
            // record with no range set, and both cases give 0 here.
            DfnMWPropertyRange range = this.GetPropertyRange(type);
            if(range == null)
            {
                return 0;
            }
            return range.MaxValue;
        }

        public int GetPetMinProperty(Common.CharacteristicsType type)
        {
            DfnMWPropertyRange range = this.GetPropertyRange(type);
            if (range == null)
            {
                return 0;
            }
            return range.MinValue;
        }

        /// <summary>
        /// Switches over the same five attributes as ProperyBase; any other type falls through to
        /// null.
        /// </summary>
        private DfnMWPropertyRange GetPropertyRange(CharacteristicsType type)
        {
            if(this.m2MagicWeapon == null)
            {
                return null;
            }
            switch (type)
            {
                case CharacteristicsType.CCons:
                    return this.m2MagicWeapon.ConstitutionRange;
                case CharacteristicsType.CDex:
                    return this.m2MagicWeapon.DexterityRange;
                case CharacteristicsType.CEne:
                    return this.m2MagicWeapon.EnergyRange;
                case CharacteristicsType.CStr:
                    return this.m2MagicWeapon.StrengthRange;
                case CharacteristicsType.CIntl:
                    return this.m2MagicWeapon.InterlligenceRange;
            }
            return null;
        }

        public string GetBigAtlas()
        {
            // Returns empty only when the record is missing; a record with no big atlas returns
            // the field as stored.
            if (this.m2MagicWeapon == null)
            {
                return string.Empty;
            }
            return this.m2MagicWeapon.mBigAtlas;
        }

        public string GetBigSprite()
        {
            if (this.m2MagicWeapon == null)
            {
                return string.Empty;
            }
            return this.m2MagicWeapon.mBigSprite;
        }
        public int GetSkillID()
        {
            return this.m2MagicWeapon.mSkillId;
        }

        public int GetSkillLv()
        {
            return this.m2MagicWeapon.mSkillLv;
        }
        #endregion	//Function about database loadingunload
    }
}
