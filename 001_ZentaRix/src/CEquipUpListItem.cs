/*
 * Shows one entry of the upgrade panel's shared location list as a selectable row. Awake looks up
 * named children, hides the selection markers and the dot, and connects both the row button and
 * the item icon to the click path. OnInitItem reads CEquipUpgradeExPanel.mCurrentInvList at this
 * row's index and resolves the item through PlayerInvManager. It then fills the icon, dot and
 * level label. A row click marks the row selected in its list view and queues a
 * GEPropertyTitleItemChanged event that carries the row's location. An icon click does the same
 * and then opens the item tooltip.
 */
using UnityEngine;

public class CEquipUpListItem : UIListItem
{
    public delegate void OnClickDelegate(INVENTORY.TInvLocation loc);
    private UIButton m_EventBtn;
    private GameObject m_GameSlotObj;
    private UIGameItemEx2 m_GameUIItem;
    private GameObject m_Select;
    private GameObject m_Select1;
    private UILabel m_lv;
    private UISprite m_Dot;
    public INVENTORY.TInvLocation m_Loc;
    public CEquipUpListItem.OnClickDelegate OnClick;
    public CEquipUpListItem()
    {
    }
    private void Awake()
    {
        this.m_EventBtn = base.gameObject.GetComponent<UIButton>();
        if (this.m_EventBtn != null)
        {
            // EventDelegate.Set replaces the button's existing onClick callbacks, so the button
            // then holds only OnBtnEventClick.
            EventDelegate.Set(this.m_EventBtn.onClick, new EventDelegate.Callback(this.OnBtnEventClick));
        }
        this.m_GameSlotObj = ObjectCommon.GetChild(base.gameObject, "it", false);
        if (this.m_GameSlotObj != null)
        {
            this.m_GameUIItem = this.m_GameSlotObj.GetComponent<UIGameItemEx2>();
            if (this.m_GameUIItem == null)
            {
                // Adding the component when it is missing guarantees an item view whenever the
                // "it" child exists.
                this.m_GameUIItem = this.m_GameSlotObj.AddComponent<UIGameItemEx2>();
            }
            this.m_GameUIItem.SetOnClicked(new UIGameItemEx2.HandleItemClicked(this.OnClickItem));
        }
        this.m_Select = ObjectCommon.GetChild(base.gameObject, "ss1", false);
        if (this.m_Select != null)
        {
            // Both markers start hidden, and SetSelect always switches them together.
            this.m_Select.SetActive(false);
        }
        this.m_Select1 = ObjectCommon.GetChild(base.gameObject, "ss2", false);
        if (this.m_Select1 != null)
        {
            this.m_Select1.SetActive(false);
        }
        this.m_Dot = ObjectCommon.GetChildUISprite(base.gameObject, "dot");
        if (this.m_Dot != null)
        {
            this.m_Dot.gameObject.SetActive(false);
        }
        this.m_lv = ObjectCommon.GetChildUILabel(base.gameObject, "l_lv");
    }
    private void OnDestroy()
    {
        this.m_EventBtn = null;
        this.m_GameSlotObj = null;
        this.m_Select = null;
        this.m_Select1 = null;
        this.m_lv = null;
        this.m_Loc = null;
        if (this.m_GameUIItem != null)
        {
            this.m_GameUIItem.Clear();
        }
        this.m_GameUIItem = null;
        this.m_Dot = null;
    }
    public override void OnInitItem()
    {
        global::System.Collections.Generic.List<INVENTORY.TInvLocation> mCurrentInvList = CEquipUpgradeExPanel.mCurrentInvList;
        if (mCurrentInvList == null)
        {
            return;
        }
        // An index outside the list, or a null entry, returns early and leaves the row's fields as
        // they were.
        if (this.mIndex > -1 && this.mIndex < mCurrentInvList.Count)
        {
            INVENTORY.TInvLocation tInvLocation = mCurrentInvList[this.mIndex];
            if (tInvLocation == null)
            {
                return;
            }
            GameItemSlot item = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(tInvLocation);
            if (item == null)
            {
                return;
            }
            // m_Loc is set only after the location resolves to an item, and both click handlers
            // read it.
            this.m_Loc = tInvLocation;
            if (this.m_GameSlotObj == null)
            {
                return;
            }
            if (this.m_GameUIItem != null)
            {
                this.m_GameUIItem.SetMask(false);
                this.m_GameUIItem.SetLock(false);
                this.m_GameUIItem.SetInfo(tInvLocation);
            }
            if (this.m_Dot != null)
            {
                // For example, an equipment item at enchant level 0 shows the dot, one at level 3
                // hides it, and any item outside the equipment inventory hides it.
                if (tInvLocation.InvType == INVENTORY.TInventory.enEquipment && item.GetEnchantLv() <= 0)
                {
                    this.m_Dot.gameObject.SetActive(true);
                }
                else
                {
                    this.m_Dot.gameObject.SetActive(false);
                }
            }
            if (this.m_lv != null)
            {
                BellaZo.ItemSheet itemSheet = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemSheet(tInvLocation);
                if (itemSheet != null)
                {
                    // Example: userMinLevel 30 shows as "30" followed by the static string for
                    // "Lvl".
                    this.m_lv.text = string.Format("{0}{1}", itemSheet.userMinLevel.ToString(), GalsaTix.StringManagerParser.instance().GetStaticStringVal("Lvl"));
                }
            }
            // When the list rebuilds and this row holds the selected index, the click path runs
            // again so listeners receive the selected location once more.
            if (this.mIndex == this.mSelectIndex)
            {
                this.SetSelect(true);
                this.OnBtnEventClick();
            }
            else
            {
                this.SetSelect(false);
            }
        }
    }
    public override void SetSelect(bool state)
    {
        if (this.m_Select != null)
        {
            this.m_Select.SetActive(state);
        }
        if (this.m_Select1 != null)
        {
            this.m_Select1.SetActive(state);
        }
    }
    private void OnClickItem(UIGameItemEx2 currentSelect)
    {
        if (this.m_Loc == null)
        {
            return;
        }
        if (this.m_EventBtn != null)
        {
            // Running the button's onClick list makes an icon click do what a row click does,
            // including selection and the event.
            EventDelegate.Execute(this.m_EventBtn.onClick);
        }
        // The tooltip is skipped while a forced guide is showing, but the selection and event
        // above still happen.
        if (T3GameClient.Singleton<CGuideManager>.GetInstance().IsShowForceGuide())
        {
            return;
        }
        T3GameClient.Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(this.m_Loc, ShowTipsType.STT_TInvLocation);
    }
    public void OnBtnEventClick()
    {
        // The selection is set before the event is queued, and the location is attached only if
        // AddEvent returned an event.
        base.listView.SetSelectByIndex(this.mIndex);
        ClientEvent clientEvent = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEPropertyTitleItemChanged);
        if (clientEvent != null)
        {
            clientEvent.AddParameter(this.m_Loc);
        }
    }
}
