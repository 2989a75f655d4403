/*
 * Builds one row of the pet-level item picker. Each row resolves the SelectUnit at mIndex in
 * PetManager's pet-level list to an ItemSheet for its icon and name. Clicking the icon shows that
 * sheet's tooltip. Clicking the row selects it and, if it is flagged selected, raises
 * GERefreshPetSavvy carrying the SelectUnit, then closes the select window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;
using T3GameClient;
using BellaZo;

class CPetLevelItem : CSelectItemParent
{
	private SelectUnit mCurrData;
	
	
    public override void OnInitItem()
    {
        List<SelectUnit> list = T3GameClient.Singleton<PetManager>.GetInstance().GetPetLevel();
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
        
        // The "effect_cheng" child is hidden on every init, whether or not the row is selected.
        GameObject child = ObjectCommon.GetChild(gameObject, "effect_cheng", false);
        if (null != child)
        {
            child.gameObject.SetActive(false);
        }
    }

    public override void OnClickGameItemEx2(UIGameItemEx2 currentSelect)
    {
        if (null == mCurrData)
        {
            return;
        }
        ItemSheet itemSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByID(mCurrData.mSheetID) as ItemSheet;
        if (null != itemSheet)
        {
            T3GameClient.Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(itemSheet, ShowTipsType.STT_ItemSheet);
        }
    }

    public override void OnClickSelectItem()
    {
        listView.SetSelectByIndex(mIndex);
        HandleSelectItemEvent();
    }

    public void HandleSelectItemEvent()
    {
        List<SelectUnit> list = T3GameClient.Singleton<PetManager>.GetInstance().GetPetLevel();
        if (IsSelected() && null != list && mIndex < list.Count && list[mIndex] != null)
        {
            // This is the same event id that CPetSavvyItem raises; listeners receive only the
            // SelectUnit as parameter.
            ClientEvent evt = T3GameClient.Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshPetSavvy);
            if (null != evt)
            {
                evt.AddParameter(list[mIndex]);
            }
        }
        // The window closes even when no event was raised.
        GameUIManager.instance.CloseWindowToRollback("skill_select_panel");
    }
}
