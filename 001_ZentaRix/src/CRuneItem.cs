/*
 * Shows one rune from CMountRunesUpgradePanel.mRunesInvList at this row's mIndex, with a checkbox
 * for selection. The selection is stored in the static mRunesSelectedList, keyed by inventory
 * slot, and not in the row itself. Because of this, a row that is reused for another index reads
 * its state back in OnInitItem. Clicking the row or its checkbox toggles the entry and raises
 * GEMountRuneChecked so that the panel can react.
 */
using System;
using System.Collections.Generic;
using T3GameClient;

internal class CRuneItem : UIListItem
{
    protected UIGameItemEx2 m_UIItem;

    private INVENTORY.TInvLocation m_CurInvLocation;
    private ExUICheckbox m_CheckBox;
    private UIButton m_Button;

    private void Awake()
    {
        //AddChild思路同背包，不过需要添加一个name属性["it"]
        m_UIItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(gameObject, "it");
        // If no child item can be added, the component goes on the row object itself.
        if (m_UIItem == null)
        {
            m_UIItem = gameObject.AddComponent<UIGameItemEx2>();
        }

        m_Button = gameObject.GetComponent<UIButton>();
        if (null != m_Button)
        {
            EventDelegate.Set(m_Button.onClick, OnClickGameItemEx2);
        }

        m_CheckBox = ObjectCommon.GetChildCheckBox(gameObject, "ch_select");
        if (m_CheckBox != null)
        {
            m_CheckBox.isChecked = false;
            // A checkbox click goes through the same toggle path as a row click.
            m_CheckBox.onClickEvent = OnCheckBoxClicked;
        }
    }

    private void OnDestroy()
    {
        if (m_UIItem != null)
        {
            m_UIItem.Clear();
        }

        m_UIItem = null;
    }

    public override void OnInitItem()
    {
        List<INVENTORY.TInvLocation> tmpRunesList = CMountRunesUpgradePanel.mRunesInvList;
        // An out-of-range index returns early and leaves the row showing whatever it showed
        // before.
        if (tmpRunesList == null || mIndex >= tmpRunesList.Count)
        {
            return;
        }

        m_CurInvLocation = tmpRunesList[mIndex];
        if (m_UIItem == null)
        {
            return;
        }

        // The checkbox is synced from the dictionary after the item info is set, so reused rows do
        // not keep a stale tick.
        m_UIItem.SetInfo(m_CurInvLocation);
        //设置选中状态.
        bool bIsSelect = IsSelected();
        SetSelect(bIsSelect);
    }

    public void OnCheckBoxClicked()
    {
        OnClickGameItemEx2();
    }

    public void OnClickGameItemEx2()
    {
        // The toggle reads the current state from the dictionary, not from the checkbox.
        bool bSelect = IsSelected();
        SetSelect(!bSelect);
        Singleton<ClientEventManager>.Instance.AddEvent(Common.GameEventID.GEMountRuneChecked);
    }

    public override void SetSelect(bool state)
    {
        if (m_UIItem == null)
        {
            return;
        }
        // The checkbox changes before the other checks, so it can show a state that is not stored
        // when no location or dictionary is available.
        if (m_CheckBox != null)
        {
            m_CheckBox.isChecked = state;
        }
        if (m_CurInvLocation == null)
        {
            return;
        }
        if (CMountRunesUpgradePanel.mRunesSelectedList == null)
        {
            return;
        }
        // This inserts or updates the entry, so each slot appears at most once.
        if (CMountRunesUpgradePanel.mRunesSelectedList.ContainsKey(m_CurInvLocation.Slot))
        {
            CMountRunesUpgradePanel.mRunesSelectedList[m_CurInvLocation.Slot] = state;
        }
        else
        {
            CMountRunesUpgradePanel.mRunesSelectedList.Add(m_CurInvLocation.Slot, state);
        }
    }

    /// <summary>
    /// 该装备是否被选中.
    /// </summary>
    /// <returns>true:选中, false:未被选中.</returns>
    public bool IsSelected()
    {
        if (m_UIItem == null)
        {
            return false;
        }
        if (m_CurInvLocation == null)
        {
            return false;
        }
        if (CMountRunesUpgradePanel.mRunesSelectedList == null)
        {
            return false;
        }
        if (CMountRunesUpgradePanel.mRunesSelectedList.ContainsKey(m_CurInvLocation.Slot))
        {
            return CMountRunesUpgradePanel.mRunesSelectedList[m_CurInvLocation.Slot];
        }
        // A slot that has never been toggled counts as unselected.
        return false;
    }
}
