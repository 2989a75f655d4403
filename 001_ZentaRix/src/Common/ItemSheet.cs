/*
 * Models an item's static properties. ItemStaticPropertyID names a property by category, by index
 * within that category and, for special properties, by a state. ItemStaticPropertyModifierValue
 * decodes one packed long into such an ID plus a flat or a scaled value, and ItemStaticProperty
 * keeps a fixed array of these slots filled by LoadFromPB. The display methods first pull the
 * physical and magic attack ranges out of the slots through GetPhyAtkValue and GetMagAtkValue.
 * They then format the other slots and skip the four attack min/max entries so those are not shown
 * twice. GetStarsString rates the item's flat values against per-property maxima from a
 * BellaZo.ItemSheet, and all formatting shares one static builder.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GalsaTix;
using ZentaRix;

namespace Common
{
    public class ItemStaticPropertyID
    {
        public CharacterPropertyType characterPropertyType;
        public int typeIndex;
        public SpecialPropertyStateType specialPropertyStateType;

        public ItemStaticPropertyID()
        {
        }

        /// <summary>
        /// Category and index must both match; the special state is compared only when the category
        /// is SpecialProperty and is ignored for every other category.
        /// </summary>
        public bool IsEqual(ItemStaticPropertyID id)
        {
            if(id == null)
            {
                return false;
            }

            if(this.characterPropertyType == id.characterPropertyType)
            {
                if(this.typeIndex == id.typeIndex)
                {
                    if(this.characterPropertyType == CharacterPropertyType.SpecialProperty)
                    {
                        if(this.specialPropertyStateType == id.specialPropertyStateType)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }

    public class ItemStaticPropertyModifierValue
    {
        //当前属性的 种类，值
        public ItemPropertyModifierValue<ItemStaticPropertyID> mModifierValue = null;


        public ItemStaticPropertyModifierValue() { }

        /// <summary>
        /// Always creates the inner value, since the field starts null, and stores modifier and
        /// multifier as given without making them exclusive.
        /// </summary>
        public ItemStaticPropertyModifierValue(int modifier, int multifier, CharacterPropertyType type, int index, SpecialPropertyStateType stateType)
        {
            if (mModifierValue == null)
                mModifierValue = new ItemPropertyModifierValue<ItemStaticPropertyID>();

            this.mModifierValue.ID.characterPropertyType = type;
            this.mModifierValue.ID.typeIndex = index;
            this.mModifierValue.ID.specialPropertyStateType = stateType;
            this.mModifierValue.Modifier = modifier;
            this.mModifierValue.Multifier = multifier;
        }

        public void Clear()
        {
            SerialFromBinProperty(0);
        }
        /// <summary>
        /// The code reads bits 0-3 as the category, bits 4-9 as the index and bits 10-25 as the
        /// value. Bit 26 picks Modifier (1) or Multifier (0), and bits 27-32 are the special state.
        /// Example: 2 | (5&lt;&lt;4) | (30&lt;&lt;10) | (1&lt;&lt;26) gives category 2, index 5,
        /// Modifier 30, Multifier 0, state 0 and returns true. Any bit above 32, or negative input
        /// since &gt;&gt; keeps the sign, returns false after the fields are already written.
        /// </summary>
        public bool SerialFromBinProperty(long binProperty)
        {
            // equipExtraMaskBitCount 为4
            long localProperty = 0;
            localProperty = binProperty & 15;
            // Only a non-zero category creates the inner value. A zero category on an empty slot
            // leaves it empty and drops every later field. An existing inner value is overwritten
            // in place, which is how Clear zeroes it.
            if (localProperty != 0 && mModifierValue == null)
                mModifierValue = new ItemPropertyModifierValue<ItemStaticPropertyID>();

            if (mModifierValue != null)
                mModifierValue.ID.characterPropertyType = (CharacterPropertyType)localProperty;

            //  TypeIndex, typeIndexMaskBitCount 为6
            binProperty = binProperty >> 4;
            localProperty = binProperty & 63;
            if (mModifierValue != null)
                mModifierValue.ID.typeIndex = (int)localProperty;

            //  属性有两个区段，两个区段只有一个有数值 modifer||Multifier
            //  modifier 16bit
            //  Multifier 16bit
            //  
            binProperty = binProperty >> 6;
            localProperty = binProperty & 65535;
            binProperty = binProperty >> 16;
            if ((binProperty & 0x1) != 0)
            {
                if (mModifierValue != null)
                    mModifierValue.Modifier = (int)localProperty;
                if (mModifierValue != null)
                    mModifierValue.Multifier = 0;
            }
            else
            {
                if (mModifierValue != null)
                    mModifierValue.Modifier = 0;
                if (mModifierValue != null)
                    mModifierValue.Multifier = (int)localProperty;
            }

            // Steps past the one-bit Modifier/Multifier flag so that the special state field
            // starts at bit 0.
            binProperty = binProperty >> 1;
           

            //  SpecialType, specialPropertyStateTypeMaskBitCount 为6
            localProperty = binProperty & 63;
            if (mModifierValue != null)
                mModifierValue.ID.specialPropertyStateType = (SpecialPropertyStateType)localProperty;


            binProperty = binProperty >> 6;
            if (binProperty != 0)
            {
                return false;
            }
            return true;
        }


        //属性种类
        public CharacterPropertyType characterPropertyType
        {
            // While the slot is empty this returns NB_CharacterPropertyType instead of a real
            // category; in the same case TypeIndex returns 0 and specialPropertyStateType returns
            // NB_SpecialProperty.
            get
            {
                if (mModifierValue == null)
                    return CharacterPropertyType.NB_CharacterPropertyType;

                return mModifierValue.ID.characterPropertyType;
            }
        }

        public  int TypeIndex
        {
            get
            {
                if (mModifierValue == null)
                    return 0;

                return mModifierValue.ID.typeIndex;
            }
        }

        public SpecialPropertyStateType specialPropertyStateType
        {
            get
            {
                if (mModifierValue == null)
                    return SpecialPropertyStateType.NB_SpecialProperty;

                return mModifierValue.ID.specialPropertyStateType;
            }
        }

        /// <summary>
        /// For the battle, characteristics and score categories, the index is cast to that
        /// category's enum and the member name is used as the key into the static string table.
        /// Special properties get no lookup: the result is the special type name and the state name
        /// joined by an underscore. Empty slots and all other categories give the literal "UnKnown
        /// Type".
        /// </summary>
        public string TranslateIDToShowName()
        {
            if (mModifierValue == null)
            {
                return "UnKnown Type";
            }

            if(mModifierValue.ID.characterPropertyType == CharacterPropertyType.BattleProperty)
            {
                BattlePropertyType type = (BattlePropertyType)mModifierValue.ID.typeIndex;
                return StringManagerParser.instance().GetStaticStringVal(type.ToString());
            }
            else if (mModifierValue.ID.characterPropertyType == CharacterPropertyType.Characteristics)
            {
                CharacteristicsType type = (CharacteristicsType)mModifierValue.ID.typeIndex;
                return StringManagerParser.instance().GetStaticStringVal(type.ToString());
            }
            else if (mModifierValue.ID.characterPropertyType == CharacterPropertyType.Score)
            {
                ScoresType type = (ScoresType)mModifierValue.ID.typeIndex;
                return StringManagerParser.instance().GetStaticStringVal(type.ToString());
            }
            else if (mModifierValue.ID.characterPropertyType == CharacterPropertyType.SpecialProperty)
            {
                return string.Format("{0}_{1}", (SpecialPropertyType)mModifierValue.ID.typeIndex, mModifierValue.ID.specialPropertyStateType);
            }
            return "UnKnown Type";
        }
    }

    public class ItemStaticProperty
    {
        /// <summary>
        /// Sets the size of each slot array and the bound used by the int indexer, Count and
        /// GetStarsString. It must stay unchanged once instances exist, or those bounds would no
        /// longer match lists.Length.
        /// </summary>
        static public int 		StaticPropertyNumMax 	= 4;
        /// <summary>
        /// GetPhyAtkValue and GetMagAtkValue start from this value, so a result equal to it means
        /// neither end of the range was found.
        /// </summary>
        static public AtkValue 	EmptyAtkValue 			= new AtkValue(-1, -1);						// 用来比对 无属性
        /// <summary>
        /// One builder is shared by all instances; each formatted line sets Length to 0 first and
        /// is copied out with ToString before the next reset.
        /// </summary>
        public static System.Text.StringBuilderEx builder = new System.Text.StringBuilderEx(100);

        /// <summary>
        /// Holds StaticPropertyNumMax slots, each created in advance so that slot i always maps to
        /// pbList[i]. Clear sets it to null, after which most members return null, 0 or false.
        /// </summary>
        private ItemStaticPropertyModifierValue[] lists;

        public ItemStaticProperty()
        {
            lists = new ItemStaticPropertyModifierValue[StaticPropertyNumMax];
            for (int i = 0; i < StaticPropertyNumMax; ++i)
            {
                lists[i] = new ItemStaticPropertyModifierValue();
            }
        }


        public struct AtkValue
        {
            public AtkValue(int min, int max)
            {
                Min = min;
                Max = max;
            }
            public int Min;
            public int Max;

            // 比较两个属性之间的 值是否匹配
            public override bool Equals(object obj)
            {
                // Falls back to the default value-type comparison of Min and Max, which matches
                // the operators below.
                return base.Equals(obj);
            }


            // Summary:
            //     Serves as a hash function for a particular type. 
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            public static bool operator ==(AtkValue valueL, AtkValue valueR)
            {
                if (valueL.Max == valueR.Max && valueL.Min == valueR.Min)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            
            public static bool operator !=(AtkValue valueL, AtkValue valueR)
            {
                if (valueL.Max != valueR.Max || valueL.Min != valueR.Min)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Resets every slot and then drops the array, so the object cannot be loaded again:
        /// LoadFromPB returns false, the text methods return null and Count returns 0.
        /// GetPhyAtkValue and GetMagAtkValue read lists.Length directly, so they need lists still
        /// set.
        /// </summary>
        public void Clear()
        {
            if (lists != null)
            {
                for(int i=0; i < lists.Length; ++i)
                {
                    if (lists[i] != null)
                        lists[i].Clear();
                }

                lists = null;
            }
        }
        /// <summary>
        /// Maps pbList[i] onto slot i. List entries beyond the slot count are ignored, and slots
        /// with no entry or a null entry are reset with 0. The decoder's result is not checked, so
        /// only a cleared object returns false.
        /// </summary>
        public bool LoadFromPB(List<PBMsgProp> pbList)
        {
            if(lists == null)
            {
                return false;
            }

            // A null list is treated as empty, which resets every slot.
            int pbCount = (pbList == null ? 0 : pbList.Count);
            int maxCount = lists.Length;

            for (int i = 0; i < maxCount; ++i )
            {
                ItemStaticPropertyModifierValue value = lists[i];
                if(value == null)
                {
                    continue;
                }
                PBMsgProp prop = null;
                if (i < pbCount)
                {
                    prop = pbList[i];
                }

                if(prop == null)
                {
                    value.SerialFromBinProperty(0);
                }
                else
                {
                    value.SerialFromBinProperty((long)prop.prop_id);
                }
            }

            return true;
        }
        /// <summary>
        /// Produces one line per shown property: the attack ranges first as "name min-max", then
        /// each slot that is not an attack min/max entry. A slot with both values shows only its
        /// Modifier. Multifiers go through PercentMultifier, so Multifier 1500 prints "+15%". Slots
        /// with neither value add nothing.
        /// </summary>
        public List<string> GetStaticPropertyStrs()
        {
            if (lists == null)
            {
                return null;
            }
            String modifierStr = "{0} +{1}";
            String multifierStr = "{0} +{1}%";

            List<string> proStrs = new List<string>();

            //PhyAtk
            AtkValue phyAtk = GetPhyAtkValue();
            AtkValue magAtk = GetMagAtkValue();

            // An attack range counts as present when either end was set; the end that was not
            // found stays -1 and is printed as such.
            if (phyAtk != EmptyAtkValue)
            {
                builder.Length = 0;
                builder.AppendFormat("{0} {1}-{2}", GalsaTix.StringManagerParser.instance().GetStaticStringVal("PhyAtk"), phyAtk.Min, phyAtk.Max);
                proStrs.Add(builder.ToString());
            }

            if (magAtk != EmptyAtkValue)
            {
                builder.Length = 0;
                builder.AppendFormat("{0} {1}-{2}", GalsaTix.StringManagerParser.instance().GetStaticStringVal("MagAtk"), magAtk.Min, magAtk.Max);
                proStrs.Add(builder.ToString());
            }

            for (int i = 0; i < lists.Length; i++)
            {
                builder.Length = 0;
                if (lists[i] == null)
                {
                    continue;
                }

                ItemStaticPropertyModifierValue staticValue = lists[i];
                if (staticValue == null || staticValue.mModifierValue == null)
                {
                    continue;
                }

                // These four entries already feed the attack range lines above, so they are
                // skipped here.
                if (staticValue.characterPropertyType == CharacterPropertyType.BattleProperty && 
                    (staticValue.TypeIndex == (int)BattlePropertyType.Battle_PHY_ATK_MIN ||
                    staticValue.TypeIndex == (int)BattlePropertyType.Battle_PHY_ATK_MAX ||
                    staticValue.TypeIndex == (int)BattlePropertyType.Battle_Mag_ATK_MAX ||
                    staticValue.TypeIndex == (int)BattlePropertyType.Battle_Mag_ATK_MIN))
                {
                    continue;
                }

                if (staticValue.mModifierValue.HasModifierValue)
                {
                    builder.AppendFormat(modifierStr, staticValue.TranslateIDToShowName(), staticValue.mModifierValue.Modifier);
                    proStrs.Add(builder.ToString());
                }
                else if (staticValue.mModifierValue.HasMultifierValue)
                {
                    builder.AppendFormat(multifierStr, staticValue.TranslateIDToShowName(), staticValue.mModifierValue.PercentMultifier);
                    proStrs.Add(builder.ToString());
                }
                else
                {
                    continue;
                }
            }

            return proStrs;
        }

        /// <summary>
        /// 计算物品跟最大值相比的质量星级
        /// </summary>
        /// <param name="itemSheet"></param>
        /// <returns></returns>
        public string GetStarsString(BellaZo.ItemSheet itemSheet)
        {
            if (null == itemSheet)
                return string.Empty;

            // Only flat Modifier values are summed. A slot with no match in the sheet adds to
            // neither sum, so the two totals always cover the same properties.
            int maxValue = 0;
            int originalValue = 0;
            

            // Every slot is visited, since filled slots may follow empty ones.
            for (int i = 0; i < StaticPropertyNumMax; ++i)
            {
                // The int indexer returns null rather than throwing, so a failed lookup just skips
                // the slot.
                ItemStaticPropertyModifierValue itemStaticPropertyModifierValue = this[i];
                if (null == itemStaticPropertyModifierValue || null == itemStaticPropertyModifierValue.mModifierValue)
                    continue;
                ItemStaticPropertyModifierValue propertyModifierValueById = null;

                // 装备静态属性最大值查询
                propertyModifierValueById = itemSheet.GetMaxPropertyModiferById(itemStaticPropertyModifierValue.mModifierValue.ID);

                if (null == propertyModifierValueById)
                    continue;
                maxValue += propertyModifierValueById.mModifierValue.Modifier;
                originalValue += itemStaticPropertyModifierValue.mModifierValue.Modifier;
            }

            // Returns empty when either sum is not positive, which also keeps the division below
            // from using a zero maximum.
            if (0 >= maxValue || 0 >= originalValue)
                return string.Empty;

            // Maps the item's total onto 0-100, where 34% of the maximum scores 0 and the full
            // maximum scores 100. Example: max 100 and own 90 give 100*(90-34)/66 ≈ 84.8,
            // truncated to 84, which is 4 stars. Own 20 gives a negative value, which is clamped
            // to 0.
            int quality = (int)(100 * (originalValue - 0.34f * maxValue) / (0.66f * maxValue));
            if (0 > quality)
                quality = 0;
            if (100 < quality)
                quality = 100;
            // GetQualityStars returns at least 1, so a rated item always shows at least one full
            // star.
            int stars = GetQualityStars(quality);

            string starsString = string.Empty;

            // 将五个图片放入其中
            for (int i = 0; i < 5; ++i)
            {
                // Five icon tags are built, full for the first "stars" positions and empty for the
                // rest; 3 stars gives full, full, full, empty, empty.
                string iconName = (i < stars ? "jianding_star_full" : "jianding_star_empty");
                starsString += string.Format("<I=0, 25, 25>{0}</I>", iconName);
            }

            return starsString;
        }

        /// <summary>
        /// Works like GetStaticPropertyStrs, but each line starts with the FixedPropSign string and
        /// ends with a newline. A slot with both values puts both lines into one list entry instead
        /// of showing only the Modifier.
        /// </summary>
        public List<string> GetTextListEx()
        {
            if (lists == null)
            {
                return null;
            }

            List<string> proStrs = new List<string>();

            // Re-creates the shared builder if the static field was set to null elsewhere.
            if(builder == null)
            {
                builder = new System.Text.StringBuilderEx(2048);
            }

            string colorIcon = GalsaTix.StringManagerParser.instance().GetStaticStringVal("FixedPropSign");

            //PhyAtk
            AtkValue phyAtk = GetPhyAtkValue();
            AtkValue magAtk = GetMagAtkValue();

            if (phyAtk != EmptyAtkValue)
            {
                builder.Length = 0;
                builder.AppendFormat("{0}{1}: {2}-{3}", colorIcon, GalsaTix.StringManagerParser.instance().GetStaticStringVal("PhyAtk"), phyAtk.Min, phyAtk.Max);
                builder.Append("\n");
                proStrs.Add(builder.ToString());
            }

            if (magAtk != EmptyAtkValue)
            {
                builder.Length = 0;
                builder.AppendFormat("{0}{1}: {2}-{3}", colorIcon, GalsaTix.StringManagerParser.instance().GetStaticStringVal("MagAtk"), magAtk.Min, magAtk.Max);
                builder.Append("\n");
                proStrs.Add(builder.ToString());
            }

            for (int i = 0; i < lists.Length; i++)
            {
                builder.Length = 0;
                ItemStaticPropertyModifierValue staticValue = lists[i];
                // Slots without any value are skipped before the attack filter, so no empty entry
                // is added to the list.
                if (staticValue == null || staticValue.mModifierValue == null || !staticValue.mModifierValue.HasAnyValue)
                {
                    continue;
                }

				if (staticValue.characterPropertyType == CharacterPropertyType.BattleProperty &&
					(staticValue.TypeIndex == (int)BattlePropertyType.Battle_PHY_ATK_MIN ||
					staticValue.TypeIndex == (int)BattlePropertyType.Battle_PHY_ATK_MAX ||
					staticValue.TypeIndex == (int)BattlePropertyType.Battle_Mag_ATK_MAX ||
					staticValue.TypeIndex == (int)BattlePropertyType.Battle_Mag_ATK_MIN))
				{
					continue;
				}

                // The name is resolved once and reused for both possible lines of this slot.
                string shownName = staticValue.TranslateIDToShowName();

                if (staticValue.mModifierValue.HasModifierValue)
				{
                    builder.AppendFormat("{0}{1} +{2}", colorIcon, shownName, staticValue.mModifierValue.Modifier);
                    builder.Append("\n");
				}
				if (staticValue.mModifierValue.HasMultifierValue)
				{
                    builder.AppendFormat("{0}{1} +{2}%", colorIcon, shownName, staticValue.mModifierValue.PercentMultifier);
                    builder.Append("\n");
				}
                proStrs.Add(builder.ToString());
            }

            return proStrs;
        }

        /// <summary>
        /// Produces the same lines as GetTextListEx, each wrapped in an &lt;S=colorStyle&gt; tag.
        /// colorStyle is passed as the last argument but referenced as {4} or {3}, so the
        /// placeholder numbers, not the argument order, decide where it appears.
        /// </summary>
        public List<string> GetRTextListEx(string colorStyle = "Unknown")
        {
            if (lists == null)
            {
                return null;
            }

            List<string> proStrs = new List<string>();

            if (builder == null)
            {
                builder = new System.Text.StringBuilderEx(2048);
            }

            string colorIcon = GalsaTix.StringManagerParser.instance().GetStaticStringVal("FixedPropSign");

            //PhyAtk
            AtkValue phyAtk = GetPhyAtkValue();
            AtkValue magAtk = GetMagAtkValue();

            if (phyAtk != EmptyAtkValue)
            {
                builder.Length = 0;
                builder.AppendFormat("<S={4}>{0}{1}: {2}-{3}</S>", colorIcon, GalsaTix.StringManagerParser.instance().GetStaticStringVal("PhyAtk"), phyAtk.Min, phyAtk.Max, colorStyle);
                
                builder.Append("\n");
                proStrs.Add(builder.ToString());
            }

            if (magAtk != EmptyAtkValue)
            {
                builder.Length = 0;
                builder.AppendFormat("<S={4}>{0}{1}: {2}-{3}</S>", colorIcon, GalsaTix.StringManagerParser.instance().GetStaticStringVal("MagAtk"), magAtk.Min, magAtk.Max, colorStyle);
                builder.Append("\n");
                proStrs.Add(builder.ToString());
            }

            for (int i = 0; i < lists.Length; i++)
            {
                builder.Length = 0;
                ItemStaticPropertyModifierValue staticValue = lists[i];
                if (staticValue == null || staticValue.mModifierValue == null || !staticValue.mModifierValue.HasAnyValue)
                {
                    continue;
                }

                if (staticValue.characterPropertyType == CharacterPropertyType.BattleProperty &&
                    (staticValue.TypeIndex == (int)BattlePropertyType.Battle_PHY_ATK_MIN ||
                    staticValue.TypeIndex == (int)BattlePropertyType.Battle_PHY_ATK_MAX ||
                    staticValue.TypeIndex == (int)BattlePropertyType.Battle_Mag_ATK_MAX ||
                    staticValue.TypeIndex == (int)BattlePropertyType.Battle_Mag_ATK_MIN))
                {
                    continue;
                }

                string shownName = staticValue.TranslateIDToShowName();

                if (staticValue.mModifierValue.HasModifierValue)
                {
                    builder.AppendFormat("<S={3}>{0}{1} +{2}</S>", colorIcon, shownName, staticValue.mModifierValue.Modifier, colorStyle);
                    builder.Append("\n");
                }
                if (staticValue.mModifierValue.HasMultifierValue)
                {
                    builder.AppendFormat("<S={3}>{0}{1} +{2}%</S>", colorIcon, shownName, staticValue.mModifierValue.PercentMultifier, colorStyle);
                    builder.Append("\n");
                }
                proStrs.Add(builder.ToString());
            }

            return proStrs;
        }


        /// <summary>
        /// Uses the same layout as GetRTextListEx, but every label is the "Vitalize" string and
        /// every value is scaled by ratio as a percentage and truncated to int. Example: ratio 30
        /// turns an attack range of 100-150 into 30-45, Modifier 7 into 2, and Multifier 1500 (15%)
        /// into 4%. With the default ratio 0 every value prints as 0, but the lines are still
        /// produced.
        /// </summary>
        public List<string> GetRTextListExByVitalize(string colorStyle = "Unknown",float ratio = 0)
        {
            if (lists == null)
            {
                return null;
            }

            List<string> proStrs = new List<string>();

            if (builder == null)
            {
                builder = new System.Text.StringBuilderEx(2048);
            }

            string colorIcon = GalsaTix.StringManagerParser.instance().GetStaticStringVal("FixedPropSign");

            //PhyAtk
            AtkValue phyAtk = GetPhyAtkValue();
            AtkValue magAtk = GetMagAtkValue();

            if (phyAtk != EmptyAtkValue)
            {
                builder.Length = 0;
                builder.AppendFormat("<S={4}>{0}{1}: {2}-{3}</S>", colorIcon, GalsaTix.StringManagerParser.instance().GetStaticStringVal("Vitalize"), (int)(phyAtk.Min * (ratio / 100.0f)), (int)(phyAtk.Max * (ratio / 100.0f)), colorStyle);

                builder.Append("\n");
                proStrs.Add(builder.ToString());
            }

            if (magAtk != EmptyAtkValue)
            {
                builder.Length = 0;
                builder.AppendFormat("<S={4}>{0}{1}: {2}-{3}</S>", colorIcon, GalsaTix.StringManagerParser.instance().GetStaticStringVal("Vitalize"), (int)(magAtk.Min * (ratio / 100.0f)), (int)(magAtk.Max * (ratio / 100.0f)), colorStyle);
                builder.Append("\n");
                proStrs.Add(builder.ToString());
            }

            for (int i = 0; i < lists.Length; i++)
            {
                builder.Length = 0;
                ItemStaticPropertyModifierValue staticValue = lists[i];
                if (staticValue == null || staticValue.mModifierValue == null || !staticValue.mModifierValue.HasAnyValue)
                {
                    continue;
                }

                if (staticValue.characterPropertyType == CharacterPropertyType.BattleProperty &&
                    (staticValue.TypeIndex == (int)BattlePropertyType.Battle_PHY_ATK_MIN ||
                    staticValue.TypeIndex == (int)BattlePropertyType.Battle_PHY_ATK_MAX ||
                    staticValue.TypeIndex == (int)BattlePropertyType.Battle_Mag_ATK_MAX ||
                    staticValue.TypeIndex == (int)BattlePropertyType.Battle_Mag_ATK_MIN))
                {
                    continue;
                }

                // The property's own name is not used here; every slot line carries the same
                // Vitalize label.
                string shownName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Vitalize");

                if (staticValue.mModifierValue.HasModifierValue)
                {
                    builder.AppendFormat("<S={3}>{0}{1} +{2}</S>", colorIcon, shownName, (int)(staticValue.mModifierValue.Modifier * (ratio / 100.0f)), colorStyle);
                    builder.Append("\n");
                }
                if (staticValue.mModifierValue.HasMultifierValue)
                {
                    builder.AppendFormat("<S={3}>{0}{1} +{2}%</S>", colorIcon, shownName, (int)(staticValue.mModifierValue.PercentMultifier * (ratio / 100.0f)), colorStyle);
                    builder.Append("\n");
                }
                proStrs.Add(builder.ToString());
            }

            return proStrs;
        }

        /// <summary>
        /// Out-of-range indices and a cleared object are reported by throwing and at once catching,
        /// so callers always get null instead of an exception. The bound is StaticPropertyNumMax,
        /// not lists.Length.
        /// </summary>
        public ItemStaticPropertyModifierValue this[int index]
        {
            get
            {
                try 
                {
                    if(lists == null)
                    {
                        throw new System.Exception("Item Static Property List Null Exception");
                    }
                    if (index < 0 || index >= ItemStaticProperty.StaticPropertyNumMax)
                    {
                        throw new System.Exception("Index out of range Exception when Getting Item Static Property");
                    }

                    return lists[index];
                }
                catch 
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the first slot that has a value and an equal ID, so with duplicates the earliest
        /// slot wins and empty slots never match. Each slot must be non-null, as the constructor
        /// ensures.
        /// </summary>
        public ItemStaticPropertyModifierValue this[ItemStaticPropertyID id]
        {
            get
            {
                if(id == null || lists == null)
                {
                    return null;
                }

                for(int i = 0; i < lists.Length; ++i)
                {
                    if (lists[i].mModifierValue == null)
                        continue;

                    if(lists[i].mModifierValue.HasAnyValue && lists[i].mModifierValue.ID.IsEqual(id))
                    {
                        return lists[i];
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// 返回物品静态属性数量
        /// </summary>
        /// <value>The count.</value>
        public int Count
        {
            get
            {
                if (lists == null)
                {
                    return 0;
                }

                // Counts slots whose Modifier or Multifier is non-zero; slots that hold only an ID
                // are not counted.
                int count = 0;
                for (int i = 0; i < StaticPropertyNumMax; ++i)
                {
                    if (lists[i].mModifierValue == null)
                        continue;

                    if (lists[i].mModifierValue.HasAnyValue)
                    {
                        ++count;
                    }
                }

                return count;
            }
        }

        /// <summary>
        /// Scans every slot for the physical attack min and max battle entries and copies their
        /// Modifier into the range. If an entry appears twice, the later slot wins. Multifier
        /// values on these entries are ignored.
        /// </summary>
        public AtkValue GetPhyAtkValue()
        {
            AtkValue phyAtk = EmptyAtkValue;

            for (int i = 0; i < lists.Length; i++)
            {
                if (lists[i] == null)
                {
                    continue;
                }

                ItemPropertyModifierValue<ItemStaticPropertyID> iValue = lists[i].mModifierValue;
                if (iValue == null)
                    continue;
                if(iValue.ID.characterPropertyType == CharacterPropertyType.BattleProperty)
                {
                    switch ((BattlePropertyType)iValue.ID.typeIndex)
                    {
                        case BattlePropertyType.Battle_PHY_ATK_MIN:
                            {
                                phyAtk.Min = iValue.Modifier;
                                break;
                            }
                        case BattlePropertyType.Battle_PHY_ATK_MAX:
                            {
                                phyAtk.Max = iValue.Modifier;
                                break;
                            }
                        default:
                            break;
                    }
                }
            }

            return phyAtk;
        }

        /// <summary>
        /// Does the same scan as GetPhyAtkValue, for the magic attack min and max entries.
        /// </summary>
        public AtkValue GetMagAtkValue()
        {
            AtkValue magAtk = EmptyAtkValue;

            for (int i = 0; i < lists.Length; i++)
            {
                if (lists[i] == null)
                {
                    continue;
                }

                ItemPropertyModifierValue<ItemStaticPropertyID> iValue = lists[i].mModifierValue;
                if (iValue == null)
                    continue;
                if (iValue.ID.characterPropertyType == CharacterPropertyType.BattleProperty)
                {
                    switch ((BattlePropertyType)iValue.ID.typeIndex)
                    {
                        case BattlePropertyType.Battle_Mag_ATK_MIN:
                            {
                                magAtk.Min = iValue.Modifier;
                                break;
                            }
                        case BattlePropertyType.Battle_Mag_ATK_MAX:
                            {
                                magAtk.Max = iValue.Modifier;
                                break;
                            }
                        default:
                            break;
                    }
                }
            }

            return magAtk;
        }
        /// <summary>
        /// 根据品质质量返回星星数量
        /// </summary>
        /// <param name="quality"></param>
        /// <returns></returns>
        public static int GetQualityStars(int quality)
        {
            // 0-19 1星，20-44 2星，45-69 3星，70-89 4星，90-100 5星
            if (0 <= quality && 
                20 > quality)
            {
                return 1;
            }
            else if (20 <= quality &&
                45 > quality)
            {
                return 2;
            }
            else if (45 <= quality &&
                70 > quality)
            {
                return 3;
            }
            else if (70 <= quality &&
                90 > quality)
            {
                return 4;
            }
            else
            {
                // Anything outside 0-100 also lands here, so a negative quality gives 5;
                // GetStarsString clamps before it calls this.
                return 5;
            }
        }
    }


}
