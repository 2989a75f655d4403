/*
 * Holds two lists for an item: property values decoded from packed words, and the newer PBProperty
 * entries. LoadFromPB rebuilds the first list, which Count and GetAddPropValueArray read.
 * LoadNewProperty replaces the second list, and GetNewPropertyStrs turns it into display entries
 * on every call. Both loads clear their list first, so each load replaces the old contents and
 * never adds to them.
 */
using System.Collections.Generic;
using ZentaRix;

namespace Common
{
    /// <summary>
    /// The additional properties of an item or rune. LoadFromPB decodes the packed words of the
    /// item message (one ItemAdditionalPropertyModifierValue each); LoadNewProperty keeps the
    /// properties of the newer message form, which GetNewPropertyStrs turns into name/value lines.
    /// </summary>
    public class ItemAdditonalProperty
    {
        private List<ItemAdditionalPropertyModifierValue> lists = new List<ItemAdditionalPropertyModifierValue>();
        private List<PBProperty> mNewProperties = new List<PBProperty>();

        public int Count
        {
            get { return lists.Count; }
        }

        public ItemAdditionalPropertyModifierValue[] GetAddPropValueArray()
        {
            return lists.ToArray();
        }

        public bool LoadFromPB(List<PBMsgProp> pbList)
        {
            // The list is cleared before the null check, so a null list leaves no properties
            // behind and returns false.
            lists.Clear();
            if (pbList == null)
            {
                return false;
            }
            for (int i = 0; i < pbList.Count; ++i)
            {
                PBMsgProp prop = pbList[i];
                // Null entries are skipped, so Count can be lower than pbList.Count.
                if (prop == null)
                {
                    continue;
                }
                ItemAdditionalPropertyModifierValue value = new ItemAdditionalPropertyModifierValue();
                // The packed word is widened to long before it is decoded into the value.
                value.SerialFromBinProperty((long)prop.prop_id);
                value.m_IsFixed = prop.is_fixed;
                lists.Add(value);
            }
            return true;
        }

        public void LoadNewProperty(List<PBProperty> properties)
        {
            mNewProperties.Clear();
            if (properties != null)
            {
                mNewProperties.AddRange(properties);
            }
        }

        public List<T3GameClient.RuneProperty> GetNewPropertyStrs()
        {
            // A new list is built on each call. Each name is looked up in the property sheet by
            // funcType, and each value is passed on as received. Null entries are skipped.
            List<T3GameClient.RuneProperty> propertys = new List<T3GameClient.RuneProperty>();
            for (int i = 0; i < mNewProperties.Count; ++i)
            {
                PBProperty prop = mNewProperties[i];
                if (prop == null)
                {
                    continue;
                }
                T3GameClient.RuneProperty runeProperty = new T3GameClient.RuneProperty();
                runeProperty.m_PropertyName = T3GameClient.Singleton<BellaZo.AdditionalPropertySheetManager>.GetInstance().GetNameByID(prop.funcType);
                runeProperty.m_PropertyValue = prop.value;
                propertys.Add(runeProperty);
            }
            return propertys;
        }
    }
}
