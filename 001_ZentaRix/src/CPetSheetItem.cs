/*
 * A pet-book list row. OnInitItem takes the PetBookEvent at mIndex from
 * PetManager.mPetBookEventList, looks up its PetSheet by mPetSheetName, and shows the icon, name
 * and profession type. Clicking the row or the icon selects this index in the list view and raises
 * GERefreshPetBook with the PetBookEvent as its parameter. The selected row also raises that event
 * each time it is initialised.
 */
using UnityEngine;
using System;
using T3GameClient;
using BellaZo;

internal class CPetSheetItem : UIListItem
{
    /// <summary>
    /// Selection marker under "it/ch_select", hidden in Awake and toggled only through SetSelect.
    /// </summary>
    GameObject m_Select = null;  // 选中图标
    UILabel m_Name = null;  //名字
    UILabel mPetType = null;  //类型
    UIGameItemEx2 m_UIItem = null;
    PetSheet mPetSheet = null;
    PetManager.PetBookEvent mPetBook = null;

    private void Awake()
    {
        m_Select = ObjectCommon.GetChild(gameObject, "it/ch_select");

        if (null != m_Select)
        {
            m_Select.SetActive(false);
        }

        UIButton uiButton = gameObject.GetComponent<UIButton>();

        if (uiButton != null)
            EventDelegate.Set(uiButton.onClick, new EventDelegate.Callback(OnClickSelect));

        m_Name = ObjectCommon.GetChildUILabel(this.gameObject, "l_name");
        mPetType = ObjectCommon.GetChildUILabel(this.gameObject, "l_lv");

        GameObject lGameObject = ObjectCommon.GetChild(this.gameObject, "it");//物品

        if (lGameObject != null)
        {
            m_UIItem = lGameObject.GetComponent<UIGameItemEx2>();
            // The component is added only when the prefab does not carry it; the click handler is
            // attached either way.
            if (m_UIItem == null)
            {
                m_UIItem = lGameObject.AddComponent<UIGameItemEx2>();
            }
            m_UIItem.SetOnClicked(OnClickPetIconBtn);
        }
    }

    void OnDestroy()
    {
        m_Select = null;
        m_Name = null;
        mPetType = null;
        if (m_UIItem != null)
        {
            m_UIItem.Clear();
            m_UIItem = null;
        }
        mPetSheet = null;
        mPetBook = null;
    }

    private void OnClickPetIconBtn(UIGameItemEx2 currentSelect)
    {
        // Selection moves before the checks, so a click always moves the highlight even when no
        // sheet is bound.
        listView.SetSelectByIndex(mIndex);

        // An icon click needs a sheet with a sheetID, while a row click only needs mPetBook. With
        // a missing sheet, an icon click raises nothing but a row click still raises the event.
        if (mPetSheet == null || mPetSheet.sheetID == null)
            return;
        ClientEvent lcEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GERefreshPetBook);
        if (lcEvent != null)
            lcEvent.AddParameter(mPetBook);
    }

    private void OnClickSelect()
    {
        listView.SetSelectByIndex(mIndex);
        if (mPetBook == null)
            return;

        ClientEvent lcEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GERefreshPetBook);
        if (lcEvent != null)
            lcEvent.AddParameter(mPetBook);
    }

    public override void OnInitItem()
    {
        if (Singleton<PetManager>.GetInstance().mPetBookEventList == null)
            return;

        // If the index is out of range, the previous mPetBook and mPetSheet are kept.
        if (mIndex > -1 && mIndex < Singleton<PetManager>.GetInstance().mPetBookEventList.Count)
        {
            if (Singleton<PetManager>.GetInstance().mPetBookEventList[mIndex] == null)
                return;
            mPetBook = Singleton<PetManager>.GetInstance().mPetBookEventList[mIndex];
            // An unknown mPetSheetName gives a null sheet, and the row then returns before drawing
            // anything.
            mPetSheet = Singleton<SheetManager>.GetInstance().GetPetSheet(mPetBook.mPetSheetName);
        }

        if (mPetSheet == null)
            return;
        
        if (m_UIItem != null)
        {
            m_UIItem.SetPet(mPetSheet, false, 0, false);
        }
        if (m_Name != null)
        {
            m_Name.text = mPetSheet.mShowName;
        }
        if (null != mPetType)
        {
            mPetType.text = Singleton<PetManager>.GetInstance().GetPetType(mPetSheet.mProfessionID);
        }
        // If the selected row's sheet has no sheetID, this returns before SetSelect, and the
        // marker keeps its previous state.
        if (mSelectIndex == mIndex)
        {
            if (mPetSheet.sheetID == null)
                return;

            ClientEvent lcEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GERefreshPetBook);
            if (lcEvent != null)
                lcEvent.AddParameter(mPetBook);

            SetSelect(true);
        }

        else
        {
            SetSelect(false);
        }

    }

    public override void SetSelect(bool state)
    {
        if (m_Select != null)
        {
            m_Select.SetActive(state);
        }
    }
}
