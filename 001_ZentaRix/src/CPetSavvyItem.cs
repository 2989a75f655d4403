/*
 * Builds one row of the pet-savvy item picker, fed by PetManager's savvy list. The SelectUnit at
 * mIndex gives a sheet ID whose ItemSheet supplies the icon and name. Icon clicks show the sheet
 * tooltip. Row clicks select the row, raise GERefreshPetSavvy with the SelectUnit when the row is
 * flagged selected, and close the select window.
 */
using System;
using System.Collections.Generic;
using Common;
using T3GameClient;
using BellaZo;

class CPetSavvyItem : CSelectItemParent
{
	/// <summary>
	/// Keeps its value from a previous init when the index is out of range, since the return comes
	/// before the assignment.
	/// </summary>
	private SelectUnit mCurrData;


	public override void OnInitItem()
	{
		var list = Singleton<PetManager>.GetInstance().GetPetSavvay();
		if(null == list || mIndex >= list.Count)
        {
            return;
        }

        mCurrData = list[mIndex];
        if (null == mCurrData)
        {
            return;
        }

        ItemSheet itemSheet = Singleton<SheetManager>.GetInstance().GetSheetByID(mCurrData.mSheetID) as ItemSheet;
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
	}

	/// <summary>
	/// Unlike the medicine row, this tooltip needs only mCurrData, not the icon widget.
	/// </summary>
	public override void OnClickGameItemEx2(UIGameItemEx2 currentSelect)
	{
        if (null == mCurrData)
        {
            return;
        }
        ItemSheet itemSheet = Singleton<SheetManager>.GetInstance().GetSheetByID(mCurrData.mSheetID) as ItemSheet;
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
        List<SelectUnit> list = Singleton<PetManager>.GetInstance().GetPetSavvay();
        // The parameter is taken fresh from the list by index rather than from mCurrData, so a
        // list changed since init sends its current entry.
        if (IsSelected() && null != list && mIndex < list.Count && list[mIndex] != null)
        {
            ClientEvent evt = T3GameClient.Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshPetSavvy);
            if (null != evt)
            {
                evt.AddParameter(list[mIndex]);
            }
        }
        GameUIManager.instance.CloseWindowToRollback("skill_select_panel");
    }
}
