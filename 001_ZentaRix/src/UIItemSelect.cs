/*
 * Shows a list of inventory items for the player to check, then hands the choice to a caller's
 * callback. OnShow fetches the request from ItemSelectManager, resets the per-position check flags
 * and the selection queue, builds a UIGameItemEx2 for each listed item and refreshes the count and
 * tooltip. Check state lives in mItemSelectState by an item's position in the request's list,
 * while mSelectQueue keeps check order to enforce the selection limit. In sell mode a running
 * price is shown, and confirming with an item of class ICLS_RARE or above first asks the player to
 * confirm.
 */
using UnityEngine;
using System.Collections.Generic;
using T3GameClient;
using ITEM_CLASS = Common.TItemClass;

public class UIItemSelect : GameUIPanelBase
{
	private const int SHOW_ITEM_NUMBER = 40;
	private const int MAX_ITEM_NUMBER = 160;
	/// <summary>
	/// Check flags indexed by position in mShowParam.mItemList, which is also each element's UI
	/// index; positions from MAX_ITEM_NUMBER up are never tracked.
	/// </summary>
	private bool[] mItemSelectState = new bool[MAX_ITEM_NUMBER];
	private int mCurSelectedIndex   = 0;
	private int mMaxSelectedItemCount = 0;
	private List<UIGameItemEx2> mUIItemList = null;
	PageInfo mPageInfo = new PageInfo();
	#region uiwidget
	private ExUIButton mBtnClose = null;
	private ExUIButton mBtnConfirm = null;
	private ExUIListViewTest mListItem = null;
	private UILabel mLabCount = null;
	private ExUIRichLabel mRLabTip = null;
	private UILabel mLabStatPrice = null;
	private ExUIRichLabel mRLabPrompt = null;
	private ExUIRichLabel mRLabPrice = null;
	/// <summary>
	/// Set from ItemSelectManager in OnShow and cleared in OnClose; many handlers return early
	/// while it is null.
	/// </summary>
	private ItemSelectManager.SelectUIShowParam mShowParam = null;
	private int mCurItemSeqID = 0;
    /// <summary>
    /// Checked locations in the order they were checked, oldest first; MaintainMaxSelect trims it
    /// to the selection limit.
    /// </summary>
    private List<INVENTORY.TInvLocation> mSelectQueue = null;

	private ExUIButton mButtonUp = null;
	private ExUIButton mButtonDown = null;
	private UILabel mLabelPageInfo = null;
	#endregion

	#region totalprice
	private UILabel m_TotalPriceDesLabel = null;
	private GameObject m_TotalPriceImgGo = null;
	private GameObject m_TotalPriceBgGo = null;
	private UIRichLabel m_TotalPriceLabel = null;
	#endregion

	void Awake()
	{
		mUIItemList = new List<UIGameItemEx2>();
		GameObject goAnchor = ObjectCommon.GetChild(gameObject,"Anchor/Window");
		if ( goAnchor == null )
		{
			return ;
		}
		//menu
		mBtnClose = ObjectCommon.GetChildExUIButton(goAnchor,"b_close");
		if ( mBtnClose != null )
		{
			mBtnClose.OnButtonClick = OnBtnCloseClicked;
		}
		mBtnConfirm = ObjectCommon.GetChildExUIButton(goAnchor,"b1");
		if ( mBtnConfirm != null )
		{
			mBtnConfirm.OnButtonClick = OnBtnConfirmClicked;
		}
		mLabCount = ObjectCommon.GetChildUILabel(goAnchor,"lv1/l1");

		//item list
		mListItem = ObjectCommon.GetChildComponent<ExUIListViewTest>(goAnchor,"lv1/sv/ExUIGrid/ExUIDragPanelContents/list");

		// tip
		mRLabTip = ObjectCommon.GetChildRichLabel(goAnchor,"tips");
		if ( mRLabTip != null )
		{
			mRLabTip.text = string.Empty;
		}
		mRLabPrompt = ObjectCommon.GetChildRichLabel(goAnchor,"prompt");
		
		//money
		mLabStatPrice = ObjectCommon.GetChildUILabel(goAnchor,"l3");
		mRLabPrice = ObjectCommon.GetChildRichLabel(goAnchor,"rl1");

		//page
		mButtonUp = ObjectCommon.GetChildExUIButton(goAnchor,"page/btn_up");
		if ( mButtonUp != null )
		{
			mButtonUp.OnButtonClick = OnButtonBagPrePageClicked;
		}
		mButtonDown = ObjectCommon.GetChildExUIButton(goAnchor,"page/btn_down");
		if ( mButtonDown != null )
		{
			mButtonDown.OnButtonClick = OnButtonBagNextPageClicked;
		}
		mLabelPageInfo = ObjectCommon.GetChildUILabel(goAnchor,"page/l_page");
		if ( mLabelPageInfo != null )
		{
			mLabelPageInfo.text = string.Empty;
		}

		//select defalut
		for ( int i = 0 ; i < MAX_ITEM_NUMBER; ++ i )
		{
			mItemSelectState[i] = false; 
		}

		//total price
		m_TotalPriceDesLabel = ObjectCommon.GetChildUILabel( goAnchor, "l2" );
		m_TotalPriceImgGo = ObjectCommon.GetChild( goAnchor , "img" );
		m_TotalPriceLabel = ObjectCommon.GetChildUIRichLabel( goAnchor , "rl1" );
	}

	/// <summary>
	/// Only shows the tooltip of the first non-null item and refreshes the count; it does not check
	/// anything.
	/// </summary>
	void SelectDefaultItem()
	{
		if ( mShowParam == null )
		{
			return ;
		}
		List<INVENTORY.TInvLocation> items = mShowParam.mItemList;
		if ( items == null || items.Count < 1 )
		{
			return ;
		}
		

		INVENTORY.TInvLocation found = null;
		for ( int i= 0 ; i < items.Count ; ++ i )
		{
			found = items[i];
			if ( found != null)
			{
				break;
			}
		}
		
		if ( found == null )
		{
			return ;
		}

		RequireTip(found);
		FlushItemCount();
	}

	/// <summary>
	/// Returns the checked entries in list order, not in check order, so the first entry is the
	/// lowest checked position.
	/// </summary>
	List<INVENTORY.TInvLocation> GetSelectedList()
	{
		if ( mShowParam == null )
		{
			return null;
		}
		List<INVENTORY.TInvLocation> items = mShowParam.mItemList;
		if ( items == null )
		{
			return null;
		}

		List<INVENTORY.TInvLocation> ret = new List<INVENTORY.TInvLocation>();
		// Entries at or past MAX_ITEM_NUMBER are never selected, since mItemSelectState has
		// that fixed length.
		for ( int i= 0 , max = items.Count; i < max ; ++ i )
		{
			if ( i >= MAX_ITEM_NUMBER || !mItemSelectState[i] )
			{
				continue;
			}

			INVENTORY.TInvLocation found = items[i];
			if ( found == null )
			{
				continue;
			}
			ret.Add (found);				
		}
		return ret;
	}
	
	
	/// <summary>
	/// Checks every listed element whose sheet class is ICLS_NORMAL, looking each one up in the
	/// player's inventory.
	/// </summary>
	void SelectWhiteItem()
	{
		GameItemSlot gis = null;
		BellaZo.ItemSheet ei = null;
		if ( mUIItemList == null )
		{
			return ;
		}
		for ( int i = 0 ,max = mUIItemList.Count; i < max; ++ i )
		{
			UIGameItemEx2 tGet = mUIItemList[i];
			if ( tGet == null )
			{
				continue;
			}
			
			gis = PlayerInvManager.GetInstance().GetItem ( tGet.GetInfo() );
			if ( gis == null )
			{
				continue;
			}
			
			ei = gis.GetSheet();
			if ( ei == null )
			{
				continue;
			}
			
			if ( ei.ItemClass == ITEM_CLASS.ICLS_NORMAL )
			{
				tGet.SetCheck(true);
			}				
		}
	}
	
	void OnItemSelected(INVENTORY.TInvLocation tIncLoc)
	{
		if ( tIncLoc == null )
		{
			return ;
		}
	}

    /// <summary>
    /// Keeps at most mMaxSelectCount checked items by dropping the oldest. Example with a limit of
    /// 2: checking A, B, then C gives the queue [A, B, C]. A is then removed, its element unchecked
    /// and its flag cleared, which leaves [B, C]. Checking an item already queued changes nothing,
    /// and unchecking it removes it.
    /// </summary>
    void MaintainMaxSelect(INVENTORY.TInvLocation tInvLoc, bool bChecked)
    {
        if (null == mSelectQueue)
            mSelectQueue = new List<INVENTORY.TInvLocation>();

        for (int i = 0; i < mSelectQueue.Count; i++)
        {
            if (tInvLoc.IsEqual(mSelectQueue[i]))
            {
                if (!bChecked)
                    mSelectQueue.RemoveAt(i);
                return;
            }
        }

        // Unchecking a location that is not in the queue needs nothing more.
        if (!bChecked)
            return;

        mSelectQueue.Add(tInvLoc);

        if (null == mShowParam)
            return;

        // With a limit of 0 the item just added is removed at once. With a negative limit the
        // queue drains fully, and the count check below ends the loop.
        while (mSelectQueue.Count > mShowParam.mMaxSelectCount)
        {
            if (mSelectQueue.Count <= 0)
                break;

            INVENTORY.TInvLocation tLoc = mSelectQueue[0];
            mSelectQueue.RemoveAt(0);
            if (null == tLoc)
                continue;

            if (null == mUIItemList)
                continue;

            // The dropped location is matched to its on-screen element to clear both the check
            // mark and its flag; if no element matches, only the queue entry goes.
            for (int i = 0; i < mUIItemList.Count; i++)
            {
                UIGameItemEx2 uigei = mUIItemList[i];
                if (null == uigei)
                    continue;

                if (!tLoc.IsEqual(uigei.GetInfo()))
                    continue;

                uigei.SetCheck(false);
                int current = uigei.GetUIIndex;
                if (null != mItemSelectState && current < MAX_ITEM_NUMBER)
                {
                    mItemSelectState[current] = false;
                }
                break;
            }
        }
    }
	
	void OnItemClicked(UIGameItemEx2 currentSelect , bool bChecked)
	{
		if ( currentSelect == null )
		{
			return ;
		}
		INVENTORY.TInvLocation tLoc = currentSelect.GetInfo();
		if ( tLoc == null )
		{
			return ;
		}
		int current = currentSelect.GetUIIndex;
		// The flag is written first so that MaintainMaxSelect can clear it again if this pick is
		// dropped.
		if ( mItemSelectState != null && current < MAX_ITEM_NUMBER )
		{
			mItemSelectState[current] = bChecked;
		}

		HandleItemInfo( tLoc );

        MaintainMaxSelect(currentSelect.GetInfo(), bChecked);

		// Count and price are refreshed after the queue is trimmed, so they reflect any dropped
		// pick.
		FlushItemCount();
		UpdatePrice();
	}

	void OnBtnWhiteClicked()
	{
		SelectWhiteItem();
		FlushItemCount();
		UpdatePrice();
	}
	
	void OnBtnConfirmClicked()
	{
		if ( mShowParam == null )
		{
			return ;
		}
		List<INVENTORY.TInvLocation> items = GetSelectedList();

		//防误操作
		INVENTORY.TInvLocation itemLoc = null;
		GameItemSlot gis = null;
		BellaZo.ItemSheet ei = null;
		// In sell mode, the first selected item of class ICLS_RARE or higher routes the confirm
		// through the affirm panel, whose OnAffirmed is OnConfirmed. Nothing is passed to the
		// callback until the player accepts.
		if ( mShowParam.mShowType == ItemSelectManager.TSelectUIType.enSell )
		{
			for ( int i = 0 ; i < items.Count ; ++ i )
			{
				gis = PlayerInvManager.GetInstance().GetItem( items[i] );
				if ( gis == null )
				{
					continue;
				}
				ei = gis.GetSheet();
				if ( ei == null )
				{
					continue;
				}

				if ( ei.ItemClass >= ITEM_CLASS.ICLS_RARE )
				{
					AffrimManager.GetInstance().OnAffirmed = OnConfirmed;
					AffrimManager.GetInstance().WarningWords = GalsaTix.StringManagerParser.instance().GetStaticStringVal("warning_pet_sell");
					GameUIManager.instance.ShowWindow("affirm_panel",true);
					return;
				}
			}
		}
		

		// The single-item callback gets the lowest checked position, or null when nothing is
		// checked.
		if ( items != null && items.Count > 0 )
		{
			itemLoc = items[0];
		}
		
		// Both callbacks are tried; ShowItemSelect sets at most one of them.
		if ( mShowParam.mHandleItemSelected != null )
		{
			mShowParam.mHandleItemSelected(items);
		}
		if ( mShowParam.mHandleItemOneSelected != null )
		{
			mShowParam.mHandleItemOneSelected(itemLoc);
		}
		if ( mShowParam.mCloseConfirm )
		{
			CloseWindow();
		}
	}

	/// <summary>
	/// Runs after the player accepts the affirm panel and repeats the confirm path without the
	/// rarity check.
	/// </summary>
	void OnConfirmed()
	{
		if ( mShowParam == null )
		{
			return ;

		}
		List<INVENTORY.TInvLocation> items = GetSelectedList();
		INVENTORY.TInvLocation itemLoc = null;
		if ( items != null && items.Count > 0 )
		{
			itemLoc = items[0];
		}
		
		if ( mShowParam.mHandleItemSelected != null )
		{
			mShowParam.mHandleItemSelected(items);
		}
		if ( mShowParam.mHandleItemOneSelected != null )
		{
			mShowParam.mHandleItemOneSelected(itemLoc);
		}
		if ( mShowParam.mCloseConfirm )
		{
			CloseWindow();
		}
	}
	
	void OnBtnCloseClicked()
	{
		CloseWindow();
	}
	
	void OnButtonBagPrePageClicked()
	{

	}
	
		
	
	void OnButtonBagNextPageClicked()
	{

	}

	/// <summary>
	/// In sell mode, totals quantity times sell price over the checked items; 3 of an item at 10
	/// plus 1 at 25 shows 55. A total below 1 shows an empty label. Items no longer found in the
	/// inventory add nothing.
	/// </summary>
	void UpdatePrice()
	{
		int price = 0;
		if ( mRLabPrice == null )
		{
			return ;
		}
		if ( mShowParam == null )
		{
			mRLabPrice.text = string.Empty;
			return ;
		}
		// Outside sell mode only the static price label is blanked.
		if ( mShowParam.mShowType != ItemSelectManager.TSelectUIType.enSell )
		{
			if ( mLabStatPrice != null )
			{
				mLabStatPrice.text = string.Empty;
			}
			return ;
		}
		
		List<INVENTORY.TInvLocation> items = GetSelectedList();
		if ( items == null )
		{
			if ( mLabStatPrice != null )
			{
				mLabStatPrice.text = string.Empty;
			}
			return ;
		}

		for ( int i = 0 ; i < items.Count ; ++ i )
		{
			INVENTORY.TInvLocation tLoc = items[i];

			GameItemSlot tgis = PlayerInvManager.GetInstance().GetItem(tLoc);
			if ( tgis == null )
			{
				continue;
			}
			int iPrice = tgis.GetQuantity() * tgis.GetSellPrice();
			price += iPrice;
		}

		if ( price < 1 )
		{
			mRLabPrice.text = string.Empty;
			return ;
		}
		mRLabPrice.text = price.ToString();
	}

	void FlushItemCount()
	{
		if ( mLabCount == null )
		{
			return ;
		}
		if ( mShowParam == null )
		{
			mLabCount.text = string.Empty;
			return ;
		}

		
		// Shows checked over listed items, e.g. "2/5". The confirm button is enabled only while at
		// least one item is checked.
		List<INVENTORY.TInvLocation> selectLists = GetSelectedList();
		int allCount = ( mShowParam.mItemList == null ) ? 0 : mShowParam.mItemList.Count;
		int selectCount = ( selectLists == null ) ? 0 : selectLists.Count;
		mLabCount.text = string.Format("{0}/{1}" , selectCount , allCount);

		//flush btn
		FlushButtonState( selectCount > 0);
	}

	void FlushButtonState(bool isSelect)
	{
		if ( mBtnConfirm == null )
		{
			return ;
		}
		if ( isSelect )
		{
			mBtnConfirm.disable = false;
		}
		else
		{
			mBtnConfirm.disable = true;
		}
	}


	// tip
	void RequireTip( INVENTORY.TInvLocation tLoc)
	{
		if ( tLoc == null )
		{
			return ;
		}
		HandleItemInfo( tLoc );
	}
	/// <summary>
	/// Sets the confirm button's text from the "Sell" or "Button_OK" string key. It then blanks the
	/// price and shows the static price label only in sell mode.
	/// </summary>
	void FlushUIType(ItemSelectManager.TSelectUIType tUIType)
	{
		if ( mBtnConfirm != null )
		{
			string sId = "Button_OK";
			if ( tUIType == ItemSelectManager.TSelectUIType.enSell )
			{
				sId = "Sell";
			}
			
			mBtnConfirm.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(sId);
		}


		if ( mRLabPrice != null )
		{
			mRLabPrice.text = string.Empty;
		}
		
		if ( mLabStatPrice != null )
		{
			if ( tUIType == ItemSelectManager.TSelectUIType.enSell )
			{
				mLabStatPrice.gameObject.SetActive(true);
			}
			else
			{
				mLabStatPrice.gameObject.SetActive(false);
			}
		}
	}

	void FlushStaticTip(string tip)
	{
		if ( mRLabPrompt == null )
		{
			return ;
		}
		if ( string.IsNullOrEmpty ( tip ) )
		{
			mRLabPrompt.text = string.Empty;
			return ;
		}
		mRLabPrompt.text = tip;
	}
	void FlushTip(string tip)
	{
		if ( mRLabTip == null )
		{
			return ;
		}
		mRLabTip.text = tip;
	}

	/// <summary>
	/// The tip is blanked first so it stays empty when the item can't be resolved.
	/// </summary>
	void HandleItemInfo(INVENTORY.TInvLocation tLoc)
	{
		if ( tLoc == null )
		{
			return ;
		}

		FlushTip(string.Empty);
		GameItemEx gie = CEquipOperateManager.GetInstance().GetGameItemEx(tLoc);
		if ( gie == null )
		{
			return ;
		}

		
		List<GameItemEx.ItemToolTipBlock> tblist = UIItemBase.ItemToolTipCSS.GetInstance().GetBagTPCSS();

		// The block list is copied before SellPrice is removed, so the list returned by
		// GetBagTPCSS is left unchanged.
		List<GameItemEx.ItemToolTipBlock> tblistcopy = new List<GameItemEx.ItemToolTipBlock>(tblist);
		tblistcopy.Remove(GameItemEx.ItemToolTipBlock.SellPrice);
		string tip = gie.GetTooltip(tblistcopy,false);
		FlushTip(tip);
	}

	/// <summary>
	/// Rebuilds the on-screen elements. Old ones are cleared and forgotten, the list view is sized
	/// to the item count, and each non-null location gets a UIGameItemEx2 added to the element in
	/// the same slot. Because the slot and the UI index equal the list position, a null location
	/// leaves a gap rather than shifting later items.
	/// </summary>
	void FlushItemList()
	{
		if ( mShowParam == null )
		{
			return ;
		}
		
		if ( mListItem == null )
		{
			return ;
		}

		if ( mUIItemList == null )
		{
			mUIItemList = new List<UIGameItemEx2>();
		}

		List<INVENTORY.TInvLocation> itemList = mShowParam.mItemList;
		if ( mUIItemList != null )
		{
			for ( int i = 0 , max = mUIItemList.Count; i < max; ++ i )
			{
				UIGameItemEx2 tUIGEx = mUIItemList[i];
				if ( tUIGEx == null )
				{
					continue;
				}
				tUIGEx.Clear();
			}
		}
		mUIItemList.Clear();

		int nItemCount = ( itemList == null ) ?  0 : itemList.Count;

		mListItem.Tota = (byte) nItemCount;
		mListItem.UpdateItem();
		mListItem.Move2Top();
		for ( int i = 0 ; i < nItemCount ; ++ i )
		{
			int tmpI = i;
			
			INVENTORY.TInvLocation tLoc = itemList[tmpI];
			if ( tLoc == null )
			{
				continue;
			}
			
			EXUIListItemTest tE = mListItem.GetElmBySlot( i );
			if ( tE == null )
			{
				continue;
			}
			
			GameObject itemObj = tE.GetMObj();
			if ( itemObj == null )
			{
				continue;
			}
			
			UIGameItemEx2 gameItem = itemObj.AddComponent<UIGameItemEx2>();
			if ( gameItem == null )
			{
				continue;
			}

			// game data
			gameItem.SetInfo(tLoc);
			gameItem.SetOnChecked(OnItemClicked);
			gameItem.SetOnClicked(
				delegate(UIGameItemEx2 currentSelect){
					return;
				}
				);
			// ui data
			gameItem.SetUIIndex(tmpI);
			// The check mark is restored from mItemSelectState, which OnShow resets before calling
			// this method.
			bool checkState = false;
			if ( mItemSelectState != null && tmpI < MAX_ITEM_NUMBER )
			{
				checkState = mItemSelectState[tmpI];
			}
			gameItem.SetCheck(checkState);
			mUIItemList.Add(gameItem);
			
		}
	}

	/// <summary>
	/// Blanks the tip and price, forgets the item elements without calling their Clear, and drops
	/// the total-price widget references.
	/// </summary>
	private void Clear()
	{
		FlushTip(string.Empty);
		if ( mRLabPrice != null )
		{
			mRLabPrice.text = string.Empty;
		}
		if ( mUIItemList != null )
		{
			mUIItemList.Clear();
		}

		this.m_TotalPriceDesLabel = null;
		this.m_TotalPriceImgGo = null;
		this.m_TotalPriceBgGo = null;
		this.m_TotalPriceLabel = null;
	}
	void CloseWindow()
	{
		Clear();
		GameUIManager.instance.CloseWindowToRollback("item_sell_panel");
	}

	/// <summary>
	/// Order matters here: the flags and queue are reset before FlushItemList reads them into each
	/// element, and the count is refreshed after the elements exist. Without a request the window
	/// closes straight away.
	/// </summary>
	public override void OnShow (object showParam = null)
	{
        mShowParam = ItemSelectManager.GetInstance().FetchShowParam();
        if (mShowParam == null)
        {
            Clear();
            CloseWindow();
            return;
        }

        if (ItemSelectManager.TSelectUIType.enCommon == mShowParam.mShowType)
        {
            this.SetTotalPriceActive(false);
        }
        else if (ItemSelectManager.TSelectUIType.enSell == mShowParam.mShowType)
        {
            this.SetTotalPriceActive(true);
        }

		FlushUIType(mShowParam.mShowType);
		FlushStaticTip(string.Empty);

		//reset mItemSelectState
		for ( int i = 0 ; i < MAX_ITEM_NUMBER; ++ i )
		{
			mItemSelectState[i] = false; 
		}
		if ( mSelectQueue != null )
		{
			mSelectQueue.Clear();
		}

		if ( mPageInfo != null )
		{
			mPageInfo.ResetPageIndex();
		}

		FlushItemList();

		FlushItemCount();
		SelectDefaultItem();
	}
	
	public override void OnClose ()
	{
		// Dropping the request makes later confirm or price calls return early.
		mShowParam = null;
		Clear();
	}
	public override void OnRemove ()
	{
		Clear();
	}
	private static UIGameItemEx2.HandleItemClicked hq;

	/// <summary>
	/// Returns the first element's GameObject, or null when no elements were built.
	/// </summary>
	public GameObject getTheFuckingObj()
	{
		if ( mUIItemList == null )
		{
			return null;
		}
		if ( mUIItemList.Count < 1 )
		{
			return null;
		}
		return mUIItemList[0].gameObject;
	}
    #region totalprice

    /// <summary>
    /// Shows or hides the total-price widgets together; missing ones are skipped.
    /// </summary>
    private void SetTotalPriceActive(bool active)
    {
        if (this.m_TotalPriceDesLabel != null)
        {
            this.m_TotalPriceDesLabel.gameObject.SetActive(active);
        }

        if (this.m_TotalPriceImgGo != null)
        {
            this.m_TotalPriceImgGo.SetActive(active);
        }

        if (this.m_TotalPriceBgGo != null)
        {
            this.m_TotalPriceBgGo.SetActive(active);
        }

        if (this.m_TotalPriceLabel != null)
        {
            this.m_TotalPriceLabel.gameObject.SetActive(active);
        }
    }

    #endregion
}
