/*
 * Loads cost tables from an XML config and sums the LZ and money costs of an operation on an item,
 * based on that item's additional properties. Init registers LoadLegacyCostConfig and
 * ClearConfigData with the config loader. Loading fills three lists: a base cost per property
 * count, plus fixed or per costs for locked property ids and for unlocked property ids.
 * GetLegacyCostValue adds the base cost for the item's property count, then the cost of each
 * locked and each unlocked property, to the caller's totals.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Common;

namespace T3GameClient
{
    /// <summary>
    /// One propitem row: the costs added when an item's property count equals ItemNum.
    /// </summary>
    public class PropItemInfo
    {
        private int itemNum;
        private int costLZ;
        private int costMoney;

        public PropItemInfo()
        {

        }

        public int ItemNum
        {
            get { return itemNum; }
            set { itemNum = value; }
        }

        public int CostLZ
        {
            get { return costLZ; }
            set { costLZ = value; }
        }

        public int CostMoney
        {
            get { return costMoney; }
            set { costMoney = value; }
        }
    }

    /// <summary>
    /// One lockprop or unlockprop row. Id is matched against a property's PropID; the Fixed pair is
    /// charged when HasModifierValue is set, otherwise the Per pair when HasMultifierValue is set.
    /// </summary>
    public class PropInfo
    {
        private int mId;
        private int mFixedLZ;
        private int mFixedMoney;
        private int mPerLZ;
        private int mPerMoney;

        public PropInfo()
        { 
        
        }

        public int Id
        {
            get { return this.mId; }
            set { this.mId = value; }
        }

        public int FixedLZ
        {
            get { return this.mFixedLZ; }
            set { this.mFixedLZ = value; }
        }

        public int FixedMoney
        {
            get { return this.mFixedMoney; }
            set { this.mFixedMoney = value; }
        }

        public int PerLZ
        {
            get { return this.mPerLZ; }
            set { this.mPerLZ = value; }
        }

        public int PerMoney
        {
            get { return this.mPerMoney; }
            set { this.mPerMoney = value; }
        }
    }
    public class LegacyCostManager : Singleton<LegacyCostManager>
    {
        /// <summary>
        /// Returned by ParseXMLToInt32 for a missing or unparsable attribute, and also checked
        /// against the property count.
        /// </summary>
        private const int invalidValue = -1;
        /// <summary>
        /// Reused buffer for attribute names; each use resets Length to 0 before appending.
        /// </summary>
        StringBuilderEx strBuilder = new StringBuilderEx();

        //道具基础花费列表
        private List<PropItemInfo> mPropItemInfoList = new List<PropItemInfo>();
        //锁定属性基础花费列表
        private List<PropInfo> mLockPropInfoList = new List<PropInfo>();
        //非锁定属性基础花费列表
        private List<PropInfo> mUnLockPropInfoList = new List<PropInfo>();

        /// <summary>
        /// Reused on every GetLegacyCostValue call and passed by ref to GetAddPropertiesList; a
        /// capacity of 5 is only an initial size.
        /// </summary>
        List<ItemAdditionalPropertyModifierValue> lockPropList = new List<ItemAdditionalPropertyModifierValue>(5);
        List<ItemAdditionalPropertyModifierValue> unlockPropList = new List<ItemAdditionalPropertyModifierValue>(5);

        /// <summary>
        /// Nothing is loaded here; the config loader later calls LoadLegacyCostConfig with the
        /// legacy_cost_config text and ClearConfigData to drop it.
        /// </summary>
        public void Init()
        {
            Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCLegacyCost, "legacy_cost_config", LoadLegacyCostConfig, ClearConfigData);
        }

        private void LoadLegacyCostConfig(string legacyCostConfig)
        {
            // Clearing first makes a reload replace the tables instead of appending to them; after
            // an empty config the tables stay empty, so later cost lookups return false.
            ClearConfigData();

            if (strBuilder == null)
            {
                strBuilder = new StringBuilderEx();
            }

            if (string.IsNullOrEmpty(legacyCostConfig))
            {
                DebugLog.LogError("legacyCostConfig is null or  \"\"! ");
                return;
            }

            XmlReader xmlReader = XmlReader.Create(new StringReader(legacyCostConfig));
            if (null == xmlReader)
            {
                UnityEngine.Debug.LogError("xmlReader null");
                return;
            }
            PropItemInfo objItem = null;
            PropInfo objProp = null;
            // Scans every node. Each of the three element names adds one row, but only when the
            // element has attributes, and a missing or non-numeric attribute is stored as -1.
            // Example: a propitem element with num 2 and costlz 10 but no costm gives ItemNum 2,
            // CostLZ 10, CostMoney -1.
            while (xmlReader.Read())
            {
                if (xmlReader.MoveToContent() == System.Xml.XmlNodeType.Element && xmlReader.Name == "propitem")
                {
                    objItem = new PropItemInfo();
                    if (xmlReader.HasAttributes)
                    {
                        strBuilder.Length = 0;
                        strBuilder.Append("num");
                        objItem.ItemNum = ParseXMLToInt32(xmlReader, strBuilder.ToString());

                        strBuilder.Length = 0;
                        strBuilder.Append("costlz");
                        objItem.CostLZ = ParseXMLToInt32(xmlReader, strBuilder.ToString());

                        strBuilder.Length = 0;
                        strBuilder.Append("costm");
                        objItem.CostMoney = ParseXMLToInt32(xmlReader, strBuilder.ToString());

                        mPropItemInfoList.Add(objItem);
                    }
                }

                if (xmlReader.MoveToContent() == System.Xml.XmlNodeType.Element && xmlReader.Name == "lockprop")
                {
                    objProp = new PropInfo();
                    if (xmlReader.HasAttributes)
                    {
                        strBuilder.Length = 0;
                        strBuilder.Append("id");
                        objProp.Id = ParseXMLToInt32(xmlReader, strBuilder.ToString());

                        strBuilder.Length = 0;
                        strBuilder.Append("fixedlz");
                        objProp.FixedLZ = ParseXMLToInt32(xmlReader, strBuilder.ToString());

                        strBuilder.Length = 0;
                        strBuilder.Append("fixedm");
                        objProp.FixedMoney = ParseXMLToInt32(xmlReader, strBuilder.ToString());

                        strBuilder.Length = 0;
                        strBuilder.Append("perlz");
                        objProp.PerLZ = ParseXMLToInt32(xmlReader, strBuilder.ToString());

                        strBuilder.Length = 0;
                        strBuilder.Append("perm");
                        objProp.PerMoney = ParseXMLToInt32(xmlReader, strBuilder.ToString());

                        mLockPropInfoList.Add(objProp);
                    }
                }

                if (xmlReader.MoveToContent() == System.Xml.XmlNodeType.Element && xmlReader.Name == "unlockprop")
                {
                    objProp = new PropInfo();
                    if (xmlReader.HasAttributes)
                    {
                        strBuilder.Length = 0;
                        strBuilder.Append("id");
                        objProp.Id = ParseXMLToInt32(xmlReader, strBuilder.ToString());

                        strBuilder.Length = 0;
                        strBuilder.Append("fixedlz");
                        objProp.FixedLZ = ParseXMLToInt32(xmlReader, strBuilder.ToString());

                        strBuilder.Length = 0;
                        strBuilder.Append("fixedm");
                        objProp.FixedMoney = ParseXMLToInt32(xmlReader, strBuilder.ToString());

                        strBuilder.Length = 0;
                        strBuilder.Append("perlz");
                        objProp.PerLZ = ParseXMLToInt32(xmlReader, strBuilder.ToString());

                        strBuilder.Length = 0;
                        strBuilder.Append("perm");
                        objProp.PerMoney = ParseXMLToInt32(xmlReader, strBuilder.ToString());

                        mUnLockPropInfoList.Add(objProp);
                    }
                }
            }

            // Leaves the shared builder empty for the next load.
            strBuilder.Length = 0;
            xmlReader.Close();
        }

        /// <summary>
        /// 计算总花费
        /// </summary>
        /// <param name="itemSheet"></param>
        /// <param name="legacyItem"></param>
        /// <param name="totalCostLZ"></param>
        /// <param name="totalCostMoney"></param>
        /// <returns></returns>
        public bool GetLegacyCostValue(BellaZo.ItemSheet itemSheet, GameItemEx legacyItem, ref int totalCostLZ, ref int totalCostMoney)
        {
            // Totals are added to and never reset, so a caller wanting only this item's cost
            // passes zeros. The steps run in order and stop at the first failure, and any
            // additions already made stay in the totals. Example: a base row for 2 properties adds
            // 10 LZ and 100 money, and one locked property with fixed costs 5 and 50 raises the
            // totals to 15 and 150.
            bool retValue = false;

            if (legacyItem == null)
            {
                DebugLog.LogError("legacy object is null");
                return retValue;
            }

            int propCount = legacyItem.GetAddPropertiesCount();
            // Only -1 is rejected here; any other count, even one without a config row, goes on to
            // GetPropItemCost.
            if (propCount == invalidValue)
            {
                DebugLog.LogError("propCount is invalid value! propCount = " + invalidValue);
                return retValue;
            }

            //道具基础花费
            retValue = GetPropItemCost(propCount, ref totalCostLZ, ref totalCostMoney);
            if (!retValue)
            {
                DebugLog.LogError("Calculate GetPropItemCost error!");
                return retValue;
            }

            // The two reused lists are passed by ref and then read as the locked and unlocked
            // properties below.
            retValue = legacyItem.GetAddPropertiesList(itemSheet, ref lockPropList, ref unlockPropList);
            if (!retValue)
            {
                DebugLog.LogError("get addprop id list error!");
                return retValue;
            }

            //计算锁定属性花费
            retValue = GetLockPropCost(lockPropList, ref totalCostLZ, ref totalCostMoney);
            if (!retValue)
            {
                DebugLog.LogError("calculate lock prop cost error!");
                return retValue;
            }

            //计算非锁定属性花费
            retValue = GetUnLockPropCost(unlockPropList, ref totalCostLZ, ref totalCostMoney);
            if (!retValue)
            {
                DebugLog.LogError("calculate unlock prop cost error!");
                return retValue;
            }

            return true;
        }

        /// <summary>
        /// Empties the three tables; also registered as the loader's clear callback.
        /// </summary>
        private void ClearConfigData()
        {
            if (mPropItemInfoList != null)
            {
                mPropItemInfoList.Clear();
            }

            if (mLockPropInfoList != null)
            {
                mLockPropInfoList.Clear();
            }

            if (mUnLockPropInfoList != null)
            {
                mUnLockPropInfoList.Clear();
            }
        }

        /// <summary>
        /// 计算道具花费
        /// </summary>
        /// <param name="itemNum"></param>
        /// <param name="costLz"></param>
        /// <param name="costMoney"></param>
        /// <returns></returns>
        private bool GetPropItemCost(int itemNum, ref int costLz, ref int costMoney)
        {
            // Adds the costs of the first row whose ItemNum equals the property count and returns
            // true; with no matching row nothing is added and it returns false, which fails the
            // whole calculation. Example: rows for 1, 2 and 3 properties and a count of 2 add only
            // the second row's costs.
            if (mPropItemInfoList == null)
            {
                return false;
            }

            int count = mPropItemInfoList.Count;
            PropItemInfo propItemInfo = null;

            //计算花费
            for (int index = 0; index < count; index++)
            {
                propItemInfo = mPropItemInfoList[index];
                if (propItemInfo == null)
                {
                    continue;
                }

                if (itemNum == propItemInfo.ItemNum)
                {
                    costLz += propItemInfo.CostLZ;
                    costMoney += propItemInfo.CostMoney;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 计算锁定属性花费
        /// </summary>
        /// <param name="lockPropList"></param>
        /// <param name="costLZ"></param>
        /// <param name="costMoney"></param>
        /// <returns></returns>
        private bool GetLockPropCost(List<ItemAdditionalPropertyModifierValue> lockPropList, ref int costLZ, ref int costMoney)
        {
            // Fails when no lockprop rows were loaded, even if the item has no locked properties;
            // an empty property list adds nothing and succeeds.
            if (mLockPropInfoList == null || mLockPropInfoList.Count < 1 || lockPropList == null || lockPropList.Count < 0)
            {
                return false;
            }

            ItemAdditionalPropertyModifierValue lockProp = null;
            int countLockInfoList = mLockPropInfoList.Count;
            int countLockProp = lockPropList.Count;
            PropInfo lockProerpInfo = null;

            for (int indexList = 0; indexList < countLockProp; indexList++)
            {
                lockProp = lockPropList[indexList];
                if (lockProp == null)
                {
                    continue;
                }

                // Each property is charged at most once, by the first row with its id: a modifier
                // value takes the fixed costs, otherwise a multiplier value takes the per costs. A
                // property with neither value, or without a matching row, adds nothing.
                for (int indexLockConfig = 0; indexLockConfig < countLockInfoList; indexLockConfig++)
                {
                    lockProerpInfo = mLockPropInfoList[indexLockConfig];
                    if (lockProerpInfo == null)
                    {
                        continue;
                    }

                    if (lockProp.PropID == lockProerpInfo.Id && lockProp.mModifierValue != null)
                    {
                        if (lockProp.mModifierValue.HasModifierValue)
                        {
                            costLZ += lockProerpInfo.FixedLZ;
                            costMoney += lockProerpInfo.FixedMoney;
                            break;
                        }
                        else if (lockProp.mModifierValue.HasMultifierValue)
                        {
                            costLZ += lockProerpInfo.PerLZ;
                            costMoney += lockProerpInfo.PerMoney;
                            break;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 计算非锁定属性花费
        /// </summary>
        /// <param name="unLockPropList"></param>
        /// <param name="costLZ"></param>
        /// <param name="costMoney"></param>
        /// <returns></returns>
        private bool GetUnLockPropCost(List<ItemAdditionalPropertyModifierValue> unLockPropList, ref int costLZ, ref int costMoney)
        {
            // Same rules as GetLockPropCost, applied to unlocked properties and the unlockprop
            // rows; an empty unlockprop table fails the calculation even when the item has no
            // unlocked properties.
            if (mUnLockPropInfoList == null || mUnLockPropInfoList.Count < 1 || unLockPropList == null || unLockPropList.Count < 0)
            {
                return false;
            }
            ItemAdditionalPropertyModifierValue unLockProp = null;
            int countUnLockInfoList = mUnLockPropInfoList.Count;
            int countUnLockProp = unLockPropList.Count;
            PropInfo unLockProerpInfo = null;

            for (int indexList = 0; indexList < countUnLockProp; indexList++)
            {
                unLockProp = unLockPropList[indexList];
                if (unLockProp == null)
                {
                    continue;
                }

                for (int indexUnLockConifg = 0; indexUnLockConifg < countUnLockInfoList; indexUnLockConifg++)
                {
                    unLockProerpInfo = mUnLockPropInfoList[indexUnLockConifg];
                    if (unLockProerpInfo == null)
                    {
                        continue;
                    }

                    if (unLockProp.PropID == unLockProerpInfo.Id && unLockProp.mModifierValue != null)
                    {
                        if (unLockProp.mModifierValue.HasModifierValue)
                        {
                            costLZ += unLockProerpInfo.FixedLZ;
                            costMoney += unLockProerpInfo.FixedMoney;
                            break;
                        }
                        else if (unLockProp.mModifierValue.HasMultifierValue)
                        {
                            costLZ += unLockProerpInfo.PerLZ;
                            costMoney += unLockProerpInfo.PerMoney;
                            break;
                        }
                    }
                }
            }

            return true;
        }




        /// <summary>
        /// Reads one attribute of the current element as an int. A missing attribute, or a value
        /// that Convert.ToInt32 rejects (non-numeric or out of int range), returns -1, and a
        /// rejected value is also logged. Example: "12" gives 12, while "abc" or an absent
        /// attribute gives -1.
        /// </summary>
        private int ParseXMLToInt32(XmlReader xmlReader, string parseStr)
        {
            int retValue = invalidValue;

            if (null == xmlReader)
            {
                DebugLog.LogError("xmlReader == null");
                return invalidValue;
            }

            if (string.IsNullOrEmpty(parseStr))
            {
                DebugLog.LogError("parse string is null");
                return invalidValue;
            }

            // GetAttribute returns null for an absent attribute, which skips the conversion and
            // keeps -1.
            if (xmlReader.GetAttribute(parseStr) != null)
            {
                string tempStr = string.Empty;
                tempStr = xmlReader.GetAttribute(parseStr);
                try
                {
                    retValue = Convert.ToInt32(tempStr);
                }
                catch (Exception e)
                {
                    DebugLog.LogError(parseStr + "convert to int32 faild! " + e.Message);
                }
            }

            return retValue;
        }

        /// <summary>
        /// String counterpart of ParseXMLToInt32: returns the attribute text, or an empty string
        /// when the attribute is absent or the arguments are invalid.
        /// </summary>
        private string ParseXMLToString(XmlReader xmlReader, string parseStr)
        {
            string retValue = string.Empty;

            if (null == xmlReader)
            {
                DebugLog.LogError("xmlReader == null");
                return retValue;
            }

            if (string.IsNullOrEmpty(parseStr))
            {
                DebugLog.LogError("parse string is null");
                return retValue;
            }

            if (xmlReader.GetAttribute(parseStr) != null)
            {
                retValue = xmlReader.GetAttribute(parseStr);
            }

            return retValue;
        }
    }
}
