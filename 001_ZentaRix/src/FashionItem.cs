  /*
   * Drives one fashion-item row in the UI, which shows either an item the player owns, with an
   * equip button, or a shop offer, with a buy button, price and VIP widgets. Init must run first:
   * it finds the child widgets by name and wires the three click handlers. One of the two SetInfo
   * overloads then fills the row and records the mode in m_FashionType, which the icon click
   * handler uses to pick the kind of tooltip to show. Clear drops all widget references and the
   * icon helper, so calls made after it update nothing on screen.
   */
  using UnityEngine;

/// <summary>
/// 幻化物品
/// </summary>
public class FashionItem
{
	/// <summary>
	/// Root of the row; set only by Init and reset to null by Clear.
	/// </summary>
	public GameObject m_Obj;
	private UIButton m_BuyBtn;
	private UIButton m_EquipBtn;
	private UISlicedSprite m_Icon;
	/// <summary>
	/// Created with the object so Init can bind it to the icon sprite; Clear sets it to null, so
	/// icons cannot be set again until a new FashionItem is made.
	/// </summary>
	private UIIconBaseEx m_IconBase = new UIIconBaseEx();
	private UIButton m_IconBtn;
	private UISlicedSprite m_Class;
	private UILabel m_Name;
	private UILabel m_Price;
	private UISlicedSprite m_PriceIcon;
	private UISlicedSprite m_PriceBg;
	private UISlicedSprite m_VipBg;
	private UILabel m_Vip;
	/// <summary>
	/// Stays None until a SetInfo call succeeds; while None, clicking the icon does nothing.
	/// </summary>
	private FashionType m_FashionType;
	private INVENTORY.TInvLocation m_InvLoc;
	private CSuperGoods m_Goods;

	/// <summary>
	/// Records which SetInfo overload filled the row, and so whether m_InvLoc or m_Goods holds the
	/// data.
	/// </summary>
	enum FashionType
	{
		None = 0,
		FT_Shop,
		FT_InvLoc,
	}

	/// <summary>
	/// A null object leaves every widget field null, and each later method then skips the widget it
	/// cannot find.
	/// </summary>
	public void Init(GameObject obj)
	{
		if( obj == null )
		{
			return;
		}
		m_Obj = obj;
		m_BuyBtn = ObjectCommon.GetChildUIButton(obj, "b_buy");
		if( m_BuyBtn != null )
		{
			EventDelegate.Set(m_BuyBtn.onClick,
			                  new EventDelegate.Callback(OnClickBuyBtn) );
		}

		m_EquipBtn = ObjectCommon.GetChildUIButton(obj, "b_equip");
		if( m_EquipBtn != null )
		{
			// Hidden here and shown again only by the inventory overload of SetInfo, so a row that
			// was never filled has no equip button.
			m_EquipBtn.gameObject.SetActive(false);
			EventDelegate.Set(m_EquipBtn.onClick,
			                  new EventDelegate.Callback(OnClickEquipBtn) );
		}

		// The sprite is handed to m_IconBase, and icons are then set through SetIcon rather than
		// by writing the sprite directly.
		m_Icon = ObjectCommon.GetChildUISlicedSprite(obj, "ss2");
		if( m_Icon != null && m_IconBase != null )
		{
			m_IconBase.Clear();
			m_IconBase.SetSprite(m_Icon);
		}

		m_IconBtn = ObjectCommon.GetChildUIButton(obj, "ss1");
		if( m_IconBtn != null )
		{
			EventDelegate.Set(m_IconBtn.onClick,
			                  new EventDelegate.Callback(OnClickIconBtn) );
		}

		m_Class = ObjectCommon.GetChildUISlicedSprite(obj, "ss3");
		m_PriceIcon = ObjectCommon.GetChildUISlicedSprite(obj, "img");
		m_PriceBg = ObjectCommon.GetChildUISlicedSprite(obj, "bg1");
		m_VipBg = ObjectCommon.GetChildUISlicedSprite (obj, "bg2");
		m_Name = ObjectCommon.GetChildUILabel(obj, "name");
		m_Price = ObjectCommon.GetChildUILabel(obj, "price1");
		m_Vip = ObjectCommon.GetChildUILabel (obj, "vip");
	}

	/// <summary>
	/// Sets equip mode by hiding the buy, price and VIP widgets and showing the equip button. The
	/// name, quality frame and icon are filled only when the player inventory has an item sheet for
	/// this location.
	/// </summary>
	public void SetInfo(INVENTORY.TInvLocation loc)
	{
		if( loc == null )
		{
			return;
		}
		m_InvLoc = loc;
		m_FashionType = FashionType.FT_InvLoc;
		
		if( m_BuyBtn != null )
		{
			m_BuyBtn.gameObject.SetActive(false);
		}
		
		if( m_PriceIcon != null )
		{
			m_PriceIcon.gameObject.SetActive(false);
		}
		
		if( m_PriceBg != null )
		{
			m_PriceBg.gameObject.SetActive(false);
		}
		
		if( m_Price != null )
		{
			m_Price.gameObject.SetActive(false);
		}
		
		if( m_Vip != null )
		{
			m_Vip.gameObject.SetActive(false);
		}
		
		if( m_VipBg != null )
		{
			m_VipBg.gameObject.SetActive(false);
		}
		
		if( m_EquipBtn != null )
		{
			m_EquipBtn.gameObject.SetActive(true);
		}

		// If no slot or sheet is found, the row stays in equip mode with stale or empty text,
		// because the widgets were already toggled above.
		GameItemSlot itemslot = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(m_InvLoc);
		if( itemslot == null )
		{
			return;
		}
		BellaZo.ItemSheet item = itemslot.GetSheet();
		if( item == null )
		{
			return;
		}
		if( m_Name != null )
		{
			m_Name.text = item.m_Name;
		}
		
		if( m_Class != null )
		{
			// Orange, Shen and Sheng share the same gold frame; any class not listed leaves the
			// previous sprite in place.
			switch( item.ItemClass )
			{
			case Common.TItemClass.White:
			{
				m_Class.spriteName = "pinzhi_hui";
			}
				break;
			case Common.TItemClass.Green:
			{
				m_Class.spriteName = "pinzhi_lv";
			}
				break;
			case Common.TItemClass.Blue:
			{
				m_Class.spriteName = "pinzhi_lan";
			}
				break;
			case Common.TItemClass.Purple:
			{
				m_Class.spriteName = "pinzhi_zi";
			}
				break;
			case Common.TItemClass.Orange:
			case Common.TItemClass.Shen:
			case Common.TItemClass.Sheng:
			{
				m_Class.spriteName = "pinzhi_jin";
			}
				break;
			}
		}
		
		if( m_IconBase != null )
		{
			m_IconBase.SetIcon(item.m_Atlas,
			                   item.m_Icon,
			                   DefaultIconType.DIT_Item);
		}
	}
	
	/// <summary>
	/// Sets buy mode, the mirror of the inventory overload, and reads the item data from the sheet
	/// that the goods reference; shop_id and goods_index are not used here.
	/// </summary>
	public void SetInfo(CSuperGoods goods, int shop_id, uint goods_index)
	{
		if( goods == null )
		{
			return;
		}
		m_Goods = goods;
		m_FashionType = FashionType.FT_Shop;
		if( m_BuyBtn != null )
		{
			m_BuyBtn.gameObject.SetActive(true);
		}
		
		if( m_PriceIcon != null )
		{
			m_PriceIcon.gameObject.SetActive(true);
		}
		
		if( m_PriceBg != null )
		{
			m_PriceBg.gameObject.SetActive(true);
		}
		
		if( m_Price != null )
		{
			m_Price.gameObject.SetActive(true);
		}
		
		if( m_Vip != null )
		{
			m_Vip.gameObject.SetActive(true);
		}

		if( m_VipBg != null )
		{
			m_VipBg.gameObject.SetActive(true);
		}
		
		if( m_EquipBtn != null )
		{
			m_EquipBtn.gameObject.SetActive(false);
		}
		
		// A missing sheet returns before the name, icon and price are set, so those widgets keep
		// whatever they showed last.
		BellaZo.ItemSheet item = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(goods._GoodsSheet);
		if( item == null )
		{
			return;
		}

		if( m_Name != null )
		{
			m_Name.text = item.m_Name;
		}

		if( m_IconBase != null )
		{
			m_IconBase.SetIcon(item.m_Atlas,
			                   item.m_Icon,
			                   DefaultIconType.DIT_Item);
		}

		if( m_Class != null )
		{
			switch( item.ItemClass )
			{
			case Common.TItemClass.White:
			{
				m_Class.spriteName = "pinzhi_hui";
			}
				break;
			case Common.TItemClass.Green:
			{
				m_Class.spriteName = "pinzhi_lv";
			}
				break;
			case Common.TItemClass.Blue:
			{
				m_Class.spriteName = "pinzhi_lan";
			}
				break;
			case Common.TItemClass.Purple:
			{
				m_Class.spriteName = "pinzhi_zi";
			}
				break;
			case Common.TItemClass.Orange:
			case Common.TItemClass.Shen:
			case Common.TItemClass.Sheng:
			{
				m_Class.spriteName = "pinzhi_jin";
			}
				break;
			}
		}
		
		// Price types not listed here leave both the currency icon and the price label as they
		// were.
		if( m_PriceIcon != null && m_Price != null )
		{
		switch (goods._Price_type)
				{
					case (int)Common.TConsumeType.UnBoundYuanBao:	//元宝1 （点券）
					{
						m_PriceIcon.spriteName = "xianyu";
						ClientRTextSupport.SetPriceLabelText(Common.TConsumeType.UnBoundYuanBao, goods._Price, m_Price);
					}
					break;
					case (int)Common.TConsumeType.BoundYuanBao:		//元宝2 （通宝）
					{
						m_PriceIcon.spriteName = "jinyuanbao";
						ClientRTextSupport.SetPriceLabelText(Common.TConsumeType.BoundYuanBao, goods._Price, m_Price);
					}
					break;
					case (int)Common.TConsumeType.Horn:				//喇叭 （荣誉）
					{
						m_PriceIcon.spriteName = "rongyu";
						ClientRTextSupport.SetPriceLabelText(Common.TConsumeType.Horn, goods._Price, m_Price);
					}
					break;
					case (int)Common.TConsumeType.LingQi:			//灵气
					{
						m_PriceIcon.spriteName = "lingqi";
						ClientRTextSupport.SetPriceLabelText(Common.TConsumeType.LingQi, goods._Price, m_Price);
					}
					break;
					case (int)Common.TConsumeType.ZhenQi:			//真气(修为)
					{
						m_PriceIcon.spriteName = "xiuwei";
						ClientRTextSupport.SetPriceLabelText(Common.TConsumeType.ZhenQi, goods._Price, m_Price);
					}
					break;
					case (int)Common.TConsumeType.BoundMoney:		//金钱2 （铜钱）
					{
						m_PriceIcon.spriteName = "tongqian";
						ClientRTextSupport.SetPriceLabelText(Common.TConsumeType.BoundMoney, goods._Price, m_Price);
					}
					break;
					case (int)Common.TConsumeType.GuildSalary:		//历练值(修炼年限)
					{
						m_PriceIcon.spriteName = "gongzi";
						ClientRTextSupport.SetPriceLabelText(Common.TConsumeType.GuildSalary, goods._Price, m_Price);
					}
					break;
					case (int)Common.TConsumeType.GuildContribution:		//公会贡献
					{
						m_PriceIcon.spriteName = "banggong";
						ClientRTextSupport.SetPriceLabelText(Common.TConsumeType.GuildContribution, goods._Price, m_Price);
					}
					break;
				}
		}
	}

	/// <summary>
	/// Must run before the row object is destroyed or reused; m_Goods, m_InvLoc and m_FashionType
	/// are left untouched.
	/// </summary>
	public void Clear()
	{
		m_Obj = null;
		m_BuyBtn = null;
		m_EquipBtn = null;
		m_Icon = null;
		m_IconBtn = null;
		m_Class = null;
		m_Name = null;
		m_Price = null;
		m_PriceIcon = null;
		m_PriceBg = null;
		m_VipBg = null;
		m_Vip = null;
		if( m_IconBase != null )
		{
			m_IconBase.Clear();
		}
		m_IconBase = null;
	}
	
	/// <summary>
	/// Runs its checks in order and stops at the first one that fails: purchase condition, time
	/// window, then remaining stock. Only when all three pass does it set the static fields of the
	/// buy panel and open it.
	/// </summary>
	private void OnClickBuyBtn()
	{
		if( m_Goods == null )
		{
			return;
		}
		// Taken before the checks and compared with the goods' begin and end times, which are in
		// the same unit.
		uint now = Common.ClientTime.GetSecondsSince1970();
		if (!m_Goods.isBuyable()) 
		{
			// Conditions not listed here return without showing any notice.
			switch(m_Goods.getGoodsCondition())
			{
			case Common.EGoodsConditon.CharLevel:
				showBuyConditionNotice(GalsaTix.StringManagerParser.instance().GetStaticStringVal("CharLevel"), m_Goods.getGoodsLimit());
				break;
			case Common.EGoodsConditon.VipLevel:
				showBuyConditionNotice(GalsaTix.StringManagerParser.instance().GetStaticStringVal("VipLevel"), m_Goods.getGoodsLimit());
				break;
			case Common.EGoodsConditon.ImmortalLevel:
				showBuyConditionNotice(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ImmortalLevel"), m_Goods.getGoodsLimit());
				break; 
			case Common.EGoodsConditon.ImmortalShopLevel:
				showBuyConditionNotice(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ImmortalShopLevel"), m_Goods.getGoodsLimit());
				break;
			default:
				break;
			}
			return;
		}
		if (m_Goods._TimeLimited)
		{
			// The window includes both ends. With a begin time of 100, an end time of 200 and a
			// now of 250, now is greater than the end time, so the time error is shown.
			if (now > m_Goods._EndTime || now < m_Goods._BeginTime)
			{
				T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowClauseText(GalsaTix.StringManagerParser.instance().GetStaticStringVal("shop_time_error"), string.Empty);
				return;
			}
		}
		// Only limited goods with zero stock left are blocked; unlimited goods skip this check
		// whatever their stock value.
		if (m_Goods._QuantityLimited && m_Goods._MaxQuantity == 0)
		{
			T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowClauseText(GalsaTix.StringManagerParser.instance().GetStaticStringVal("shop_quantity_zero"), string.Empty);
			return;
		}
		// The VIP shop takes its type from the mall panel; every other shop type is passed to the
		// buy panel unchanged.
		if( T3GameClient.Singleton<SuperTradeManager>.GetInstance().GetShopType() == Common.TSHOPTYPE.Vip )
		{
			SuperBuyPanel.mShopType = CMallPanel.mShopType;
		}
		else
		{
			SuperBuyPanel.mShopType = T3GameClient.Singleton<SuperTradeManager>.GetInstance().GetShopType();
		}
		// The buy panel reads these static fields when it opens, so both must be set before
		// ShowWindow is called.
		SuperBuyPanel.mGoodsId = m_Goods._ID;
		GameUIManager.instance.ShowWindow("mallbuy_panel", true, null, null);
	}
	
	/// <summary>
	/// Sends an equip request for the slot of the stored location; the row is not updated here.
	/// </summary>
	private void OnClickEquipBtn()
	{
		if( m_InvLoc == null )
		{
			return;
		}

		T3GameClient.Singleton<PlayerInvManager>.GetInstance().RequireEquipItem(m_InvLoc.Slot);
	}
	
	/// <summary>
	/// Shows an inventory-location tooltip in equip mode and an item-sheet tooltip in buy mode.
	/// </summary>
	private void OnClickIconBtn()
	{
		if( m_FashionType == FashionType.None )
		{
			return;
		}
		if( m_FashionType == FashionType.FT_InvLoc )
		{
			if( m_InvLoc == null )
			{
				return;
			}
			
			T3GameClient.Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(m_InvLoc, ShowTipsType.STT_TInvLocation);
		}
		else if( m_FashionType == FashionType.FT_Shop )
		{
			if( m_Goods == null )
			{
				return;
			}
			
			BellaZo.ItemSheet item = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(m_Goods._GoodsSheet);
			if( item == null )
			{
				return;
			}
			
			T3GameClient.Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(item, ShowTipsType.STT_ItemSheet);
		}
	}

	/// <summary>
	/// Fills the localized notice format with the condition name and the required limit value, then
	/// shows the result as a message.
	/// </summary>
	private void showBuyConditionNotice(string typeString, int value)
	{   
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(32);
		stringBuilder.Length = 0;
		stringBuilder.AppendFormat(GalsaTix.StringManagerParser.instance().GetStaticStringVal("BuyConditionNotice"), typeString, value);
		T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowClauseText(stringBuilder.ToString(), string.Empty);
	} 

}
