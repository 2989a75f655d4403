/*
 * Runs the guild hub window: three tabs each open one sub-window (guild_join_panel,
 * guild_establish_panel or guild_search_panel) after closing the other two. Each tab also records
 * its choice in GuildManager's m_GuildType, which OnShow reads to decide which tab to reopen.
 * While shown, the panel listens for guild create, quick-join and join success and for money
 * events, and stops listening on close. Any of the three success events closes every sub-window
 * and this panel and then shows guild_background_panel. A balance component on the trAnchor node
 * is refreshed on show and whenever money changes.
 */
using UnityEngine;
using ZentaRix;
using Common;
using LorvoNor;
using T3GameClient;
using GuildType = GuildManager.GuildType;

class CGuildGeneralPanel : GameUIPanelBase
{
    private ExUITab m_JionlTab;
    private ExUITab m_CreateTab;
    private ExUITab m_SearchTab;
    CUserBalancePanel m_UserBalancePanel;
    /// <summary>
    /// True while the five handlers are registered, so SetEventListen adds or removes them only
    /// when the state actually changes.
    /// </summary>
    bool mEveListen = false;

    public CGuildGeneralPanel()
    { }

    void Awake()
    {
        UIButton pBtn = null;

        GameObject pRoot = ObjectCommon.GetChild(base.gameObject, "rAnchor", false);
        if (pRoot != null)
        {
            m_JionlTab = ObjectCommon.GetChildExUITab(pRoot, "Tab0");
            if (m_JionlTab != null)
            {
                // The join tab starts unpressed, so a first OnShow with GT_Jion takes the branch
                // that marks it pressed rather than calling the handler directly.
                m_JionlTab.pressed = false;
                m_JionlTab.OnClickHandler = OnTabJionClicked;
            }

            m_CreateTab = ObjectCommon.GetChildExUITab(pRoot, "Tab1");
            if (m_CreateTab != null)
            {
                m_CreateTab.OnClickHandler = OnTabCreateClicked;
            }

            m_SearchTab = ObjectCommon.GetChildExUITab(pRoot, "Tab2");
            if (m_SearchTab != null)
            {
                m_SearchTab.OnClickHandler = OnTabSearchClicked;
            }
        }

        GameObject pYbRoot = ObjectCommon.GetChild(base.gameObject, "trAnchor", false);
        if (pYbRoot != null)
        {
            // Reuses a balance component already on the node and adds one only if it is absent, so
            // m_UserBalancePanel is set whenever trAnchor exists.
            m_UserBalancePanel = pYbRoot.GetComponent<CUserBalancePanel>();
            if (m_UserBalancePanel == null)
            {
                m_UserBalancePanel = pYbRoot.AddComponent<CUserBalancePanel>();
            }
        }

        pBtn = ObjectCommon.GetChildUIButton(base.gameObject, "trAnchor/Btn0");
        if (pBtn != null)
        {
            EventDelegate.Set(pBtn.onClick, OnClickCloseBtn);
        }
    }

    /// <summary>
    /// Reopens the tab stored in m_GuildType. A tab that is already pressed has its handler called
    /// directly so its sub-window is shown again; otherwise only its pressed state is set.
    /// </summary>
    public override void OnShow(System.Object showParam = null)
    {
        switch (GuildManager.GetInstance().m_GuildType)
        {
            case GuildType.GT_Jion:
                if (m_JionlTab != null)
                {
                    if (m_JionlTab.pressed)
                    {
                        OnTabJionClicked(m_JionlTab);
                    }
                    else
                    {
                        m_JionlTab.pressed = true;
                    }
                }
                break;
            case GuildType.GT_Create:
                if (m_CreateTab != null)
                {
                    if (m_CreateTab.pressed)
                    {
                        OnTabCreateClicked(m_CreateTab);
                    }
                    else
                    {
                        m_CreateTab.pressed = true;
                    }
                }
                break;
            case GuildType.GT_Search:
                if (m_SearchTab != null)
                {
                    if (m_SearchTab.pressed)
                    {
                        OnTabSearchClicked(m_SearchTab);
                    }
                    else
                    {
                        m_SearchTab.pressed = true;
                    }
                }
                break;
            // GT_NUll and any other value open no tab, but the balance is still refreshed and
            // events are still subscribed below.
            default:
                break;
        }

        PlushMoney();
        SetEventListen(true);
    }

    public override void OnClose()
    {
        // Closes all three sub-windows before unsubscribing, so none of them stays open once the
        // hub is gone.
        CloseAllWindow();
        SetEventListen(false);
    }

	public override void  OnRemove()
	{
        m_JionlTab = null;
        m_CreateTab = null;
        m_SearchTab = null;
        m_UserBalancePanel = null;
	}

	public override void  GetRollbackdata(ref System.Object data)
	{
	}

    /// <summary>
    /// Returns early when the state already matches, so two OnShow calls without an OnClose
    /// register each handler only once.
    /// </summary>
    void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }

        if (bListen)
        {
            // All three success events share DisposeEvent, which leaves the hub for the guild
            // background window.
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEGuildCreateSuccess, DisposeEvent);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEGuildQuickJoinSuccess, DisposeEvent);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEGuildJionSuccess, DisposeEvent);

			// Both user creation and money changes only redraw the balance.
			ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEUserCreated, RefreshMoneyInfo);
			ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEMoneyChanged, RefreshMoneyInfo);

            mEveListen = true;
        }
        else
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEGuildCreateSuccess, DisposeEvent);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEGuildQuickJoinSuccess, DisposeEvent);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEGuildJionSuccess, DisposeEvent);

			ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEUserCreated, RefreshMoneyInfo);
			ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEMoneyChanged, RefreshMoneyInfo);

			mEveListen = false;
        }
    }

    /// <summary>
    /// Does nothing when trAnchor was not found in Awake.
    /// </summary>
    public void PlushMoney()
    {
        if (m_UserBalancePanel != null)
        {
            m_UserBalancePanel.RefreshBalanceInfo();
        }
    }

    /// <summary>
    /// Closes the other two sub-windows first, then stores GT_Jion so the next OnShow reopens this
    /// tab, then shows the join window.
    /// </summary>
    private void OnTabJionClicked(ExUIWidget sender)
    {
        CloseAllWindow(GuildType.GT_Jion);
        GuildManager.GetInstance().m_GuildType = GuildType.GT_Jion;
        GameUIManager.instance.ShowWindow("guild_join_panel");

    }

    private void OnTabCreateClicked(ExUIWidget sender)
    {
        CloseAllWindow(GuildType.GT_Create);
        GuildManager.GetInstance().m_GuildType = GuildType.GT_Create;
        GameUIManager.instance.ShowWindow("guild_establish_panel");

    }

    private void OnTabSearchClicked(ExUIWidget sender)
    {
        CloseAllWindow(GuildType.GT_Search);
        GuildManager.GetInstance().m_GuildType = GuildType.GT_Search;
        GameUIManager.instance.ShowWindow("guild_search_panel");
    }

    private void OnClickCloseBtn()
    {
        CloseAllWindow();
        // Closes the sub-windows before this panel, because they are separate windows that closing
        // the hub alone would leave open.
        GameUIManager.instance.CloseWindowToRollback("guild_general_panel");
    }

    /// <summary>
    /// The argument names the sub-window to keep. For example, GT_Create closes join and search but
    /// leaves guild_establish_panel open, while the default GT_NUll closes all three.
    /// </summary>
    void CloseAllWindow(GuildType eGuildType = GuildType.GT_NUll)
    {
        switch (eGuildType)
        {
            case GuildType.GT_Jion:
                GameUIManager.instance.CloseWindowToRollback("guild_establish_panel");
                GameUIManager.instance.CloseWindowToRollback("guild_search_panel");
                break;
            case GuildType.GT_Create:
                GameUIManager.instance.CloseWindowToRollback("guild_join_panel");
                GameUIManager.instance.CloseWindowToRollback("guild_search_panel");
                break;
            case GuildType.GT_Search:
                GameUIManager.instance.CloseWindowToRollback("guild_join_panel");
                GameUIManager.instance.CloseWindowToRollback("guild_establish_panel");
                break;
            default:
                GameUIManager.instance.CloseWindowToRollback("guild_join_panel");
                GameUIManager.instance.CloseWindowToRollback("guild_establish_panel");
                GameUIManager.instance.CloseWindowToRollback("guild_search_panel");
                break;
        }
    }

	private void RefreshMoneyInfo(ClientEvent eve)
	{
		PlushMoney();
	}

    /// <summary>
    /// Public handler for the success events: it closes every sub-window, closes the hub, then
    /// shows guild_background_panel.
    /// </summary>
    public void DisposeEvent(ClientEvent eve)
    {
        CloseAllWindow();
        GameUIManager.instance.CloseWindowToRollback("guild_general_panel");
        GameUIManager.instance.ShowWindow("guild_background_panel");
    }
}
