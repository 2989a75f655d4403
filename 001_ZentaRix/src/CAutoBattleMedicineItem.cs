/*
 * Fills one row of the auto-battle medicine picker. The row takes the SelectUnit at mIndex from
 * AutoBattleManager's select list and resolves its sheet ID to an ItemSheet for the icon and name.
 * The highlight is first set from the list's selected index, then replaced by whether the sheet
 * matches the one held by the manager's MedicineLogic. Clicking the icon shows a tooltip. Clicking
 * the row selects the entry, hands it to SelectMedicine, raises GEMedicineSelectChanged and closes
 * the select window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZentaRix;
using T3GameClient;
using BellaZo;
using BattleModule;
using Common;

class CAutoBattleMedicineItem : CSelectItemParent
{
    /// <summary>
    /// Entry shown by this row; it keeps its previous value when OnInitItem returns on a bad index
    /// before assigning it.
    /// </summary>
    private SelectUnit mCurrData;

	public override void OnInitItem()
	{
        List<SelectUnit> list = T3GameClient.Singleton<AutoBattleManager>.GetInstance().GetInitSelectList();
        if (null == list || mIndex >= list.Count)
        {
            return;
        }

        mCurrData = list[mIndex];
        if (null == mCurrData)
        {
            return;
        }

        ItemSheet itemSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByID(mCurrData.mSheetID) as ItemSheet;
        if (null == itemSheet)
        {
            return;
        }
        if (null != m_UIItem)
        {
            m_UIItem.SetSheetNum(itemSheet);
        }
        if (null != m_Name)
        {
            m_Name.text = itemSheet.m_Name;
        }
        if (null != m_Level)
        {   
        }

        if (mSelectIndex == mIndex)
        {
            SetSelect(true);
        }
        else
        {
            SetSelect(false);
        }

        // When a MedicineLogic exists, its item overrides the index-based highlight above. With
        // mSelectIndex 0 and mIndex 0 the row is first selected, but it ends up unselected if the
        // logic holds a different sheet. Without a logic, the index result stands.
        MedicineLogic logic = T3GameClient.Singleton<AutoBattleManager>.GetInstance().GetMedicineLogic();
        if (null == logic)
        {
            return;
        }
        if (logic.GetItemSheet() == itemSheet)
        {
            SetSelect(true);
        }
        else
        {
            SetSelect(false);
        }   
	}

    public override void OnClickGameItemEx2(UIGameItemEx2 currentSelect)
    {
        if (null == mCurrData || null == m_UIItem)
        {
            return;
        }
        ItemSheet itemSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByID(mCurrData.mSheetID) as ItemSheet;
        if (null == itemSheet)
        {
            return;
        }
        T3GameClient.Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(itemSheet, ShowTipsType.STT_ItemSheet);
    }

    public override void OnClickSelectItem()
    {
        listView.SetSelectByIndex(mIndex);
        HandleSelectItemEvent();
    }

    public void HandleSelectItemEvent()
    {
        List<SelectUnit> list = T3GameClient.Singleton<AutoBattleManager>.GetInstance().GetInitSelectList();
        // IsSelected reads the flag that SetSelect keeps in the base class, so the medicine is
        // only chosen if this row's flag is set when the call arrives.
        if (IsSelected() && null != list && mIndex < list.Count && list[mIndex] != null)
        {
            T3GameClient.Singleton<AutoBattleManager>.GetInstance().SelectMedicine(list[mIndex]);
            //已选择
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEMedicineSelectChanged);
        }
        // The window closes whether or not a medicine was chosen.
        GameUIManager.instance.CloseWindowToRollback("skill_select_panel");
    }
}
