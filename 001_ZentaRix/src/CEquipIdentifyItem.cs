/*
 * Displays one inventory entry as a row of the equipment identify list and reports when that row
 * is selected. Awake caches the row's button, the item slot under "it", two selection markers and
 * the level label, and points the button and the item icon at the click handlers. OnInitItem reads
 * the entry at mIndex from CEquipIdentifyPanel.mCurrentInvList, so that list must be filled before
 * rows are initialized. A click on the row or on the icon goes through OnBtnEventClick. That
 * method marks the index as selected in the list view and raises GEEquipIdentifyItemChanged with
 * the row's location. A click on the icon can also open an item tooltip.
 */
using UnityEngine;
using System.Collections.Generic;
using T3GameClient;
using BellaZo;
using Common;

public class CEquipIdentifyItem : UIListItem
{
    public delegate void OnClickDelegate(INVENTORY.TInvLocation loc);

    private UIButton m_EventBtn = null;

    private GameObject m_GameSlotObj = null;
    private UIGameItemEx2 m_GameUIItem = null;

    private GameObject m_Select = null;
    private GameObject m_Select1 = null;

    private UILabel m_lv = null;
    public INVENTORY.TInvLocation m_Loc = null;
    
    public OnClickDelegate OnClick = null;

    void Awake()
    {
        m_EventBtn = gameObject.GetComponent<UIButton>();
        if (null != m_EventBtn)
        {
            EventDelegate.Set(m_EventBtn.onClick, OnBtnEventClick);
        }

        m_GameSlotObj = ObjectCommon.GetChild(gameObject, "it", false);
        if (null != m_GameSlotObj)
        {
            m_GameUIItem = m_GameSlotObj.GetComponent<UIGameItemEx2>();
            if (null == m_GameUIItem)
            {
                // The component is added when the prefab lacks it, so that SetOnClicked below
                // always has a target.
                m_GameUIItem = m_GameSlotObj.AddComponent<UIGameItemEx2>();
            }
            m_GameUIItem.SetOnClicked(OnClickItem);
        }

        m_Select = ObjectCommon.GetChild(gameObject, "ss1", false);
        if (null != m_Select)
        {
            // Both markers start hidden and are shown only through SetSelect.
            m_Select.SetActive(false);
        }
        m_Select1 = ObjectCommon.GetChild(gameObject, "ss2", false);
        if (null != m_Select1)
        {
            m_Select1.SetActive(false);
        }

        m_lv = ObjectCommon.GetChildUILabel(gameObject, "l_lv");
    }

    void OnDestroy()
    {
        m_EventBtn = null;
        m_GameSlotObj = null;
        m_Select = null;
        m_Select1 = null;
        m_lv = null;
        m_Loc = null;
        // The item display is cleared before its reference is dropped.
        if(null != m_GameUIItem) {
            m_GameUIItem.Clear();
        }
        m_GameUIItem = null;
    }

    public override void OnInitItem()
    {
        List<INVENTORY.TInvLocation> ivlist = CEquipIdentifyPanel.mCurrentInvList;
        if (null == ivlist)
            return;
        // An index outside the list leaves the row unchanged, so it keeps whatever it showed
        // before.
        if (mIndex > -1 && mIndex < ivlist.Count)
        {
            INVENTORY.TInvLocation loc = ivlist[mIndex];
            if (null == loc)
            {
                return;
            }
            // The location is stored before the slot check, so the button path still has a
            // location to report even without a slot object.
            m_Loc = loc;

            if (null == m_GameSlotObj)
            {
                return;
            }

            if (null != m_GameUIItem)
            {
                m_GameUIItem.SetMask(false);
                m_GameUIItem.SetLock(false);
                m_GameUIItem.SetInfo(loc);
            }

            if (null != m_lv)
            {
                ItemSheet itemSheet = PlayerInvManager.GetInstance().GetItemSheet(loc);
                if (itemSheet != null)
                {
                    // The level text is the sheet's userMinLevel followed by the localized "Lvl"
                    // string, for example 30 followed by that string.
                    m_lv.text = string.Format("{0}{1}", itemSheet.userMinLevel.ToString(), GalsaTix.StringManagerParser.instance().GetStaticStringVal("Lvl"));
                }
            }

            // Initializing the row that is already selected runs OnBtnEventClick again, so the
            // change event is raised again for it.
            if (mIndex == mSelectIndex)
            {
                SetSelect(true);
                OnBtnEventClick();
                
            }
            else
            {
                SetSelect(false);
            }
             
        }
    }

    public override void SetSelect(bool state)
    {
        if (null != m_Select)
        {
            m_Select.SetActive(state);
        }

        if (null != m_Select1)
        {
            m_Select1.SetActive(state);
        }

    }

    private void OnClickItem(UIGameItemEx2 currentSelect)
    {
        if (null == m_Loc)
            return;


        if (null != m_EventBtn)
        {
            // Running the button's onClick sends the icon click through the same OnBtnEventClick
            // path as a click on the row.
            EventDelegate.Execute(m_EventBtn.onClick);
        }

        bool bShowForceGuide = CGuideManager.GetInstance().IsShowForceGuide();
        // During a forced guide the row is still selected, but no tooltip is shown.
        if (bShowForceGuide)
            return;

        CommonTipsManager.GetInstance().ShowItemToolTip(m_Loc, ShowTipsType.STT_TInvLocation);
         
    }

    public void OnBtnEventClick()
    {
        listView.SetSelectByIndex(mIndex);

        ClientEvent evt = ClientEventManager.GetInstance().AddEvent(GameEventID.GEEquipIdentifyItemChanged);
		if (null != evt)
        {
            evt.AddParameter(m_Loc);
        }

    }
}
