/*
 * Holds the guild drink experience sheet and the shop price grade row. GuildDrinkExp passes the
 * stream to a DfnDrinkExp, which reads one integer list, and then calls AfterSerial to finish
 * loading. DfnShopPriceGrade is read as a nested block by DfnPriceGrade.
 */
using UnityEngine;
using ZenraLix;

namespace BellaZo
{
	public class GuildDrinkExp:EntitySheet
	{
		DfnDrinkExp drinkExp = new DfnDrinkExp();
		public GuildDrinkExp()
		{

		}
		override public bool Serial(ref MemStream memStream)
		{
			drinkExp.Serial(ref memStream);
			AfterSerial();
			return true;
		}

		public int[] ExpList 
		{
			get
			{
				return drinkExp.ExpList;
			}
		}
	}

	#region DfnShopPriceGrade

	public class DfnShopPriceGrade:SheetDfn
	{
		private int m_ShopType;
		private int[] m_Price;
		private int[] m_PriceItem;
		private int m_PriceType;
		public DfnShopPriceGrade()
		{
		}
		override public void Serial(ref ZenraLix.MemStream memStream)
		{
			// Reads the shop type, then the Price and PriceItem lists; either list stays null when
			// its count is zero or less.
			SheetSerialCommon.SerialInt32(ref memStream, ref m_ShopType);
			
			SheetSerialCommon.SerialList(ref memStream, ref m_Price);
			
			SheetSerialCommon.SerialList(ref memStream, ref m_PriceItem);
		}
		
		public int GetShopType()
		{
			return m_ShopType;
		}
		
		public int[] GetPrice()
		{
			return m_Price;
		}
		
		public int[] GetPriceItem()
		{
			return m_PriceItem;
		}
		
		public int GetPriceType()
		{
			return m_PriceType;
		}
	}
	#endregion
	
	#region DfnDrinkExp
	
	public class DfnDrinkExp:SheetDfn
	{
		private int[] m_ExpList;
		public DfnDrinkExp()
		{
		}
		override public void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialList(ref memStream, ref m_ExpList);
		}
		
		public int[] ExpList
		{
			get
			{
				return m_ExpList;
			}
		}
	}
	#endregion
}
