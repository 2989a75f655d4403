/*
 * Shows festival activities as a tab list beside a title and a content label. Awake clones a fixed
 * pool of five tab items from a hidden prefab and gives each one a UIFestivalTabItem and a click
 * handler. RefreshTabList turns on the first N clones to match the FestivalManager name list and
 * records them in mFestivalTabItemList. Selecting tab i shows entry i from GetLNameList as the
 * title and from GetDesContentList as the content. OnShow picks the starting tab from showParam,
 * and a GEFestivalChange event rebuilds the tabs and selects the first.
 */
using Common;
using System;
using System.Collections.Generic;
using T3GameClient;
using UnityEngine;
using Object = UnityEngine.Object;


/// <summary>
/// UI控制类：节日活动界面
/// </summary>
class UIFestivalActivity : TempPanelBase
{
    ExUIGrid mTab = null;
    ExUIDraggablePanel mUIDragTabPanel = null;

    ExUIRichLabel mActivitiyContentLabel = null;
    ExUIRichLabel mActivitiyTitleLbl = null;

    GameObject mPrefabTabItem = null;
    GameObject mTabListObj = null;
    QuickList<UIFestivalTabItem> mFestivalTabItemList = null;
    /// <summary>
    /// Size of the tab pool, so names beyond the fifth are never shown. The pool index equals the
    /// tab index.
    /// </summary>
    private readonly int cloneTabItemCount = 5;
    /// <summary>
    /// Holds all five clones in order, while mFestivalTabItemList holds only the active ones.
    /// </summary>
    private QuickList<UIFestivalTabItem> mCloneItemTabList = null;

    private void Awake()
    {
        // The lists are created before the early return, so OnRemove can Clear them even if the
        // grid is missing.
        mFestivalTabItemList = new QuickList<UIFestivalTabItem>();
        mCloneItemTabList = new QuickList<UIFestivalTabItem>();
        ExUITab mTabItem = null;
        mUIDragTabPanel = ObjectCommon.GetChildComponent<ExUIDraggablePanel>(gameObject, "type/sv");
        mTab = ObjectCommon.GetChildComponent<ExUIGrid>(gameObject, "type/sv/ExUIGrid");
        mTabListObj = ObjectCommon.GetChild(gameObject, "type/sv/ExUIGrid", false);
        if (null == mTabListObj)
        {
            return;
        }

        mPrefabTabItem = ObjectCommon.GetChild(gameObject, "type/sv/ExUIGrid/item", false);
        if (mPrefabTabItem != null)
        {
            mTabItem = mPrefabTabItem.GetComponent<ExUITab>();
        }

        if (mPrefabTabItem != null)
        {
            mPrefabTabItem.SetActive(false);
        }

        for (int i = 0; i < cloneTabItemCount; i++)
        {
            // Clones the hidden prefab under the grid; each clone is activated even though the
            // prefab stays inactive.
            GameObject cloneItemTab = NGUITools.AddChild(mTabListObj, mPrefabTabItem);
            if (cloneItemTab != null)
            {
                cloneItemTab.SetActive(true);
                mTabItem = cloneItemTab.GetComponent<ExUITab>();
                UIFestivalTabItem tmpFestivalTabItem = cloneItemTab.AddComponent<UIFestivalTabItem>();
                mCloneItemTabList.Add(tmpFestivalTabItem);
                // 绑定事件
                if (null != mTabItem)
                {
                    mTabItem.OnClickHandler = OnTabItemClick;
                    // data stores the pool index, which OnTabItemClick uses to find the clone.
                    mTabItem.data = i;
                }
            }
        }

        mActivitiyContentLabel = ObjectCommon.GetChildRichLabel(gameObject, "rl1");
        if (mActivitiyContentLabel != null)
            mActivitiyContentLabel.text = string.Empty;

        mActivitiyTitleLbl = ObjectCommon.GetChildRichLabel(gameObject, "r_tips");
        if (mActivitiyTitleLbl != null)
            mActivitiyTitleLbl.text = string.Empty;

        // Subscribed here and removed in OnRemove.
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEFestivalChange, OnFestivalChange);
    }

    public override void OnShow(object showParam = null)
    {
        if (Singleton<FestivalManager>.GetInstance().mFestList != null)
        {
            RefreshTabList(Singleton<FestivalManager>.GetInstance().GetNameList());
            List<string> strParaList = showParam as List<string>;
            if (strParaList != null)
            {
                if (strParaList.Count >= 1)
                {
                    int index = 0;
                    try
                    {
                        // If parsing fails, the exception is logged and index stays 0. For
                        // example, "2" with three festivals presses tab 2 and shows entry 2.
                        index = Convert.ToInt32(strParaList[0]);
                    }
                    catch (Exception ex)
                    {
                        DebugLog.LogException(ex.Message.ToString());
                    }

                    // An index outside the visible tabs falls back to the first tab.
                    if (index < 0 || index >= mFestivalTabItemList.Count)
                    {
                        SelectFirstItem();
                        return;
                    }
                    if (mFestivalTabItemList.Count > 0 && mFestivalTabItemList[index] != null)
                    {
                        ExUITab tmpTabItem = mFestivalTabItemList[index].GetComponent<ExUITab>();
                        if (tmpTabItem != null)
                        {
                            tmpTabItem.pressed = true;
                        }
                    }
                    RefreshTabContent(index);
                }
            }
            else
            {
                // With no list parameter, the first tab is selected. A list with zero entries
                // selects nothing.
                SelectFirstItem();
            }
        }
        else
        {
            // With no festival list, every pooled tab is hidden and both labels are blanked.
            for (int i = 0; i < cloneTabItemCount; i++)
            {
                mCloneItemTabList[i].gameObject.SetActive(false);
            }

            if (null != mActivitiyContentLabel)
                mActivitiyContentLabel.text = string.Empty;
            if (null != mActivitiyTitleLbl)
                mActivitiyTitleLbl.text = string.Empty;
        }
    }

    private void OnTabItemClick(ExUIWidget sender)
    {
        if (sender == null)
            return;

        if (null == mCloneItemTabList)
        {
            return;
        }

        // sender.data is a pool index; showContentInfo then turns the clone into its position
        // among the active tabs.
        if (sender.data < mCloneItemTabList.Count)
        {
            showContentInfo(mCloneItemTabList[sender.data]);
        }
    }

    private void OnFestivalChange(ClientEvent eve)
    {
        //处理后台修改数据
        UInt32 idx = 0;
        eve.GetParameterUInt32(ref idx, 0);
        // A zero parameter is ignored, so the tabs are not rebuilt.
        if (idx == 0)
        {
            return;
        }
        if (Singleton<FestivalManager>.GetInstance().mFestList != null)
        {
            RefreshTabList(Singleton<FestivalManager>.GetInstance().GetNameList());
            SelectFirstItem();
        }
        else
        {
            return;
        }

    }

    #region 显示数据相关逻辑
    /// <summary>显示节日内容</summary>
    void showContentInfo(UIFestivalTabItem item)
    {
        // Turns the item into its index by a linear search. A clone that is not active is not in
        // the list, so nothing changes.
        for (int i = 0; i < mFestivalTabItemList.Count; i++)
        {
            if (item == mFestivalTabItemList[i])
            {
                if (Singleton<FestivalManager>.GetInstance().mFestList != null && Singleton<FestivalManager>.GetInstance().mFestList.Count > 0)
                {
                    if (mActivitiyContentLabel != null)
                        mActivitiyContentLabel.text = Singleton<FestivalManager>.GetInstance().GetDesContentList()[i];
                    if (mActivitiyTitleLbl != null)
                        mActivitiyTitleLbl.text = Singleton<FestivalManager>.GetInstance().GetLNameList()[i];
                }
            }
        }

    }

    /// <summary>更新标签列表</summary>
    void RefreshTabList(List<string> tabList)
    {
        // Activates pool slots 0 to N−1 with their names and hides the rest. For example, three
        // names give slots 0–2 active and slots 3–4 hidden, and seven names show only five.
        if (tabList == null)
        {
            return;
        }
        mFestivalTabItemList.Clear();
        int tabCount = tabList.Count;
        for (int i = 0; i < cloneTabItemCount; i++)
        {
            if (null == mCloneItemTabList[i])
            {
                continue;
            }
            if (i < tabCount)
            {
                mCloneItemTabList[i].gameObject.SetActive(true);
                mCloneItemTabList[i].SetTabLabelInfo(tabList[i]);
                mFestivalTabItemList.Add(mCloneItemTabList[i]);
            }
            else
            {
                mCloneItemTabList[i].gameObject.SetActive(false);
            }
        }
        ResetListPosition();

    }

    /// <summary>更新右侧内容</summary>
    void RefreshTabContent(int index)
    {
        // The index must be valid for both the description list and the title list.
        if (Singleton<FestivalManager>.GetInstance().mFestList != null && Singleton<FestivalManager>.GetInstance().mFestList.Count > 0)
        {
            if (mActivitiyContentLabel != null)
                mActivitiyContentLabel.text = Singleton<FestivalManager>.GetInstance().GetDesContentList()[index];
            if (mActivitiyTitleLbl != null)
                mActivitiyTitleLbl.text = Singleton<FestivalManager>.GetInstance().GetLNameList()[index];
        }
    }

    void ResetListPosition()
    {
        if (mTab != null)
        {
            // The grid is repositioned after active tabs change, then the scroll view is reset so
            // the list starts at its beginning.
            mTab.Reposition();
        }
        if (mUIDragTabPanel != null)
        {
            mUIDragTabPanel.ResetPosition();
        }
    }

    void SelectFirstItem()
    {
        // With no active tabs, both labels are cleared instead.
        if (mFestivalTabItemList.Count > 0 && mFestivalTabItemList[0] != null)
        {
            ExUITab tmpTabItem = mFestivalTabItemList[0].GetComponent<ExUITab>();
            if (tmpTabItem != null)
            {
                tmpTabItem.pressed = true;
            }
            RefreshTabContent(0);
        }
        else
        {
            if (null != mActivitiyContentLabel)
                mActivitiyContentLabel.text = string.Empty;
            if (null != mActivitiyTitleLbl)
                mActivitiyTitleLbl.text = string.Empty;
        }
    }

    #endregion

    public override void OnRemove()
    {
        mTab = null;
        mUIDragTabPanel = null;
        mActivitiyContentLabel = null;
        mActivitiyTitleLbl = null;
        mPrefabTabItem = null;
        mTabListObj = null;
        mFestivalTabItemList.Clear();
        mFestivalTabItemList = null;
        mCloneItemTabList.Clear();
        mCloneItemTabList = null;
        // Unsubscribes the handler added in Awake.
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEFestivalChange, OnFestivalChange);
    }

    public override void OnClose()
    {
        // Calls ClearItem on every pooled clone, skipping null slots.
        for (int i = 0; i < cloneTabItemCount; i++)
        {
            if (null == mCloneItemTabList[i])
            {
                continue;
            }
            mCloneItemTabList[i].ClearItem();
        }
    }

}

/// <summary>
/// 限时活动子节点控件
/// </summary>
class UIFestivalTabItem : UIIconBase
{
    ExUIRichLabel mTabLabel = null;
    /// <summary>
    /// Stops the tab from recoloring its label and hides the "prompt" child.
    /// </summary>
    private void Awake()
    {
        ExUITab tab = gameObject.GetComponent<ExUITab>();
        if (null != tab)
        {
            tab.IsChangeLabelColor = false;
        }
        mTabLabel = ObjectCommon.GetChildRichLabel(gameObject, "rl1");
        GameObject baseIcon = ObjectCommon.GetChild(gameObject, "prompt", false);
        if (baseIcon != null)
        {
            baseIcon.SetActive(false);
        }
    }

    /// <summary>
    /// Drops the label reference before the base cleanup runs.
    /// </summary>
    protected override void OnIconDestroy()
    {
        mTabLabel = null;
        base.OnIconDestroy();
    }

    /// <summary>
    /// Logs an error instead of throwing when the rl1 label was not found in Awake.
    /// </summary>
    public void SetTabLabelInfo(string tabTitel)
    {
        if (null != mTabLabel)
        {
            mTabLabel.text = tabTitel;
        }
        else
        {
            Common.DebugLog.LogError("mTabLabel is not exsit");
        }
    }
}
