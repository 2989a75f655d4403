/*
 * Drives one row of the equipment production list. Awake finds the row's child objects and wires
 * up two handlers: the row's own button and the click on its item icon. OnInitItem fills the row
 * from the static CEquipProducePanel.m_LocationList at mIndex, showing the item, its level text
 * and a dot when EquipAtlasManager reports the item can be produced. Selecting the row, either by
 * a click or by re-initialising it at the selected index, goes through OnBtnEventClick, which
 * selects it in listView and raises GEEquipProduceItemChanged carrying m_Loc. An icon click runs
 * the same button handlers first and then shows the item tooltip unless a forced guide is showing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BellaZo;
using T3GameClient;
using Common;

public class CEquipProduceItem : UIListItem
{
    /// <summary>
    /// Button on the row's own GameObject; Awake replaces its onClick handlers with
    /// OnBtnEventClick, and OnClickItem runs them too.
    /// </summary>
    private UIButton m_EventBtn;
    private GameObject m_GameSlotObj;
    private UIGameItemEx2 m_GameUIItem;
    private GameObject m_Select;
    private GameObject m_Select1;
    private UILabel m_lv;
    private UISprite m_Dot;

    public delegate void OnClickDelegate(INVENTORY.TInvLocation loc);
    /// <summary>
    /// Set only by OnInitItem, then sent with the change event and used for the tooltip; while it
    /// is null, OnClickItem does nothing.
    /// </summary>
    public INVENTORY.TInvLocation m_Loc;
    public OnClickDelegate OnClick;

    void Awake()
    {
        m_EventBtn = gameObject.GetComponent<UIButton>();

        if (m_EventBtn != null)
        {
            EventDelegate.Set(m_EventBtn.onClick, new EventDelegate.Callback(OnBtnEventClick));
        }

        m_GameSlotObj = ObjectCommon.GetChild(gameObject, "it", false);

        if (m_GameSlotObj != null)
        {
            m_GameUIItem = m_GameSlotObj.GetComponent<UIGameItemEx2>();

            if (m_GameUIItem == null)
            {
                m_GameUIItem = m_GameSlotObj.AddComponent<UIGameItemEx2>();
            }

            // Icon clicks go to OnClickItem whether the component was already there or has just
            // been added.
            m_GameUIItem.SetOnClicked(new UIGameItemEx2.HandleItemClicked(OnClickItem));
        }

        m_Select = ObjectCommon.GetChild(gameObject, "ss1", false);
        if (m_Select != null)
        {
            m_Select.SetActive(false);
        }
        m_Select1 = ObjectCommon.GetChild(gameObject, "ss2", false);
        if (m_Select1 != null)
        {
            m_Select1.SetActive(false);
        }

        m_Dot = ObjectCommon.GetChildUISprite(gameObject, "dot");
        if (m_Dot != null)
        {
            m_Dot.gameObject.SetActive(false);
        }

        // Unlike the other children, the level label is left visible; OnInitItem sets its text.
        m_lv = ObjectCommon.GetChildUILabel(gameObject, "l_lv");
    }

    void OnDestroy()
    {
        m_EventBtn = null;
        m_GameSlotObj = null;
        m_Select = null;
        m_Select1 = null;
        m_lv = null;
        // With m_Loc cleared, a late OnClickItem returns at its first check.
        m_Loc = null;
        m_Dot = null;

        if (m_GameUIItem != null)
        {
            m_GameUIItem.Clear();
        }

        m_GameUIItem = null;
    }

    public override void OnInitItem()
    {
        List<INVENTORY.TInvLocation> m_LocationList = CEquipProducePanel.m_LocationList;

        if (m_LocationList == null)
        {
            return;
        }

        // An index outside the list leaves the row's earlier contents and m_Loc unchanged.
        if (mIndex > -1 && mIndex < m_LocationList.Count)
        {
            INVENTORY.TInvLocation loc = m_LocationList[mIndex];
            if (loc == null)
            {
                return;
            }

            m_Loc = loc;

            if (m_GameSlotObj == null)
            {
                return;
            }

            if (m_GameUIItem != null)
            {
                m_GameUIItem.SetMask(false);
                m_GameUIItem.SetLock(false);
                m_GameUIItem.SetInfo(loc);
            }

            if (m_lv != null)
            {
                ItemSheet item = PlayerInvManager.GetInstance().GetItemSheet(loc);

                if (item != null)
                {
                    // The minimum level comes first and the "Lvl" string is appended with no
                    // separator, e.g. a level of 30 gives "30" followed directly by that text.
                    m_lv.text = string.Format("{0}{1}", item.userMinLevel.ToString(), GalsaTix.StringManagerParser.instance().GetStaticStringVal("Lvl"));
                }
            }

            // The selected row raises the change event again each time it is re-initialised, so
            // listeners get the current location after a refresh.
            if (mIndex == mSelectIndex)
            {
                SetSelect(true);
                OnBtnEventClick();
            }
            else
            {
                SetSelect(false);
            }

            GameItemSlot itemInfo = PlayerInvManager.GetInstance().GetItem(loc);

            // Returning here skips the dot, so it keeps its previous state: hidden after Awake, or
            // as the last initialisation set it.
            if (itemInfo == null || itemInfo.GetSheet() == null)
            {
                return;
            }

            bool isCanProduce = EquipAtlasManager.GetInstance().IsCanProduceBySheet(itemInfo.GetSheet());

            if (m_Dot != null)
            {
                m_Dot.gameObject.SetActive(isCanProduce);
            }
        }
    }

    public override void SetSelect(bool state)
    {
        if (m_Select != null)
        {
            m_Select.SetActive(state);
        }

        if (m_Select1 != null)
        {
            m_Select1.SetActive(state);
        }
    }

    private void OnClickItem(UIGameItemEx2 currentSelect)
    {
        if (m_Loc == null)
        {
            return;
        }

        if (m_EventBtn != null)
        {
            // Runs OnBtnEventClick through the button, so the row is selected and the event is
            // raised before the tooltip is considered.
            EventDelegate.Execute(m_EventBtn.onClick);
        }

        // While a forced guide is showing, the click still selects the row but no tooltip opens.
        bool isGuid = CGuideManager.GetInstance().IsShowForceGuide();
        if (isGuid)
        {
            return;
        }

        CommonTipsManager.GetInstance().ShowItemToolTip(m_Loc, ShowTipsType.STT_TInvLocation);
    }

    public void OnBtnEventClick()
    {
        // listView and mIndex come from UIListItem; selecting by index is expected to update the
        // other rows through SetSelect.
        listView.SetSelectByIndex(mIndex);

        ClientEvent equipProduceItemEvent = T3GameClient.ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEEquipProduceItemChanged);
        if (equipProduceItemEvent != null)
        {
            equipProduceItemEvent.AddParameter(m_Loc);
        }
    }
}
