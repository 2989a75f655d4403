/*
 * Shows one inventory location from the panel's static equip list, picked by row index, and shows
 * or hides three selection markers by whether that location is in the panel's static current list.
 * A click on the row, or on its item icon, raises a GEEquipResolveItemChanged event carrying the
 * location. Adding a new entry is refused once the current list holds eight. An icon click first
 * runs the row's button handlers, then shows a tooltip unless a forced guide is showing.
 */
using UnityEngine;
using Common;
using INVENTORY;
using T3GameClient;
using BellaZo;


public class CEquipResolveItem : UIListItem
{
    public delegate void OnClickDelegate(TInvLocation loc);

    private UIButton m_EventBtn;
    private GameObject m_GameSlotObj;
    private UIGameItemEx2 m_GameUIItem;
    private GameObject m_Select;
    private GameObject m_Select1;
    private GameObject m_Select2;
    private UILabel m_lv;

    public TInvLocation m_Loc;
    public OnClickDelegate OnClick;

    void Awake()
    {
        m_EventBtn = gameObject.GetComponent<UIButton>();
        if (m_EventBtn != null)
        {
            // Set replaces any handlers already on onClick, so a button click routes only to
            // OnBtnEventClick.
            EventDelegate.Set(m_EventBtn.onClick, OnBtnEventClick);
        }
        m_GameSlotObj = ObjectCommon.GetChild(gameObject, "it", false);
        if (m_GameSlotObj != null)
        {
            m_GameUIItem = m_GameSlotObj.GetComponent<UIGameItemEx2>();
            if (m_GameUIItem == null)
            {
                // Adds the item component at runtime when the child lacks one, so m_GameUIItem is
                // non-null whenever the "it" child exists.
                m_GameUIItem = m_GameSlotObj.AddComponent<UIGameItemEx2>();
            }
            m_GameUIItem.SetOnClicked(OnClickItem);
        }
        m_Select = ObjectCommon.GetChild(gameObject, "ss1", false);
        if (m_Select != null)
        {
            // The markers start hidden; OnInitItem later sets them from the current list.
            m_Select.SetActive(false);
        }
        m_Select1 = ObjectCommon.GetChild(gameObject, "ss2", false);
        if (m_Select1 != null)
        {
            m_Select1.SetActive(false);
        }
        m_Select2 = ObjectCommon.GetChild(gameObject, "ss3", false);
        if (m_Select2 != null)
        {
            m_Select2.SetActive(false);
        }

        m_lv = ObjectCommon.GetChildUILabel(gameObject, "l_lv");
    }

    void OnDestroy()
    {
        m_EventBtn = null;
        m_GameSlotObj = null;
        m_Select = null;
        m_Select1 = null;
        m_Select2 = null;
        m_lv = null;

        m_Loc = null;
        if (m_GameUIItem != null)
        {
            m_GameUIItem.Clear();
        }
        m_GameUIItem = null;
    }

    /// <summary>
    /// An out-of-range index or a null entry returns before anything is assigned, so the row keeps
    /// whatever location and display it already had.
    /// </summary>
    public override void OnInitItem()
    {
        if (CEquipResolvePanel.m_EquipInvList == null)
        {
            return;
        }
        if (mIndex > -1 && mIndex < CEquipResolvePanel.m_EquipInvList.Count)
        {
            TInvLocation loc = CEquipResolvePanel.m_EquipInvList[mIndex];

            if (loc == null)
                return;
            
            m_Loc = loc;
            if (m_GameSlotObj == null)
                return;

            if (m_GameUIItem != null)
            {
                m_GameUIItem.SetMask(false);
                m_GameUIItem.SetLock(false);
                m_GameUIItem.SetInfo(loc);
            }

            if (m_lv != null) {
                // For example, a userMinLevel of 30 gives "30" followed by the "Lvl" static
                // string; without a sheet the label is left as it was.
                ItemSheet item = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemSheet(loc);
                if(item != null)
                    m_lv.text = string.Format("{0}{1}", item.userMinLevel.ToString(), GalsaTix.StringManagerParser.instance().GetStaticStringVal("Lvl"));
            }

            bool state = GetSelectState(loc);
            SetSelect(state);
        }
    }

    /// <summary>
    /// Matches on InvType and Slot rather than on the reference, so a separate TInvLocation object
    /// for the same slot still counts as selected.
    /// </summary>
    bool GetSelectState(TInvLocation loc)
    {
        if (CEquipResolvePanel.m_CurrentInvList == null)
            return false;
        if (loc == null)
            return false;

        for (int i = 0; i < CEquipResolvePanel.m_CurrentInvList.Count; i++)
        {
            if (CEquipResolvePanel.m_CurrentInvList[i] == null)
                continue;
            if (CEquipResolvePanel.m_CurrentInvList[i].InvType == loc.InvType
                && CEquipResolvePanel.m_CurrentInvList[i].Slot == loc.Slot)
                return true;
        }

        return false;
    }

    /// <summary>
    /// The three markers always switch together; any that were not found in Awake are skipped.
    /// </summary>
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
        if (m_Select2 != null)
        {
            m_Select2.SetActive(state);
        }
    }

    void OnClickItem(UIGameItemEx2 currentSelect)
    {
        if (m_Loc == null)
            return;

        if (m_EventBtn != null)
        {
            // Running the button's handlers calls OnBtnEventClick, so an icon click also changes
            // the selection before the tooltip step.
            EventDelegate.Execute(m_EventBtn.onClick);
        }

        bool isForceGuideCtrl = T3GameClient.Singleton<CGuideManager>.GetInstance().IsShowForceGuide();
        // During a forced guide the selection change above still happens; only the tooltip is
        // suppressed.
        if (isForceGuideCtrl)
            return;
        
        T3GameClient.Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(m_Loc, ShowTipsType.STT_TInvLocation);        
    }

    public void OnBtnEventClick()
    {
        // The cap applies only to additions: with eight entries, an unselected row shows
        // EQUIP_FILL_FULL and stops, while an already selected row still raises the event.
        bool inList = GetSelectState(m_Loc);
        if (!inList)
        {
            if (CEquipResolvePanel.m_CurrentInvList == null)
                return;

            if (CEquipResolvePanel.m_CurrentInvList.Count >= 8)
            {
                T3GameClient.Singleton<MessageCodeMgr>.GetInstance().ShowMessage("EQUIP_FILL_FULL");
                return;
            }
        }

        ClientEvent ev = T3GameClient.Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEEquipResolveItemChanged);
        if (ev != null)
        {
            ev.AddParameter(m_Loc);
        }
    }
}
