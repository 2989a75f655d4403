/*
 * Reads a price table made of twelve integer arrays and a list of per-shop price grades, in a
 * fixed stream order. Each getter returns the stored array itself, so a caller that changes an
 * element changes it for every other reader. An array whose stream count is zero or less stays
 * null.
 */
using UnityEngine;

namespace BellaZo
{
	public class DfnPriceGrade :SheetDfn
	{
		private int[] m_TimesRecoverMedicinal;//恢复药水一天内恢复的次数对应价格表
		private int[] m_TimesRecoverEnergy;
		private int[] m_LevelRecoverMedicinal;
		private int[] m_TeamPvEPrice;//PvE组队价格表
		private int[] m_TowerPrice;
		private int[] m_TeamPvESecondPrice;//PvE组队过第二波价格表
		private int[] m_TeamPvETwice;//PvE组队刷两次价格表
		private int[] m_GuildDonateBlueValue;//公会购买资金价格表
		private int[] m_GuildDonateItemValue;
		private int[] m_DungeonResetValue;
		private int[] m_PayRespawnPriceValue;
		private int[] m_PointRespawnPriceValue;
		private DfnShopPriceGrade[] m_DfnShopPriceGrade;
		
		public DfnPriceGrade()
		{

		}
		/// <summary>
		/// The int arrays go through the Int32 overload of SerialList, which reuses an existing
		/// array rather than allocating one. On a freshly constructed instance every array is null,
		/// so each one gets a new array sized from the stream.
		/// </summary>
		override public void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialList(ref memStream, ref m_TimesRecoverMedicinal);
			
			SheetSerialCommon.SerialList(ref memStream, ref m_TimesRecoverEnergy);
			
			SheetSerialCommon.SerialList(ref memStream, ref m_LevelRecoverMedicinal);
			
			SheetSerialCommon.SerialList(ref memStream, ref m_TeamPvEPrice);
			
			SheetSerialCommon.SerialList(ref memStream, ref m_TowerPrice);
			
			SheetSerialCommon.SerialList(ref memStream, ref m_TeamPvESecondPrice);
			
			SheetSerialCommon.SerialList(ref memStream, ref m_TeamPvETwice);
			
			SheetSerialCommon.SerialList(ref memStream, ref m_GuildDonateBlueValue);
			
			SheetSerialCommon.SerialList(ref memStream, ref m_GuildDonateItemValue);
			
			SheetSerialCommon.SerialList(ref memStream, ref m_DungeonResetValue);

            // In the stream, the two respawn tables come after the dungeon reset table and before
            // the shop grades, wherever their getters sit in the class.
            SheetSerialCommon.SerialList(ref memStream, ref m_PayRespawnPriceValue);

            SheetSerialCommon.SerialList(ref memStream, ref m_PointRespawnPriceValue);
			
			// Shop grades are nested blocks, each read by DfnShopPriceGrade.Serial from its own
			// length-prefixed chunk.
			SheetSerialCommon.SerialList<DfnShopPriceGrade>(ref memStream,ref m_DfnShopPriceGrade);
		}

		public int[] GetTimesRecoverMedicinal()
		{
			return m_TimesRecoverMedicinal;
		}

		public int[] GetTimesRecoverEnergy()
		{
			return m_TimesRecoverEnergy;
		}

		public int[] GetLevelRecoverMedicinal()
		{
			return m_LevelRecoverMedicinal;
		}

		public int[] GetTeamPvEPrice()
		{
			return m_TeamPvEPrice;
		}

		public int[] GetTowerPrice()
		{
			return m_TowerPrice;
		}

		public int[] GetTeamPvESecondPrice()
		{
			return m_TeamPvESecondPrice;
		}

		public int[] GetTeamPvETwice()
		{
			return m_TeamPvETwice;
		}

		public int[] GetGuildDonateBlueValue()
		{
			return m_GuildDonateBlueValue;
		}

		public int[] GetGuildDonateItemValue()
		{
			return m_GuildDonateItemValue;
		}

		public int[] GetDungeonResetValue()
		{
			return m_DungeonResetValue;
		}

		public DfnShopPriceGrade[] GetShopPriceGrade()
		{
			return m_DfnShopPriceGrade;
		}

        public int[] GetPayRespawnPriceValue()
        {
            return m_PayRespawnPriceValue;
        }

        public int[] GetPointRespawnPriceValue()
        {
            return m_PointRespawnPriceValue;
        }
	}
}
