/*
 * Builds one row of the gift-open picker. It reads the inventory location at mIndex from
 * PlayerInvManager's open-gift list and shows that item's slot and name, plus its battle score
 * when positive. The quantity comes from a second count list read at the same index. Clicking the
 * icon shows the sheet tooltip; clicking the row only moves the list selection.
 */
using System;
using System.Collections.Generic;
using ZentaRix;
using BellaZo;
using T3GameClient;


class CItemGiftUseItem : CSelectItemParent
{
    /// <summary>
    /// Set only after the slot, the icon widget and the sheet are all found, so the tooltip click
    /// does nothing for a row that failed to load.
    /// </summary>
    private ItemSheet mCurrData;

    public override void OnInitItem()
    {
        List<INVENTORY.TInvLocation> list = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetOpenGiftIvnLocationList();
        if (null == list || mIndex >= list.Count)
        {
            return;
        }

        INVENTORY.TInvLocation loc = list[mIndex];
        if (null == loc)
        {
            return;
        }

        GameItemSlot itemSlot = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(loc);
        if (null == itemSlot || null == m_UIItem)
        {
            return;
        }
        ItemSheet itemSheet = itemSlot.GetSheet();
        if (null == itemSheet)
        {
            return;
        }
        mCurrData = itemSheet;
        m_UIItem.SetInfo(loc);

        List<int> countList = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetOpenGiftCountList();
        // The count list is read by the same index as the location list; if it is shorter, the
        // quantity is simply not overwritten.
        if (null != countList && mIndex < countList.Count)
        {
            m_UIItem.FlushQuantity(countList[mIndex]);
        }

        if (null != m_Name)
        {
            m_Name.text = itemSheet.m_Name;
            m_Name.fontSize = 24;
        }
        if (null != m_Level && itemSlot.GetBattleScore() > 0)
        {
            m_Level.text = string.Format("{0}{1}", GalsaTix.StringManagerParser.instance().GetStaticStringVal("ShtBatScore"), itemSlot.GetBattleScore().ToString());
        }

        if (mSelectIndex == mIndex)
        {
            SetSelect(true);
        }
        else
        {
            SetSelect(false);
        }
    }

    public override void  OnClickGameItemEx2(UIGameItemEx2 currentSelect)
    {
        if (null == mCurrData || null == m_UIItem)
        {
            return;
        }
        T3GameClient.Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(mCurrData, ShowTipsType.STT_ItemSheet);
    }

    public override void OnClickSelectItem()
    {
        listView.SetSelectByIndex(mIndex);
    }
}
