/*
 * Defines VIP limit rows. DfnVipLimit holds a description key, many UInt32 counts, three yes/no
 * settings stored as strings, a DfnExpAdd list and a login-gift key. DfnVipLimitTable holds the
 * rows as one list. Serial visits the fields in an order different from their declarations, so the
 * Serial body alone defines the layout. The flag getters parse their strings with
 * Convert.ToBoolean on every read, while the description and gift keys go through KeyToValue.
 */
using System;
using ZenraLix;

namespace BellaZo
{
    public class DfnVipLimit : SheetDfn
    {
		private string _Description;

        private uint _EnergyBuyTimes;

		private uint _KunLunUseTimes;

		private uint _GetEnergyValue;

		private uint _GiveEnergyValue;

		/// <summary>
		/// Stored as text and turned into a bool by the AskForTeammates getter, not passed through
		/// KeyToValue.
		/// </summary>
		private string _AskForTeammates;//刷新可否找人组队

		private string _BuyPVETimes;//购买世界PVE次数

		private string _BuyChallengeTimes;//购买挑战次数

		private DfnExpAdd[] _ExpAddArray;//成长提升

		private uint _ExtraCradTimes;//额外抽卡次数

		private string _VIPLoginGift;//vip登录礼包


        /// <summary>
        /// Declared after the login gift but visited right after _GiveEnergyValue, together with
        /// _TowerBuyTimes and _GainHonorTimes.
        /// </summary>
        private uint _TeamPvETimes;//团队副本挑战次数

        private uint _TowerBuyTimes;//通天塔可购买次数

        private uint _GainHonorTimes;//发送子弹子弹获取荣耀次数


        private uint _GemCount;//符石槽数量

        private uint _FormationCoef;//阵法成长系数

        private uint _GoldenBagTotalTimes;//摇钱袋总共可以敲的次数

        private uint _GoldenBagFreeTimes;//每天免费敲摇钱袋的次数

        private uint _GuildYuanBaoTimes;//购买宗门元宝的次数

        private uint _GuildItemTimes;//购买宗门礼品的次数

        private uint _DungeonResetTimes; // 副本可重置次数

        private uint _ClimbTowerResetTimes;//爬塔可重置次数

        private uint _ShopRefreshTimes;//神秘商店可刷新次数

		public DfnVipLimit()
        {
        }

		/// <summary>
		/// The layout has four parts: the description, seven UInt32 values, then the three flag
		/// strings, the DfnExpAdd list, the extra card count and the gift key. Nine UInt32 values
		/// follow to close the row. With so many adjacent UInt32 fields, a misplaced call fails
		/// silently by shifting values into the wrong fields.
		/// </summary>
		public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref _Description, true);
			SheetSerialCommon.SerialUInt32(ref memStream, ref _EnergyBuyTimes);
			SheetSerialCommon.SerialUInt32(ref memStream, ref _KunLunUseTimes);
			SheetSerialCommon.SerialUInt32(ref memStream, ref _GetEnergyValue);
			SheetSerialCommon.SerialUInt32(ref memStream, ref _GiveEnergyValue);
			SheetSerialCommon.SerialUInt32(ref memStream, ref _TeamPvETimes);
            SheetSerialCommon.SerialUInt32(ref memStream, ref _TowerBuyTimes);
            SheetSerialCommon.SerialUInt32(ref memStream, ref _GainHonorTimes);
			SheetSerialCommon.SerialString(ref memStream, ref _AskForTeammates, true);
			SheetSerialCommon.SerialString(ref memStream, ref _BuyPVETimes, true);
			SheetSerialCommon.SerialString(ref memStream, ref _BuyChallengeTimes, true);
			SheetSerialCommon.SerialList<DfnExpAdd>(ref memStream, ref _ExpAddArray);
			SheetSerialCommon.SerialUInt32(ref memStream, ref _ExtraCradTimes);
			SheetSerialCommon.SerialString(ref memStream, ref _VIPLoginGift, true);

            SheetSerialCommon.SerialUInt32(ref memStream, ref _GemCount);
            SheetSerialCommon.SerialUInt32(ref memStream, ref _FormationCoef);

            SheetSerialCommon.SerialUInt32(ref memStream, ref _GoldenBagTotalTimes);
            SheetSerialCommon.SerialUInt32(ref memStream, ref _GoldenBagFreeTimes);

            SheetSerialCommon.SerialUInt32(ref memStream, ref _GuildYuanBaoTimes);
            SheetSerialCommon.SerialUInt32(ref memStream, ref _GuildItemTimes);

            SheetSerialCommon.SerialUInt32(ref memStream, ref _DungeonResetTimes);
            SheetSerialCommon.SerialUInt32(ref memStream, ref _ClimbTowerResetTimes);
            SheetSerialCommon.SerialUInt32(ref memStream, ref _ShopRefreshTimes);
        }
		
		public string Description
		{
			get
			{
				return SheetSerialCommon.KeyToValue(_Description);
			}
		}

		public uint EnergyBuyTimes
		{
			get
			{
				return _EnergyBuyTimes;
			}
		}

		public uint KunLunUseTimes
		{
			get
			{
				return _KunLunUseTimes;
			}
		}

		public uint GetEnergyValue
		{
			get
			{
				return _GetEnergyValue;
			}
		}

		public uint GiveEnergyValue
		{
			get
			{
				return _GiveEnergyValue;
			}
		}

		public bool AskForTeammates
		{
			get
			{
                // Convert.ToBoolean(string) accepts "True" or "False" in any letter case and
                // returns false for null. Other text such as "1" or "yes" throws FormatException
                // on each read of this property.
                return(Convert.ToBoolean(_AskForTeammates));
			}
		}

		public bool BuyPVETimes
		{
			get
			{
				// Parsed the same way as AskForTeammates, and the conversion runs on every get.
				return(Convert.ToBoolean(_BuyPVETimes));
			}
		}

		public bool BuyChallengeTimes
		{
			get
			{
				return(Convert.ToBoolean(_BuyChallengeTimes));
			}
		}

		public DfnExpAdd[] ExpAddArray 
		{
			get
			{
				// Returns the stored DfnExpAdd array, so edits by a caller reach every reader of
				// this row.
				return _ExpAddArray;
			}
		}
		
		public uint ExtraCradTimes
		{
			get
			{
				return _ExtraCradTimes;
			}
		}

		public string VIPLoginGift
		{
			get
			{
				return SheetSerialCommon.KeyToValue(_VIPLoginGift);
			}
		}

        /// <summary>
        /// 团队副本挑战次数
        /// </summary>
        public uint TeamPvETimes
        {
            get
            {
                return _TeamPvETimes;
            }
        }

        /// <summary>
        /// 通天塔可买次数
        /// </summary>
        public uint TowerBuyTimes
        {
            get
            {
                return _TowerBuyTimes;
            }
        }

        /// <summary>
        /// 符石槽
        /// </summary>
        public uint GemCount
        {
            get
            {
                return _GemCount;
            }
        }

        /// <summary>
        /// 阵法加成
        /// </summary>
        public uint FormationCoef
        {
            get
            {
                return _FormationCoef;
            }
        }

        /// <summary>
        /// 摇钱袋总共可以敲的次数
        /// </summary>
        public uint GoldenBagTotalTimes
        {
            get
            {
                return _GoldenBagTotalTimes;
            }
        }

        /// <summary>
        /// 摇钱袋每天免费可以敲的次数
        /// </summary>
        public uint GoldenBagFreeTimes
        {
            get
            {
                return _GoldenBagFreeTimes;
            }
        }

        /// <summary>
        /// 发送子弹子弹获取荣耀次数
        /// </summary>
        public uint GainHonorTimes
        {
            get
            {
                return _GainHonorTimes;
            }
        }


        /// <summary>
        /// 购买宗门礼品的次数
        /// </summary>
        public uint GuildItemTimes
        {
            get
            {
                return _GuildItemTimes;
            }
        }

        /// <summary>
        /// 购买宗门元保的次数
        /// </summary>

        public uint GuildYuanBaoTimes
        {
            get
            {
                return _GuildYuanBaoTimes;
            }
        }

        public uint DungeonResetTimes
        {
            get { return _DungeonResetTimes; }
        }

        public uint ClimbTowerResetTimes
        {
            get { return _ClimbTowerResetTimes;}
        }

        /// <summary>
        /// The last value Serial visits, so it is the final UInt32 of each row.
        /// </summary>
        public uint ShopRefreshTimes {
            get {
                return _ShopRefreshTimes;
            }
        } 
    }

    /// <summary>
    /// Container for the VIP limit rows. Its layout is just the list, and Table returns that array
    /// as stored.
    /// </summary>
    public class DfnVipLimitTable : SheetDfn
    {
        
        private DfnVipLimit[] _Table;

        public DfnVipLimitTable()
        {
           
        }
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialList<DfnVipLimit>(ref memStream, ref _Table);
		}

		public DfnVipLimit[] Table 
		{
			get 
			{
				return _Table;
			}
		}
    }
}
