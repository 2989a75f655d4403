/*
 * A list row that shows one entry from CEquipBaptizePanel.mCurrentInvList at its mIndex, with an
 * icon and a level label. Awake finds the child objects once, and OnInitItem refills them each
 * time the row is bound. Clicking the row or its icon selects the row in listView and raises
 * GEEquipBaptizeItemChanged with the row's location. An icon click also opens an item tooltip
 * unless a forced guide is showing.
 */
using UnityEngine;

public class CEquipBaptizeItem : UIListItem
{
    private UIButton m_EventBtn;
    private GameObject m_GameSlotObj;
    private UIGameItemEx2 m_GameUIItem;
    private GameObject m_Select;
    private GameObject m_Select1;     
    private UILabel m_lv;        
    public INVENTORY.TInvLocation m_Loc;
    public delegate void OnClickDelegate(INVENTORY.TInvLocation loc);
    public OnClickDelegate OnClick;

    void Awake()
    {        
        m_EventBtn = gameObject.GetComponent<UIButton>();
        if (m_EventBtn != null)
        {
            EventDelegate.Set(m_EventBtn.onClick, OnBtnEventClick);
        }
        //装备图标
        m_GameSlotObj = ObjectCommon.GetChild(gameObject, "it");
        if (m_GameSlotObj != null)
        {
            m_GameUIItem = m_GameSlotObj.GetComponent<UIGameItemEx2>();
            if (m_GameUIItem == null)
            {
                // The icon component is added when the prefab lacks it, so SetInfo in OnInitItem
                // always has a target.
                m_GameUIItem = m_GameSlotObj.AddComponent<UIGameItemEx2>();
            }
            m_GameUIItem.SetOnClicked(OnClickItem);
        }

        m_Select = ObjectCommon.GetChild(gameObject, "ss1");
        if (m_Select != null)
        {
            // Both highlight objects start hidden, and SetSelect shows or hides them together.
            m_Select.SetActive(false);
        }

        m_Select1 = ObjectCommon.GetChild(gameObject, "ss2");
        if (m_Select1 != null)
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
        if (m_GameUIItem != null)
    {
            m_GameUIItem.Clear();			
        }
        m_GameUIItem = null;
    }


    public override void OnInitItem()
    {
        var activelst = CEquipBaptizePanel.mCurrentInvList;
        if (activelst == null)
        {
            return;
        }
        // A null list or an out-of-range index leaves the row's earlier content and m_Loc
        // unchanged.
        if (this.mIndex > -1 && mIndex < activelst.Count)
        {
            INVENTORY.TInvLocation item = activelst[mIndex];
            if (item == null)
            {
                return;
            }
            m_Loc = item;
            // Without an icon child, the row stops here, so the level label and the selection
            // state are not updated.
            if (m_GameSlotObj == null)
            {
                return;
            }
            if (m_GameUIItem != null)
            {
                m_GameUIItem.SetMask(false);
                m_GameUIItem.SetLock(false);
                m_GameUIItem.SetInfo(item);
            }
            //显示等阶
            if (m_lv != null)
            {
                var eq2 = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemSheet(item);
                if (eq2 != null)
                {
                    // The label is the sheet's userMinLevel followed by the static "Lvl" string,
                    // so a value of 40 gives "40" plus that string.
                    m_lv.text = string.Format("{0}{1}", eq2.userMinLevel.ToString(), GalsaTix.StringManagerParser.instance().GetStaticStringVal("Lvl"));
                }
            }
            // The selected row raises the change event again on every rebind, so the panel gets
            // the current selection after a list refresh.
            if (mIndex == this.mSelectIndex)
            {
                this.SetSelect(true);
                OnBtnEventClick();                
            }
            else
            {
                this.SetSelect(false);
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

    void OnClickItem(UIGameItemEx2 currentSelect)
    {
        if (m_Loc == null)
        {
            return;
        }
        if (m_EventBtn != null)
        {
            // This runs OnBtnEventClick, which was registered in Awake, so an icon click selects
            // the row just as a row click does.
            EventDelegate.Execute(m_EventBtn.onClick);
        }
        bool IsForceGuide = T3GameClient.Singleton<CGuideManager>.GetInstance().IsShowForceGuide();
		// Only the tooltip is skipped during a forced guide, because the selection event has
		// already been raised.
		if (IsForceGuide) return;
		T3GameClient.Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(m_Loc, ShowTipsType.STT_TInvLocation);
    }

    public void OnBtnEventClick()
    {
        this.listView.SetSelectByIndex(mIndex);
        ClientEvent evt = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEEquipBaptizeItemChanged);
        if (evt != null)
        {
            // m_Loc is still null if OnInitItem never bound an entry to this row.
            evt.AddParameter(m_Loc);
        }
    }
}
