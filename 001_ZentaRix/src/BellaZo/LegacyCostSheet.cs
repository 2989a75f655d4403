/*
 * Holds one legacy cost record and answers three cost lookups over its tables: a money cost by
 * item type, a factor by item class, and a factor stored at each soul count level. Serial fills
 * the record from the stream and then calls AfterSerial. The lookups read the tables through the
 * three properties, so they reflect whatever the last Serial loaded. Every lookup reports a miss
 * as false with the out value set to 0.
 */
using System;
using Common;

namespace BellaZo
{
    public class LegacyCostSheet : EntitySheet
    {
        #region Data Define
        #region Dfine
        /// <summary>
        /// Created with the sheet and never reassigned, so the properties can read its tables
        /// without a null check on the record itself.
        /// </summary>
        private DfnLegacyCostInfo mLegacyInfo = new DfnLegacyCostInfo();
        #endregion
        #endregion

        #region Database Function
        public override bool Serial(ref ZenraLix.MemStream memStream)
        {
            mLegacyInfo.Serial(ref memStream);
            AfterSerial();
            return true;
        }
        #endregion	//Function about database loadingunload

        #region Properties
        #region Property Type
        public DfnItemTypeBase[] mBaseFactorList
        {
            get
            {
                return mLegacyInfo.BaseFactorList;
            }
        }

        public DfnItemClassInfo[] mClassFactorList
        {
            get
            {
                return mLegacyInfo.ClassFactorList;
            }
        }

        public int[] mSoulCountFactorList
        {
            get
            {
                return mLegacyInfo.SoulCountFactorList;
            }
        }
        #endregion
        #endregion

        #region Public Function

        /// <summary>
        /// Scans in order and takes the first non-null entry whose mItemType equals the enum's
        /// integer value. Example: with entries for types 3 and 5, asking for 5 gives that entry's
        /// mCostMoney and true, while asking for 4 gives 0 and false.
        /// </summary>
        public bool GetTypeFactor(TItemType itemType, ref int rOutFactor)
        {
            rOutFactor = 0;

            int iRealType = (int)itemType;

            if (this.mBaseFactorList == null)
                return false;

            int iTypeVectorCount = this.mBaseFactorList.Length;
            for (int i = 0; i < iTypeVectorCount; ++i)
            {
                DfnItemTypeBase typeInfo = this.mBaseFactorList[i];
                if (typeInfo == null)
                    continue;

                if (typeInfo.mItemType != iRealType)
                    continue;

                rOutFactor = typeInfo.mCostMoney;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same first-match scan as GetTypeFactor, keyed on mItemClass and returning mCostFactor; a
        /// class listed twice only ever yields its first entry.
        /// </summary>
        public bool GetClassFactor(TItemClass itemClass, ref int rOutFactor)
        {
            rOutFactor = 0;

            int iRealClass = (int)itemClass;

            if (this.mClassFactorList == null)
                return false;

            int iFactorCount = mClassFactorList.Length;
            for (int i = 0; i < iFactorCount; ++i)
            {
                DfnItemClassInfo classInfo = mClassFactorList[i];
                if (classInfo == null)
                    continue;

                if (classInfo.mItemClass != iRealClass)
                    continue;

                rOutFactor = classInfo.mCostFactor;
                return true;
            }

            // Reached when no class matched; the caller gets false with a factor of 0, like
            // GetTypeFactor.
            return false;

        }

        /// <summary>
        /// Uses echLv as an array position, not as a key to search for. With a four-element list,
        /// levels 0 to 3 return their element, while -1 or 4 return false.
        /// </summary>
        public bool GetSoulFactor(int echLv, ref int rOutFactor)
        {
            rOutFactor = 0;

            if (this.mSoulCountFactorList == null)
                return false;

            if (echLv < 0 || echLv >= mSoulCountFactorList.Length)
            {
                return false;
            }

            rOutFactor = mSoulCountFactorList[echLv];

            return true;
        }

        #endregion	//Functions that are called by others
    }
}
