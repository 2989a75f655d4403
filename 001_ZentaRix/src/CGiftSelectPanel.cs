/*
 * Lets the player choose one reward from a gift-pack item in the bag. OnShow takes a
 * CGiftSelectItem (bag slot and count). FlushList reads that item's sheet, stores its selectable
 * entries in the static selectGiftList, adds one GiftSelectableItem row per entry and selects the
 * first. Each row reads the same static list to show an item and its count, parsed from
 * "id:count". Selecting a row writes the static m_nSelectedIndex. OK sends a use-item request with
 * the slot, the count and the id part of the chosen entry, then closes. OnClose resets both
 * statics and empties the list.
 */
using System;
using UnityEngine;

/// <summary>  
/// 大礼包装备选择界面  
/// </summary> 

public class CGiftSelectPanel : GameUIPanelBase 
{
    #region 窗体元素
    UIButton m_btnClose;  //关闭
    UIButton m_btnOk;  //确定按钮

    UIListView m_itemList; // 选择大礼包装备列表
    #endregion

    /// <summary>
    /// Show parameter: the bag slot of the gift item and the count to use.
    /// </summary>
    public class CGiftSelectItem
    {
        public int m_nSlot;
        public int m_nCount;
    }

    CGiftSelectItem m_GiftSelectInfo;

    /// <summary>
    /// Shared with the GiftSelectableItem rows, which read it by their own index. It is null when
    /// no gift is shown.
    /// </summary>
    public static string[] selectGiftList = null;

    /// <summary>
    /// Written by a row's SetSelect(true) and read by GetSelectParam. Reset to 0 on close.
    /// </summary>
    public static int m_nSelectedIndex = 0;

    public CGiftSelectPanel()
	{
	}

    #region 继承函数
    void Awake()
    {
        GameObject winObj = ObjectCommon.GetChild(gameObject, "Anchor/Window");
        if (null == winObj) return;

        m_btnOk = ObjectCommon.GetChildUIButton(winObj, "b_lingqu");
        if(m_btnOk != null)
        {
            EventDelegate.Set(m_btnOk.onClick, OnOKClicked);
        }

        m_btnClose = ObjectCommon.GetChildUIButton(winObj, "b2");
        if(m_btnClose != null)
        {
            EventDelegate.Set(m_btnClose.onClick, OnCloseClicked);
        }

        m_itemList = ObjectCommon.GetChildUIListView(winObj, "ListView");
    }

    /// <summary>
    /// Returns the id part of the selected entry, or an empty string when the list is null, the
    /// index is out of range or the entry is null. For example, "1001:5" gives "1001".
    /// </summary>
    private string GetSelectParam()
    {
        if (selectGiftList == null)
            return string.Empty;

        if (m_nSelectedIndex < 0 || m_nSelectedIndex >= selectGiftList.Length)
        {
            return string.Empty;
        }

        if (selectGiftList[m_nSelectedIndex] == null)
            return string.Empty;

        // Split always returns at least one element, so an entry with no colon is returned whole.
        string[] param = selectGiftList[m_nSelectedIndex].Split(':');
        if (param != null && param.Length > 0)
        {
            return param[0];
        }

        return string.Empty;
    }

    void OnOKClicked()
    {
        // With no show parameter there is no slot to use, so OK only closes the panel.
        if (m_GiftSelectInfo == null)
        {
            Close();
            return;
        }

        string selectID = GetSelectParam();

        LorvoNor.MsgItem.SendUseItemEx(m_GiftSelectInfo.m_nSlot, m_GiftSelectInfo.m_nCount, selectID);
        Close();
    }

    void Close()
    {
        GameUIManager.instance.CloseWindow("gift_select_panel");
    }

    void OnCloseClicked()
    {
        Close();
    }

    public override void OnShow(object showParam = null)
    {
        m_GiftSelectInfo = showParam as CGiftSelectItem;
        // A missing or wrong-typed parameter runs OnClose directly, which resets the statics and
        // empties the list.
        if (m_GiftSelectInfo == null)
        {
            OnClose();
            return;
        }
        FlushList();
    }

    public override void OnRemove()
    {
    }

    public override void OnClose()
    {
        m_GiftSelectInfo = null;
        selectGiftList = null;
        m_nSelectedIndex = 0;
        if (m_itemList != null)
        {
            m_itemList.Clear();
        }
    }

    void FlushList()
    {
        if (m_itemList == null)
        {
            return;
        }

        if(m_GiftSelectInfo == null)
        {
            return;
        }

        GameItemSlot item = PlayerInvManager.GetInstance().GetItem(INVENTORY.TInventory.enBag, m_GiftSelectInfo.m_nSlot);
        if (item == null) return;
        BellaZo.ItemSheet itemSheet = item.GetSheet();
        if (itemSheet == null) return;

        // Stored before the rows are added, because each row's OnInitItem reads this static list.
        selectGiftList = itemSheet.GetSelectableGift();
        if (selectGiftList == null)
            return;

        int count = selectGiftList.Length;

        m_itemList.AddItem<GiftSelectableItem>(count, false);

        // Starts with the first entry selected.
        m_itemList.SetSelectByIndex(0);
    }


    #endregion
}


/// <summary>
/// One row of the gift list. It shows the item and count of its entry in
/// CGiftSelectPanel.selectGiftList and toggles a highlight sprite when selected.
/// </summary>
class GiftSelectableItem : UIListItem
{
    private GameObject  m_obj;
    private UIGameItemEx2 m_uiItem;
    private UISprite m_select;

    void Awake()
    {
        m_obj = ObjectCommon.GetChild(gameObject, "it");
        if(m_obj != null)
        {
            // Adds a UIGameItemEx2 when the prefab has none, so the click hook and sheet display
            // always have a component.
            m_uiItem = m_obj.GetComponent<UIGameItemEx2>();
            if (m_uiItem == null)
            {
                m_uiItem = m_obj.AddComponent<UIGameItemEx2>();
            }
            m_uiItem.SetOnClicked(OnItemClick);
        }

        m_select = ObjectCommon.GetChildUISprite(gameObject, "select");
        if(m_select != null)
        {
            m_select.gameObject.SetActive(false);
        }
    }

    void OnItemClick(UIGameItemEx2 uiItem)
    {
        if (uiItem == null)
            return;
       BellaZo.ItemSheet itemSheet = uiItem.GetSheet();
        if (itemSheet == null) return;
        

        // Shows the tooltip and also makes this row the selected one.
        CommonTipsManager.GetInstance().ShowItemToolTip(itemSheet, ShowTipsType.STT_ItemSheet);
        //丑陋的方式，修复内部使用的mIndex值和UIListView的SetSelect调用参数不一致的问题
        listView.SetSelectByIndex(mIndex);
    }

    public override void OnInitItem()
    {
        if (m_uiItem == null)
        {
            return;
        }

        string[] selectGiftList = CGiftSelectPanel.selectGiftList;
        if (selectGiftList == null) return;
        // Rows outside the list skip item display but still update their highlight below.
        if (mIndex > -1 && mIndex < selectGiftList.Length)
        {
            string itemId = string.Empty;
            int count = 1;
            string orgItemId = selectGiftList[mIndex];
            // "2001:3" gives id 2001 and count 3. "2001" keeps count 1. With "2001:x", TryParse
            // fails and leaves count at 0, so it is set back to 1.
            string[] param = orgItemId.Split(':');
            if (param != null && param.Length > 0)
            {
                itemId = param[0];
            }
            if (param != null && param.Length > 1)
            {
                if (!int.TryParse(param[1], out count))
                {
                    count = 1;
                }
            }

            BellaZo.ItemSheet itemSheet = SheetManager.GetInstance().GetItemSheet(itemId);
            // An id with no sheet blanks the icon and skips the highlight update.
            if (itemSheet == null)
            {
                m_uiItem.Clear();
                return;
            }
            m_uiItem.SetSheet(itemSheet, count, show_new:true);
        }
        if (mIndex == mSelectIndex)
        {
            SetSelect(true);
        }
        else
        {
            SetSelect(false);
        }
       
    }

    public override void SetSelect(bool state)
    {
        if (m_select != null)
        {
            m_select.gameObject.SetActive(state);
        }
        // Only selecting writes the shared index, so deselecting a row leaves the last choice in
        // place.
        if (state)
        {
            CGiftSelectPanel.m_nSelectedIndex = mIndex;
        }
    }


    public override void Clear()
    {
        if (m_uiItem != null)
        {
            m_uiItem.Clear();
        }
    }


}
