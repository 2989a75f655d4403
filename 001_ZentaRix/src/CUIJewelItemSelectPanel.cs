/*
 * Shows a window that lists inventory locations taken from the ItemJewelSelectManager singleton.
 * The player can check items, see the details and gem cost of the last clicked one, and confirm to
 * hand that item's location to a caller callback. FlushItemList creates only empty SelectJewelItem
 * rows, and each row reads its own location from the manager's show parameters by its index in
 * OnInitItem. A row click stores the checked flag and the clicked UIGameItemEx2 in the manager and
 * raises GESelectItemChanged, which the panel handles in SelectItemChange while it is listening.
 * The panel also keeps an ordered queue of checked locations, capped at the configured maximum.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;

/// <summary>
/// One row of the select list: it owns a UIGameItemEx2 attached to its own GameObject and reports
/// that item's check toggles to the manager.
/// </summary>
public class SelectJewelItem : UIListItem
{
    /// <summary>
    /// Created in Awake with AddComponent rather than looked up, so it is null only when Awake
    /// returned early; every method checks it before use.
    /// </summary>
    private UIGameItemEx2 mGameItem = null;	
    void Awake()
    {
        if(gameObject == null)
        {
            return;
        }
        mGameItem = gameObject.AddComponent<UIGameItemEx2>();
        if(mGameItem == null)
        {
            return;
        }
        // Routes every check toggle of the game item to OnItemClicked, which publishes it through
        // the manager.
        mGameItem.SetOnChecked(OnItemClicked);
    }
    //if the index is < 0 should do nothing
    public override void OnInitItem()
    {
        // Also bails out when Awake could not attach the game item.
        if(null == mGameItem ||mIndex <= -1)
        {
            return;
        }
        // Rows hold no data of their own: each time the list initialises this row, the location
        // for row mIndex is read again from the shared show parameters.
        ItemJewelSelectManager.SelectUIShowParam showParam = T3GameClient.Singleton<ItemJewelSelectManager>.GetInstance().FetchShowParam();
        //Means no item item to be selected or invalid situation
        if(null == showParam 
            ||null == showParam.mItemList 
            ||mIndex >= showParam.mItemList.Count 
            ||showParam.mItemList[mIndex] == null
            )
        {
            return;
        }
        mGameItem.SetInfo(showParam.mItemList[mIndex]);		
        // When this row is the list's selected index, it is checked and the click is published
        // directly, so the panel updates its tip, queue and cost for the default selection as if
        // the player had clicked it.
        if(mIndex == this.mSelectIndex) 
        {
            mGameItem.SetCheck(true);			
            OnItemClicked(mGameItem, true);
        }
    }
    //点击action处理
    void OnItemClicked(UIGameItemEx2 currentSelect, bool bChecked)
    {		
        // Last writer wins: the manager holds one checked flag and one current item, so unchecking
        // any row records that row together with false.
        T3GameClient.Singleton<ItemJewelSelectManager>.GetInstance().m_IsCheck = bChecked;
        T3GameClient.Singleton<ItemJewelSelectManager>.GetInstance().m_CurrentSelectItem = currentSelect;
        // While the panel is listening, CUIJewelItemSelectPanel.SelectItemChange handles this
        // event and reads the two values just stored.
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(GameEventID.GESelectItemChanged);
    }
    public override void SetSelect(bool state)
    {
        //Keep the process concise		
    }	
    /// <summary>
    /// Unchecks before clearing, so the row's check state is reset along with its data.
    /// </summary>
    public override void Clear()
    {
        if(null != mGameItem)
        {
            mGameItem.SetCheck(false);
            mGameItem.Clear();
        }
        base.Clear();
    }
    public UIGameItemEx2 GetGameItem
    {
        get { return mGameItem;} 
    }	
#region CommonFunc
    /// <summary>
    /// Drops the game item's data when the row is destroyed; the component itself goes with the
    /// GameObject it was added to.
    /// </summary>
    void OnDestroy()
    {
        if(null != mGameItem)
        {
            mGameItem.Clear();				
        }
        mGameItem = null;
    }
#endregion
}
/// <summary>
/// Every widget field is found by child path in Awake and may stay null when a path is missing, so
/// each use is null-checked.
/// </summary>
public class CUIJewelItemSelectPanel : GameUIPanelBase
{
    int mCurSelectedIndex;	
    int mMaxSelectedItemCount;
    //Interactive widgets
    UIButton mBtnClose;
    UIButton mBtnConfirm;
    UIListView mListItem;		
    UILabel mNameLabel;//物品名字		
    UILabel mItemTypeLabel;
    UILabel mBindLabel;//绑定，不绑定
    UILabel mLevelLabel;//物品级别	
    UIRichLabel mCostLabel;//花费的价钱
    UILabel mPropertyLabel;//属性描述			
    UILabel mSelectDescribeLabel;//提示描述
    ItemJewelSelectManager.SelectUIShowParam mShowParam;
    int mCurItemSeqID;
    /// <summary>
    /// Checked locations in the order they were checked, oldest first; MaintainMaxSelect evicts
    /// from the front whenever the count exceeds mMaxSelectCount.
    /// </summary>
    List<INVENTORY.TInvLocation> mSelectQueue;
    /// <summary>
    /// True while SelectItemChange is registered for GESelectItemChanged; SetEventListen uses it to
    /// skip duplicate adds and removes.
    /// </summary>
    bool mEveListen;
    void Awake()
    {		
        // All widgets hang under this node; if it is missing, every widget field stays null.
        GameObject obj = ObjectCommon.GetChild(gameObject, "Anchor/window", false);
        if(null == obj)
        {
            return;
        }
        //Close button
        mBtnClose = ObjectCommon.GetChildUIButton(obj, "btn0");
        if(mBtnClose != null)
        {			
            EventDelegate.Set(mBtnClose.onClick, OnBtnCloseClicked);
        }
        //Confirm button
        mBtnConfirm = ObjectCommon.GetChildUIButton(obj, "Btn1");
        if(mBtnConfirm != null)
        {			
            EventDelegate.Set(mBtnConfirm.onClick, OnBtnConfirmClicked);
        }
        GameObject tip = ObjectCommon.GetChild(obj,"detail/ListView", false);
        if(null != tip)
        {
            mNameLabel = ObjectCommon.GetChildUILabel(tip, "l0");
            mBindLabel = ObjectCommon.GetChildUILabel(tip, "l1");
            mItemTypeLabel = ObjectCommon.GetChildUILabel(tip, "l2value");
            mLevelLabel = ObjectCommon.GetChildUILabel(tip, "l3value");
            mPropertyLabel = ObjectCommon.GetChildUILabel(tip, "l4");
            // The property line is blanked and hidden here, and nothing else in the panel writes
            // to it.
            if(null != mPropertyLabel)
            {
                //属性预留
                mPropertyLabel.text = string.Empty;
                mPropertyLabel.gameObject.SetActive(false);
            }
            mSelectDescribeLabel = ObjectCommon.GetChildUILabel(tip, "l5");
        }
        mListItem = ObjectCommon.GetChildUIListView(obj, "listview/ListView");	
        mCostLabel = ObjectCommon.GetChildUIRichLabel(obj, "cost");
    }
    /// <summary>
    /// Picks the first non-null location as the default: for a list of [null, null, locC], defIndex
    /// becomes 2, the tip shows locC and list row 2 is selected. An empty or null list only clears
    /// the type and level labels.
    /// </summary>
    void SelectDefaultItem()
    {
        if(null == mShowParam)
        {
            return;
        }		
        //if there is no item to be selected,clear all,remember the index is in listview
        List<INVENTORY.TInvLocation> itemList = mShowParam.mItemList;
        if(null == itemList ||itemList.Count < 1)
        {
            ClearInfo();
            return;
        }
        //Sometimes we may turn off bag and relogin the game..so some item will be null
        int defIndex = 0;
        INVENTORY.TInvLocation curItem = null;
        for(int ix = 0; ix < itemList.Count; ++ix)
        {
            curItem = itemList[ix];
            if(null != curItem)
            {
                defIndex = ix;
                break;
            }
        }
        //all item(s) are null(from logic),so return
        if(null == curItem)
        {
            return;
        }
        //Flush tip for default items
        RequireTip(curItem);
        //Move to the first valid item,remember:"null != curItem" is the prerequisite
        if(null != mListItem)
        {		
            // The list index equals the index into mItemList because FlushItemList creates one row
            // per entry and rows read mItemList by their own index.
            mListItem.SetSelectByIndex(defIndex);
        }
    }
    /// <summary>
    /// Blanks every label written on open, including cost and description; ClearInfo blanks only
    /// type and level.
    /// </summary>
    void ClearInit()
    {
        if(null != mNameLabel)
        {
            mNameLabel.text = string.Empty;
        }
        if(null != mBindLabel)
        {
            mBindLabel.text = string.Empty;
        }
        if(null != mItemTypeLabel)
        {
            mItemTypeLabel.text = string.Empty;
        }
        if(null != mLevelLabel)
        {
            mLevelLabel.text = string.Empty;
        }
        if(null != mSelectDescribeLabel)
        {
            mSelectDescribeLabel.text = string.Empty;
        }
        if(null != mCostLabel)
        {
            mCostLabel.text = string.Empty;
        }
    }
    void ClearInfo()
    {
        if(null != mItemTypeLabel)
        {
            mItemTypeLabel.text = string.Empty;
        }
        if(null != mLevelLabel)
        {
            mLevelLabel.text = string.Empty;
        }
    }
    //维护选择状态
    void MaintainMaxSelect(INVENTORY.TInvLocation tInvLoc, bool bChecked)
    {
        // Keeps mSelectQueue in step with one check toggle; the queue is created on first use.
        if(null == mSelectQueue)
        {
            mSelectQueue = new List<INVENTORY.TInvLocation>();				
        }		
        // A location already queued is removed when unchecked and left in place when checked
        // again, so the queue never holds it twice.
        for(int ix = 0; ix < mSelectQueue.Count; ++ix)
        {							
            if(tInvLoc.IsEqual(mSelectQueue[ix]))
            {
                //Delete items from selectqueue 
                if(!bChecked)
                {
                    mSelectQueue.RemoveAt(ix);						
                }					
                return;					
            }
        }
        //we still cannot find this tinvlocaiton 
        if(!bChecked)
        {
            return;
        }		

        // Appended at the end, so the front of the queue holds the oldest checked location.
        mSelectQueue.Add(tInvLoc);
        // Without show parameters there is no cap, so the new location simply stays queued.
        if(null == mShowParam)
        {
            return;
        }
        // Evicts from the front until the cap holds. Example with mMaxSelectCount 2: the queue [A,
        // B] becomes [A, B, C] when C is checked, then A is removed and its row unchecked, leaving
        // [B, C]. With a cap of 0 the loop empties the queue, including the location just added.
        while(mSelectQueue.Count > mShowParam.mMaxSelectCount)
        {
            if(mSelectQueue.Count <= 0)
            {
                break;
            }
            INVENTORY.TInvLocation delLoc = mSelectQueue[0];
            mSelectQueue.RemoveAt(0);
            if(null == delLoc)
            {
                continue;
            }
            if(null == mListItem || mListItem.dataCount == 0)
            {
                continue;
            }
            // Finds the row whose game item holds the evicted location, compared with IsEqual, and
            // unchecks only the first match.
            for(int index = 0; index < mListItem.dataCount; ++index)
            {				
                SelectJewelItem curItem = mListItem.GetInstance<SelectJewelItem>(index);
                if(curItem == null)
                {
                    continue;
                }
                UIGameItemEx2 delItem = curItem.GetGameItem;
                if(null == delItem)
                {
                    continue;
                }
                if(delLoc.IsEqual(delItem.GetInfo()))
                {
                    delItem.SetCheck(false);						
                    break;
                }
            }
        }
    }	
    /************************************************************************/
    /*
    Event click ,etc
    /*
    /************************************************************************/
    void OnBtnConfirmClicked()
    {
        // Nothing happens unless the last click recorded in the manager checked an item; the
        // locations in mSelectQueue are not passed on.
        if(mShowParam == null || T3GameClient.Singleton<ItemJewelSelectManager>.GetInstance().m_CurrentSelectItem == null
            || !T3GameClient.Singleton<ItemJewelSelectManager>.GetInstance().m_IsCheck)
        {			
            return;
        }		

        //The current select item is single. No multi-selection all the time
        INVENTORY.TInvLocation tInvLocation = T3GameClient.Singleton<ItemJewelSelectManager>.GetInstance().m_CurrentSelectItem.GetInfo();
        //处理数据
        if(mShowParam.mHandleItemOneSelected != null)
        {
            mShowParam.mHandleItemOneSelected(tInvLocation);
        }
        // When mCloseConfirm is false, the window stays open after the callback, so the player can
        // confirm again.
        if(mShowParam.mCloseConfirm)
        {
            CloseWindow();
        }
    }
    void OnBtnCloseClicked()
    {
        CloseWindow();
    }
    void RequireTip(INVENTORY.TInvLocation tLoc)
    {
        if(tLoc == null)
        {
            return;
        }
        HandleItemInfo(tLoc);
    }
    /// <summary>
    /// Fills the detail labels from the slot's item sheet. It writes nothing unless the slot and
    /// the name, bind, level and type labels all exist, and a slot without a sheet blanks those
    /// four labels.
    /// </summary>
    void FlushTip(GameItemSlot itemSlot)
    {
        /** 
        1 Judge item is bind
        2 item name, level and color
        3 Flush the list
        */		
        if(itemSlot == null 
            || mNameLabel == null
            || mBindLabel == null
            || mLevelLabel == null
            || mItemTypeLabel == null)
        {
            return;
        }

        BellaZo.ItemSheet itemSheet = itemSlot.GetSheet();
        if(itemSheet == null)
        {			
            mNameLabel.text = string.Empty;
            mBindLabel.text = string.Empty;
            mLevelLabel.text = string.Empty;
            mItemTypeLabel.text = string.Empty;
            return;
        }
        mNameLabel.text = itemSheet.m_Name;
        mBindLabel.text = itemSlot.IsBind() 
            ? GalsaTix.StringManagerParser.instance().GetStaticStringVal("Binded"): GalsaTix.StringManagerParser.instance().GetStaticStringVal("UnEquiped");
        // Gems show their gem level; every other type shows the sheet's minimum user level.
        if(itemSheet.m_ItemType == TItemType.Gem)
        {
            mLevelLabel.text = itemSheet.gemLevel.ToString();
        }
        else
        {
            mLevelLabel.text = itemSheet.userMinLevel.ToString();
        }
        //Concern the describescript when we are selecting material	
        if(null != mSelectDescribeLabel)
        {
            mSelectDescribeLabel.text = itemSheet.itemDescription;	
        }
        //Flush item type label
        if(null != mItemTypeLabel)
        {
            // The enum value's name is used as the localisation key for the type text.
            mItemTypeLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(itemSheet.m_ItemType.ToString());
        }
    }
    /// <summary>
    /// Resolves the location to the player's inventory slot and refreshes the tip from it; when the
    /// inventory has no item there, the labels keep their previous text.
    /// </summary>
    void HandleItemInfo(INVENTORY.TInvLocation tLoc)
    {	
        if(tLoc == null)
        {
            return;
        }
        FlushTip(null);
        GameItemSlot slotInfo = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(tLoc);
        if(slotInfo == null)
        {
            return;
        }		
        FlushTip(slotInfo);
    }
    /// <summary>
    /// Rebuilds the list as one empty SelectJewelItem per entry in mItemList, null entries
    /// included; rows fill themselves in OnInitItem and null entries stay blank. A null list yields
    /// zero rows.
    /// </summary>
    void FlushItemList()
    {
        if(mShowParam == null)
        {
            return;
        }		
        if(mListItem == null)
        {			
            return;
        }
        List<INVENTORY.TInvLocation>list = mShowParam.mItemList;
        mListItem.Clear();
        int count = list == null ? 0: list.Count;		
        mListItem.AddItem<SelectJewelItem>(count, false);
    }
    /// <summary>
    /// Resets the list view and the queue but leaves mShowParam, so OnShow can call it after
    /// fetching parameters.
    /// </summary>
    void Clear()
    {
        FlushTip(null);
        if(mLevelLabel != null)
        {
            mLevelLabel.text = string.Empty;
        }
        if(mListItem != null)
        {
            //This will destory UIListItems clone
            mListItem.Clear();
        }
        if(mSelectQueue != null)
        {
            mSelectQueue.Clear();
        }
    }
    /// <summary>
    /// Clears before asking GameUIManager to close the window by its registered name, so a reopen
    /// starts without old rows or queued locations.
    /// </summary>
    void CloseWindow()
    {
        Clear();		
        GameUIManager.instance.CloseWindowToRollback( "jewel_select_panel");
    }
    /************************************************************************/
    /*
    Events Handling
    */
    /************************************************************************/
    //In Open we need to do something wrhen basic widget have been loaded in awake
    public override void OnShow(object showParam  = null)
    {
        // Registered before the list is built, so the change events raised while rows initialise
        // and the default row is selected reach SelectItemChange.
        SetEventListen(true);
        ClearInit();
        mShowParam = T3GameClient.Singleton<ItemJewelSelectManager>.GetInstance().FetchShowParam();
        // Without parameters from ItemJewelSelectManager.ShowItemSelect there is nothing to list,
        // so the window closes at once.
        if(mShowParam == null)
        {
            CloseWindow();
            return;
        }
        // Order matters: the rows must exist before SelectDefaultItem selects one by index.
        Clear();
        FlushItemList();
        SelectDefaultItem();
    }
    /// <summary>
    /// Also stops listening, so selection events raised after close no longer reach this panel.
    /// </summary>
    public override void OnClose()
    {
        //Clear selectqueue at the end of close
        mShowParam = null;
        Clear();
        SetEventListen(false);
    }	
    /// <summary>
    /// Returns early when already in the requested state, so the handler is never registered twice
    /// or removed twice.
    /// </summary>
    void SetEventListen(bool bListen)
    {
        if(bListen == mEveListen)
        {
            return;
        }
        if(bListen)
        {
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GESelectItemChanged, SelectItemChange);	
            mEveListen = true;			
        }
        else
        {
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GESelectItemChanged, SelectItemChange);
            mEveListen = false;			
        }
    }
    /// <summary>
    /// Beyond Clear, this drops the manager's current item, which refers to a row game item, and
    /// releases the widget references.
    /// </summary>
    public override void OnRemove()
    {
        Clear();		
        if(T3GameClient.Singleton<ItemJewelSelectManager>.GetInstance().m_CurrentSelectItem != null)
        {			
            T3GameClient.Singleton<ItemJewelSelectManager>.GetInstance().m_CurrentSelectItem.Clear();		
        }
        T3GameClient.Singleton<ItemJewelSelectManager>.GetInstance().m_CurrentSelectItem = null;		
        mBtnClose = null;
        mBtnConfirm = null;		
        mListItem = null;
        mNameLabel = null;
        mItemTypeLabel = null;
        mBindLabel = null;
        mLevelLabel = null;
        mPropertyLabel = null;
        mSelectDescribeLabel = null;
        mCostLabel = null;
    }
    /*
    1.Single mode selection item
    2. Multi mode selection item
    3. Single mode selection item in one group
    4. Multi mode selection item in one group
    */
    void SelectItemChange(ClientEvent eve)
    {	
        // Reads what SelectJewelItem.OnItemClicked stored just before raising the event.
        UIGameItemEx2 uiItem = T3GameClient.Singleton<ItemJewelSelectManager>.GetInstance().m_CurrentSelectItem;
        if(null == uiItem)
        {
            return;
        }
        bool bCheck = T3GameClient.Singleton<ItemJewelSelectManager>.GetInstance().m_IsCheck;
        //claculate whether this item should be checked when it is clicked. if not,remove it from selectlist
        HandleItemInfo(uiItem.GetInfo());
        // The tip follows the last clicked item even when that click unchecked it; only the queue
        // treats check and uncheck differently.
        MaintainMaxSelect(uiItem.GetInfo(), bCheck);
        SetCostValue();
    }
    /// <summary>
    /// Shows a cost line for the last clicked item. Only gems produce text: the gem level selects a
    /// row of the gem rule sheet, whose money type and cost fill the localised template together
    /// with the item's coloured name. Any other type, or a missing rule, sets an empty line.
    /// </summary>
    void SetCostValue()
    {		
        if(null == mCostLabel)
        {
            return;
        }
        UIGameItemEx2 uiItem = T3GameClient.Singleton<ItemJewelSelectManager>.GetInstance().m_CurrentSelectItem;
        if(null == uiItem)
        {
            mCostLabel.text = string.Empty;
            return;
        }
        // If the inventory no longer holds the item, the label keeps whatever it showed before.
        GameItemSlot itemInfo = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(uiItem.GetInfo());
        if(null == itemInfo)
        {
            return;
        }
        BellaZo.ItemSheet tsItem = itemInfo.GetSheet();
        if(null == tsItem)
        {
            mCostLabel.text = string.Empty;
            return;
        }
        string show = string.Empty;
        switch(tsItem.m_ItemType)
        {
        case TItemType.Gem:
            {
                //Get the column by gemlevel
                BellaZo.GemRuleSheet gemSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetGemRuleSheet();
                if(null == gemSheet)
                {
                    break;
                }
                BellaZo.DfnGemEnchase tsCost = gemSheet.GetDfnGemEnchase(tsItem.gemLevel);
                if(null == tsCost)
                {
                    break;
                }
                show = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("GemExcavate_ClueOnInfo"), T3GameClient.Singleton<T3GameClient.GemSlotManager>.Instance.GetMoneyImage(tsCost.moneyType), tsCost.cost,tsItem.GetNameWithColor());
            }
            break;
        }
        mCostLabel.text = show;
    }
}
