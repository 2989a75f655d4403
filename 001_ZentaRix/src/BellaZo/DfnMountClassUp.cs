/*
 * Describes mount class-up data. DfnMountClassUp holds a list of DfnMountClassUpInfo rows plus a
 * rune slot list and two DfnCost lists for enchant lock and unlock costs. Each info row lists the
 * DfnMountCostItem entries it consumes, followed by money and LingQi amounts and a mount id. The
 * outer Serial visits its four lists back to back, each typed by its generic argument.
 */
using ZenraLix;

namespace BellaZo
{
    /// <summary>
    /// 坐骑进阶道具
    /// </summary>
    public class DfnMountCostItem : SheetDfn
    {
        private string mCostItemID;
        private int mCostNum;

        public DfnMountCostItem()
        {
        }

        /// <summary>
        /// Item id key first, then an Int32 count. The getters return both unchanged.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref mCostItemID, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref mCostNum);
        }

        public string CostItemID
        {
            get
            {
                return mCostItemID;
            }
        }

        public int CostNum
        {
            get
            {
                return mCostNum;
            }
        }
    }

	public class DfnMountClassUpInfo : SheetDfn
	{
		private uint mClassType;
		private DfnMountCostItem[] mCostItems;
		private int mConsumeMoney;
		private int mConsumeLingQi;
		private string mMountID;

		public DfnMountClassUpInfo()
		{
		}

		/// <summary>
		/// The cost-item list comes second, so the money, LingQi and mount id are reached only
		/// after every DfnMountCostItem in that list.
		/// </summary>
		public override void Serial(ref MemStream memStream)
		{
			SheetSerialCommon.SerialUInt32(ref memStream, ref mClassType);
			SheetSerialCommon.SerialList<DfnMountCostItem>(ref memStream, ref mCostItems);
			SheetSerialCommon.SerialInt32(ref memStream, ref mConsumeMoney);
			SheetSerialCommon.SerialInt32(ref memStream, ref mConsumeLingQi);
            // mMountID is the last value, after the two Int32 costs, and its getter returns it
            // without a KeyToValue lookup.
            SheetSerialCommon.SerialString(ref memStream, ref mMountID, true);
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

		public int ConsumeMoney
		{
			get
			{
				return mConsumeMoney;
			}
		}

		public int ConsumeLingQi
		{
			get
			{
				return mConsumeLingQi;
			}
		}

		public string MountID
		{
			get
			{
				return mMountID;
			}
		}
	}

    /// <summary>
    /// All four members are arrays, and the getters return each one as stored.
    /// </summary>
    public class DfnMountClassUp : SheetDfn
    {
        private DfnMountClassUpInfo[] mClassUpInfoList;//坐骑信息列表

		private DfnRuneSlotInfo[] mDfnRuneSlotInfoArray;
		private DfnCost[] mEnchantLockCostArray;
		private DfnCost[] mEnchantUnLockCostArray;

        public DfnMountClassUp()
        {
        }

        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialList<DfnMountClassUpInfo>(ref memStream, ref mClassUpInfoList);
			SheetSerialCommon.SerialList<DfnRuneSlotInfo>(ref memStream, ref mDfnRuneSlotInfoArray);
			// The two DfnCost lists share an element type, so only their position tells them
			// apart: lock costs come first, unlock costs second.
			SheetSerialCommon.SerialList<DfnCost>(ref memStream, ref mEnchantLockCostArray);
			SheetSerialCommon.SerialList<DfnCost>(ref memStream, ref mEnchantUnLockCostArray);
        }

        public DfnMountClassUpInfo[] ClassUpInfoList
        {
            get
            {
                return mClassUpInfoList;
            }
        }

		public DfnRuneSlotInfo[] DfnRuneSlotInfoArray
		{
			get
			{
				return mDfnRuneSlotInfoArray;
			}
		}

		public DfnCost[] EnchantLockCostArray
		{
			get
			{
				return mEnchantLockCostArray;
			}
		}

		public DfnCost[] EnchantUnLockCostArray
		{
			get
			{
				return mEnchantUnLockCostArray;
			}
		}
    }
}
