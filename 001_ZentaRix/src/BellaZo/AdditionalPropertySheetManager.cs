/*
 * Builds two lookup tables once, when the singleton is constructed, from configuration sheets that
 * SheetManager finds by the names given in the client settings. One table maps an
 * additional-property ID to its display name. The other maps an item class to a maximum count.
 * Both tables are sorted dictionaries that only grow, and when an ID or item class appears more
 * than once, the first row read is the one kept. If a sheet is missing or has the wrong type, its
 * table stays empty and lookups return the defaults.
 */
namespace BellaZo{
    using UnityEngine;
    using System.Collections.Generic;
    using T3GameClient;

    public class AdditionalPropertySheetManager :  Singleton<AdditionalPropertySheetManager>
    {
        SortedDictionary<int, string> _AdditionalPropertyNameMap;
        SortedDictionary<Common.TItemClass, int> _AdditionalPropertyItemClassCountMap;

        public AdditionalPropertySheetManager()
        {
            _AdditionalPropertyNameMap = new SortedDictionary<int, string>();
            _AdditionalPropertyItemClassCountMap = new SortedDictionary<Common.TItemClass, int>();
            string addPropCountSheetName = xyjClient.Setting.AddPropCountSheet;
            // The `as` cast gives null when the named sheet is not an
            // AdditionalPropertyCountTableSheet, and the builder then returns without adding
            // anything.
            AdditionalPropertyCountTableSheet additionalPropertyCountTableSheet = Singleton<SheetManager>.GetInstance().GetSheetByName(addPropCountSheetName) as AdditionalPropertyCountTableSheet;
            BuildAddPropCountTableMap(additionalPropertyCountTableSheet);

            string addPropNameSheetName = xyjClient.Setting.AddPropNameSheet;
            AdditionalPropertyListSheet additionalPropertyListSheet = Singleton<SheetManager>.GetInstance().GetSheetByName(addPropNameSheetName) as AdditionalPropertyListSheet;
            BuildAddPropListMap(additionalPropertyListSheet);
        }

        /// <summary>
        /// Public, so it can be called again to merge another list sheet into the name table; IDs
        /// that are already present keep their old names.
        /// </summary>
        public void BuildAddPropListMap(AdditionalPropertyListSheet sheet)
        {
            if (sheet == null)
                return;
            DfnItemAddProp[] props = sheet.GetProps();
            if(props == null)
                return;
            int lenth = props.Length;
            for(int i = 0; i < lenth; i++)
            {
                DfnItemAddProp prop = props[i];
                if(null == prop)
                    continue;
                // A duplicate ID is skipped rather than passed to Add, which would throw on an
                // existing key.
                if(_AdditionalPropertyNameMap.ContainsKey(prop.ID) == false)
                {
                    _AdditionalPropertyNameMap.Add(prop.ID, prop.ShowName);
                }
            }
        }

        /// <summary>
        /// An unknown ID gives string.Empty, so callers cannot tell a missing entry from one whose
        /// name is empty.
        /// </summary>
        public string GetNameByID(int id)
        {
            string name = string.Empty;
            if(_AdditionalPropertyNameMap.TryGetValue( id, out name))
            {
                return name;
            }
            return string.Empty;
        }

        void BuildAddPropCountTableMap(AdditionalPropertyCountTableSheet  sheet)
        {
            if (sheet == null)
                return;
            DfnItemAddPropCount[] table = sheet.GetTable();
            if (table == null)
                return;
            int length = table.Length;
            for (int i = 0; i < length; i++)
            {
                DfnItemAddPropCount prop = table[i];
                if(null == prop)
                    continue;
                // Only the first CountMax seen for each item class is stored.
                if (_AdditionalPropertyItemClassCountMap.ContainsKey(prop.ItemClass) == false)
                {
                    _AdditionalPropertyItemClassCountMap.Add(prop.ItemClass, prop.CountMax);
                }

            }
        }

        /// <summary>
        /// TryGetValue sets count to 0 when the key is missing, so an unknown item class returns 0.
        /// </summary>
        public int GetCountMaxByItemClass(Common.TItemClass itemClass)
        {
            int count = 0;
            if(_AdditionalPropertyItemClassCountMap.TryGetValue(itemClass, out count) )
            {
                return count;
            }
            return count;
        }
    }
}
