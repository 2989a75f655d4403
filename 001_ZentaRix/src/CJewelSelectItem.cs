/*
 * Builds one row of the jewel picker, driven by ItemJewelSelectManager's show parameters. The row
 * reads the inventory location at mIndex from the parameters' item list and shows the item. For
 * gems only, it adds a cost line built from the gem rule sheet. The manager's m_CurrentSelectItem
 * is shared state: OnInitItem stores the highlighted row's widget there, and a click stores this
 * row's widget before the parameters' callback receives that widget's location.
 */
using System.Collections.Generic;
using UnityEngine;
using ZentaRix;
using T3GameClient;
using BellaZo;

class CJewelSelectItem : CSelectItemParent
{
    /// <summary>
    /// Inventory slot for this row; it keeps its prior value when the index check fails before
    /// assignment.
    /// </summary>
    private GameItemSlot mCurrData;

    public override void OnInitItem()
    {
        ItemJewelSelectManager.SelectUIShowParam showParam = T3GameClient.Singleton<ItemJewelSelectManager>.GetInstance().FetchShowParam();
        if (null == showParam)
        {
            return;
        }
        List<INVENTORY.TInvLocation> list = showParam.mItemList;
        if (null == list || mIndex >= list.Count || null == list[mIndex])
        {
            return;
        }

        mCurrData = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(list[mIndex]);
        if (null == mCurrData)
        {
            return;
        }

        ItemSheet itemSheet = mCurrData.GetSheet();
        if (null == itemSheet)
        {
            return;
        }
        if (null != m_UIItem)
        {
            m_UIItem.SetInfo(list[mIndex]);
        }
        if (null != m_Name)
        {
            m_Name.text = itemSheet.m_Name;
            m_Name.fontSize = 24;
        }
        // Non-gem items, or a gem with no rule sheet or no enchase entry for its level, leave the
        // cost label empty.
        if (null != m_Cost)
        {
            string moneyText = string.Empty;
            ItemSheet itemDatabase = itemSheet;
            switch (itemDatabase.m_ItemType)
            {
                case Common.TItemType.Gem:
                    {
                        GemRuleSheet gr = T3GameClient.Singleton<SheetManager>.GetInstance().GetGemRuleSheet();
                        if (null == gr)
                            break;
                        DfnGemEnchase enchase = gr.GetDfnGemEnchase(itemDatabase.gemLevel);
                        if (null == enchase)
                            break;
                        // The localized pattern gets three arguments in order: the icon for the
                        // enchase money type, the enchase cost, and the item's coloured name.
                        moneyText = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("GemExcavate_ClueOnInfo")
                            , T3GameClient.Singleton<GemSlotManager>.Instance.GetMoneyImage(enchase.moneyType)
                            , enchase.cost
                            , itemDatabase.GetNameWithColor()
                            );
                    }
                    break;
                default:
                    break;
            }

            m_Cost.text = moneyText;
        }

        if (mSelectIndex == mIndex)
        {
            SetSelect(true);
            // The highlighted row publishes its widget, so the manager has a current item before
            // any click.
            T3GameClient.Singleton<ItemJewelSelectManager>.GetInstance().m_CurrentSelectItem = m_UIItem;
        }
        else
        {
            SetSelect(false);
        }
    }

    public override void OnClickGameItemEx2(UIGameItemEx2 currentSelect)
    {
        if (null == mCurrData ||  null == mCurrData.GetSheet() || null == m_UIItem)
        {
            return;
        }

        T3GameClient.Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(mCurrData.GetSheet(), ShowTipsType.STT_ItemSheet);
    }

    public override void OnClickSelectItem()
    {
        listView.SetSelectByIndex(mIndex);
        HandleSelectItemEvent();
    }

    public void HandleSelectItemEvent()
    {
        ItemJewelSelectManager manager = T3GameClient.Singleton<ItemJewelSelectManager>.GetInstance();

        // Because this row's widget is written first, the check below fails on the item side only
        // if the row has no UIGameItemEx2; in that case no callback runs.
        manager.m_CurrentSelectItem = m_UIItem;
        // The window close is requested before the show parameters are read again and the callback
        // runs with the location.
        GameUIManager.instance.CloseWindowToRollback("skill_select_panel");
        ItemJewelSelectManager.SelectUIShowParam showParam = T3GameClient.Singleton<ItemJewelSelectManager>.GetInstance().FetchShowParam();
        if (null == showParam || null == T3GameClient.Singleton<ItemJewelSelectManager>.GetInstance().m_CurrentSelectItem)
        {
            return;
        }
        INVENTORY.TInvLocation loc = T3GameClient.Singleton<ItemJewelSelectManager>.GetInstance().m_CurrentSelectItem.GetInfo();
 
        if (null != showParam.mHandleItemOneSelected)
        {
            showParam.mHandleItemOneSelected(loc);
        }
    }
}
