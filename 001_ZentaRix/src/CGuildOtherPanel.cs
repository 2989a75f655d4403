/*
 * Shows a list of all guilds taken from GuildManager.m_AllGuildList. The list is rebuilt each time
 * the panel is shown and each time a GEAllGuildList event arrives. Awake binds the list view and
 * the close button. OnShow fills the list and subscribes to the event, and OnClose unsubscribes,
 * with mEveListen keeping the handler from being added or removed twice.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LorvoNor;
using ZentaRix;
using Common;
using T3GameClient;



class CGuildOtherPanel : GameUIPanelBase
{
    private UIListView m_ApplyList = null;              //帮会列表

    /// <summary>
    /// True while AllGuildListEvent is registered with ClientEventManager; SetEventListen compares
    /// against it, so repeated OnShow or OnClose calls do nothing.
    /// </summary>
    private bool mEveListen = false;

    void Awake()
    {
        GameObject windowNode = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (windowNode != null)
        {
            m_ApplyList = ObjectCommon.GetChildComponent<UIListView>(windowNode, "listview/ListView");       //帮会列表
        }
        UIButton tempButton = ObjectCommon.GetChildUIButton(gameObject, "Anchor/Btn0");
        if (tempButton != null)
        {
            EventDelegate.Set(tempButton.onClick, OnClickCloseBtn);
        }
    }

    public override void OnShow(object showParam = null)
    {
        PlushApplyList();
        SetEventListen(true);
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

    public override void OnRemove()
    {
        m_ApplyList = null;
    }

    public override void GetRollbackdata(ref object data)
    {

    }

    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }
        if (bListen)
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEAllGuildList, AllGuildListEvent);
            mEveListen = true;
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEAllGuildList, AllGuildListEvent);
            mEveListen = false;
        }
    }

    /// <summary>
    /// 帮会列表
    /// </summary>
    private void PlushApplyList()                                                        //帮会列表
    {
        if (m_ApplyList == null)
        {
            return;
        }
        // Clearing first means a null or empty guild list leaves the view empty instead of keeping
        // the old rows.
        m_ApplyList.Clear();

        List<PBGuildSummary> allGuildList = Singleton<GuildManager>.GetInstance().m_AllGuildList;
        if (allGuildList == null || allGuildList.Count == 0)
        {
            return;
        }
        // Only the count is passed, not the guild objects: for 8 guilds this adds 8 items, and
        // index 0 is then selected.
        m_ApplyList.AddItem<GApplyItem>(allGuildList.Count, false);
        m_ApplyList.SetSelectByIndex(0);
    }

    private void OnClickCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("guild_other_panel");
    }

    /// <summary>
    /// Ignores the event's parameters and rebuilds from GuildManager's current list.
    /// </summary>
    public void AllGuildListEvent(ClientEvent eve)
    {
        PlushApplyList();
    }

}
