/*
 * Builds one row of the state-tip list. It reads its StateElement by mIndex from StateTipManager,
 * shows the element on the icon, and uses its description as the name. Any click selects the row
 * and passes the element to HandleStateTipEvent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;

/// <summary>
/// 角色状态提示项
/// </summary>
class CStateTipItem : CSelectItemParent
{
    private StateTipManager.StateElement mCurrData;

    public override void OnInitItem()
    {
        List<StateTipManager.StateElement> stateTipList = T3GameClient.Singleton<StateTipManager>.GetInstance().GetStateTipList();
        if (null == stateTipList || stateTipList.Count <= 0)
            return;

        mCurrData = stateTipList[mIndex];
        if (mCurrData == null)
            return;
        if (null != m_UIItem)
            m_UIItem.SetStateTip(mCurrData);
        if (null != m_Name)
            m_Name.text = mCurrData.mDescription;
        // The level label is blanked for every row.
        if (null != m_Level)
            m_Level.text = "";

        if (mSelectIndex == mIndex)
            SetSelect(true);
        else
            SetSelect(false);
    }

    public override void OnClickGameItemEx2(UIGameItemEx2 currentSelect)
    {
        OnClickSelectItem();
    }

    public override void OnClickSelectItem()
    {
        listView.SetSelectByIndex(mIndex);
        HandleSelectItemEvent();
    }

    public void HandleSelectItemEvent()
    {
        if (null == mCurrData || null == m_UIItem)
            return;

        bool isSucceed = T3GameClient.Singleton<StateTipManager>.GetInstance().HandleStateTipEvent(mCurrData);
        // The window closes only when the manager reports the tip as handled; otherwise it stays
        // open.
        if (isSucceed)
            GameUIManager.instance.CloseWindowToRollback( "skill_select_panel" );
    }
}
