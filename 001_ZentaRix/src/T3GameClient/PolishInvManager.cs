/*
 * Computes item costs from loaded sheet data. The legacy cost is the product of three factors from
 * LegacyCostSheet: one for the old item's type, one for the new item's class and one for the old
 * item's enchant level. The two GetLegacyCostValue overloads wrap it and turn failure into -1.
 * GetDisintegrateCost adds money cost and produced value over a set of inventory items.
 */
using UnityEngine;

namespace T3GameClient
{
	public class PolishInvManager : Singleton<PolishInvManager>
	{
		
		public bool GetLegacyCost(BellaZo.ItemSheet oldItemSheet,int oldItemEchLv ,BellaZo.ItemSheet newItemSheet,ref int rOutPrice)
		{
			// Set before any check, so every false return leaves 0 in rOutPrice.
			rOutPrice = 0;
			if ( oldItemSheet == null || newItemSheet == null )
			{
				return false;
			}
			if ( oldItemEchLv < 0 )
			{
				return false;
			}
			BellaZo.LegacyCostSheet legacyCost =
				SheetManager.GetInstance().GetSheetByName(xyjClient.Setting.LegacyCostSheet) as BellaZo.LegacyCostSheet;
			if ( legacyCost == null )
			{
				return false;
			}
			int typeFactor = 0;
			int classFactor = 0;
			int soulFactor = 0;
			if ( !legacyCost.GetTypeFactor(oldItemSheet.m_ItemType,ref typeFactor) )
			{
				return false;
			}
			if ( !legacyCost.GetClassFactor ( newItemSheet.ItemClass , ref classFactor ) )
			{
				return false;
			}
			if ( !legacyCost.GetSoulFactor ( oldItemEchLv, ref soulFactor ) )
			{
				return false;
			}
			// Example: type factor 2, class factor 5 and soul factor 3 give 2 × 5 × 3 = 30.
			rOutPrice = typeFactor * classFactor * soulFactor;
			return true;
		}
		
		/// <summary>
		/// -1 reports a null item or any failure in GetLegacyCost, while a zero factor still
		/// returns a real 0.
		/// </summary>
		public int GetLegacyCostValue(GameItemEx oldItemEx,GameItemEx newItemEx)
		{
			if ( oldItemEx == null || newItemEx == null )
			{
				return -1;
			}
			BellaZo.ItemSheet oldItemSheet = oldItemEx.GetItemSheet();
			BellaZo.ItemSheet newItemSheet = newItemEx.GetItemSheet();
			int oldEchLv = oldItemEx.GetEnchantLv();
			int pv = 0;
			if ( !GetLegacyCost(oldItemSheet,oldEchLv,newItemSheet,ref pv) )
			{
				return -1;
			}
			return pv;
		}
		
		public int GetLegacyCostValue(BellaZo.ItemSheet oldItemSheet,
		                              BellaZo.ItemSheet newItemSheet,
		                              int oldEchLv
		                              )
		{
			if ( oldItemSheet == null || newItemSheet == null )
			{
				return -1;
			}
			int pv = 0;
			if ( !GetLegacyCost(oldItemSheet,oldEchLv,newItemSheet,ref pv) )
			{
				return -1;
			}
			return pv;
		}

		/// <summary>
		/// The ref totals are added to, not reset, so the caller supplies their starting values; a
		/// null array leaves them unchanged. Items without a slot or sheet are skipped and not
		/// counted.
		/// </summary>
		public void GetDisintegrateCost ( UIGameItemEx2[] gameItemArray ,ref int disCount ,ref int costMoney , ref int produceLQ )
		{
			if ( gameItemArray == null )
			{
				return ;
			}
			for ( int i = 0 ; i < gameItemArray.Length ; ++ i )
			{
				UIGameItemEx2 tGet = gameItemArray[i];
				if ( tGet == null )
				{
					continue;
				}
				GameItemSlot item = PlayerInvManager.GetInstance().GetItem(tGet.GetInfo());
				if ( item == null )
				{
					continue;
				}

				int backLQ = 0;
				// The bonus is looked up by the enchant level as text. When none is found, only
				// the sheet's own produce is used; produce 10 with a bonus of 4 gives 14.
				BackLingQiInfo backLQInfo = BackLingQiManager.GetInstance().GetProduceLingQiValue( item.GetEnchantLv().ToString() );
				BellaZo.ItemSheet tItemSheet = item.GetSheet();
				if (tItemSheet != null)
				{
					if ( backLQInfo != null )
					{
						backLQ = tItemSheet.GetDisingerateZQProduce() + backLQInfo.backLingqiValue;
					}
					else
					{
						backLQ = tItemSheet.GetDisingerateZQProduce();

					}

					costMoney += tItemSheet.GetDisingerateCost();
					produceLQ += backLQ;
					disCount += 1;
				}
				
			}
		}
	}
}
