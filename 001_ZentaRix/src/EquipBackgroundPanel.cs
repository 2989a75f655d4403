/*
 * This is a tabbed container panel for equipment operations. Each top tab closes every equipment
 * sub-window, then opens one named sub-window through GameUIManager and records the chosen
 * operation in m_OperateType. OnShow picks the starting tab from either an EquipBackgroundData or
 * a string list, refreshes the balance panel and the red dots, and then subscribes to client
 * events. While the panel is shown, those event handlers re-query the managers to keep currency
 * and dots current. OnClose closes the sub-windows and unsubscribes, and GetRollbackdata saves the
 * current tab and parameter for a later OnShow.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
using T3GameClient;

/// <summary>
/// Integer values run from -1 (EOT_Null) to 5 (EOT_Fix) in this order, which differs from the tab
/// order in Awake: "Tab1" is identify, but the value 1 is EOT_Produce.
/// </summary>
enum EquipOperateType
{
    EOT_Null = -1,
    EOT_Upgrade,
    EOT_Produce,
    EOT_Identify,
    EOT_Baptize,
    EOT_Resolve,
    EOT_Fix,
}

class CEquipBackgroundPanel : GameUIPanelBase
{
    private ExUITab m_UpgradeTab;
    private ExUITab m_IdentifyTab;
    private ExUITab m_BaptizeTab;
    private ExUITab m_ResolveTab;
    private ExUITab m_ProduceTab;
    private ExUITab m_FixTab;

    private UISprite m_UpgradeDot;
    private UISprite m_IdentifyDot;
    private UISprite m_BaptizeDot;
    private UISprite m_ResolveDot;
    private UISprite m_ProduceDot;
    private UISprite m_FixDot;
    private UISprite m_InHeritDot;

    private CUserBalancePanel m_UserBalancePanel;

    private EquipBackgroundData m_EquipBackgroundData;
    /// <summary>
    /// Starts at upgrade, persists between shows, and is overwritten by every tab click so
    /// GetRollbackdata saves the tab last opened.
    /// </summary>
    private EquipOperateType m_OperateType = EquipOperateType.EOT_Upgrade;
    /// <summary>
    /// Forwarded to the upgrade, identify, baptize and produce sub-windows; the resolve and repair
    /// windows are opened without it.
    /// </summary>
    public object m_ShowParam = null;

    /// <summary>
    /// True while the five event handlers are registered; SetEventListen compares against it so
    /// handlers are never added or removed twice.
    /// </summary>
    private bool mEveListen = false;
    private void Awake()
    {
        UIButton closeBtn = null;
        // All tab lookups are relative to the "rAnchor" child; if it is absent no tab is wired and
        // OnShow's tab selection opens nothing.
        GameObject toptap = ObjectCommon.GetChild(gameObject, "rAnchor", false);
        if (toptap != null)
        {
            m_UpgradeTab = ObjectCommon.GetChildExUITab(toptap, "Tab0");
            if (m_UpgradeTab != null)
            {
                // Each tab's "dot" sprite starts hidden; only the produce, upgrade and fix dots
                // are later switched on by the Plush methods.
                m_UpgradeDot = ObjectCommon.GetChildUISprite(m_UpgradeTab.gameObject, "dot");
                if (m_UpgradeDot != null)
                {
                    m_UpgradeDot.gameObject.SetActive(false);
                }
                //升级Tab页签
                m_UpgradeTab.pressed = false;
                m_UpgradeTab.OnClickHandler = OnClickUpgradeTab;
                // The function-open handler returns whether the feature is unlocked; the handlers
                // below also show a message when it is not.
                m_UpgradeTab.OnGetFuncOpenHandler = OnClickUpgradeFuncOpen;
            }

            m_IdentifyTab = ObjectCommon.GetChildExUITab(toptap, "Tab1");
            if (m_IdentifyTab != null)
            {
                m_IdentifyDot = ObjectCommon.GetChildUISprite(m_IdentifyTab.gameObject, "dot");
                if (m_IdentifyDot != null)
                {
                    m_IdentifyDot.gameObject.SetActive(false);
                }
                //鉴定Tab页面
                m_IdentifyTab.OnClickHandler = OnClickIdentifyTab;
                m_IdentifyTab.OnGetFuncOpenHandler = OnClickIdentifyFuncOpen;
            }

            m_BaptizeTab = ObjectCommon.GetChildExUITab(toptap, "Tab2");
            if (m_BaptizeTab != null)
            {
                m_BaptizeDot = ObjectCommon.GetChildUISprite(m_BaptizeTab.gameObject, "dot");
                if (m_BaptizeDot != null)
                {
                    m_BaptizeDot.gameObject.SetActive(false);
                }
                //洗炼Tab页面
                m_BaptizeTab.OnClickHandler = OnClickBaptizeTab;
                m_BaptizeTab.OnGetFuncOpenHandler = OnClickBaptizeFuncOpen;
            }

            m_ResolveTab = ObjectCommon.GetChildExUITab(toptap, "Tab3");
            if (m_ResolveTab != null)
            {
                m_ResolveDot = ObjectCommon.GetChildUISprite(m_ResolveTab.gameObject, "dot");
                if (m_ResolveDot != null)
                {
                    m_ResolveDot.gameObject.SetActive(false);
                }
                //分解Tab页面
                m_ResolveTab.OnClickHandler = OnClickResolveTab;
                m_ResolveTab.OnGetFuncOpenHandler = OnClickResolveFuncOpen;
            }

            m_ProduceTab = ObjectCommon.GetChildExUITab(toptap, "Tab4");
            if (m_ProduceTab != null)
            {
                m_ProduceDot = ObjectCommon.GetChildUISprite(m_ProduceTab.gameObject, "dot");
				if (m_ProduceDot != null)
				{
					m_ProduceDot.gameObject.SetActive(false);
				}
                //合成Tab页面
                m_ProduceTab.OnClickHandler = OnClickProduceTab;
                m_ProduceTab.OnGetFuncOpenHandler = OnClickProduceFuncOpen;
            }

            // The repair tab gets only a click handler, with no function-open check.
            m_FixTab = ObjectCommon.GetChildExUITab(toptap, "Tab5");
            if (m_FixTab != null)
            {
                m_FixDot = ObjectCommon.GetChildUISprite(m_FixTab.gameObject, "dot");
                if (m_FixDot != null)
                {
                    m_FixDot.gameObject.SetActive(false);
                }
                //修理Tab页面
                m_FixTab.OnClickHandler = OnClickFixTab;
            }
        }

        GameObject trAnchor = ObjectCommon.GetChild(gameObject, "trAnchor", false);
        if (trAnchor != null)
        {
            // Reuse the balance component already on "trAnchor" or add one, so PlushMoney always
            // has a target when "trAnchor" exists.
            m_UserBalancePanel = trAnchor.GetComponent<CUserBalancePanel>();
            if (m_UserBalancePanel == null)
            {
                m_UserBalancePanel = trAnchor.AddComponent<CUserBalancePanel>();
            }
        }

        //关闭按钮
        closeBtn = ObjectCommon.GetChildUIButton(gameObject, "trAnchor/Btn0");
        if (closeBtn != null)
        {
            // EventDelegate.Set replaces any onClick delegates already on the button rather than
            // appending to them.
            EventDelegate.Set(closeBtn.onClick, OnClickCloseBtn);
        }
    }

    /// <summary>
    /// Chooses the tab to open, opens it, then refreshes the balance and dots before listening for
    /// events.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        // A null parameter keeps the data stored from the previous show or rollback, so the last
        // tab and parameter are restored.
        if (showParam != null)
        {
            // A non-null parameter of another type makes this null, discarding stored data so the
            // string-list branch runs instead.
            m_EquipBackgroundData = showParam as EquipBackgroundData;
        }
        if (m_EquipBackgroundData != null)
        {
            m_OperateType = m_EquipBackgroundData.m_OperateType;
            m_ShowParam = m_EquipBackgroundData.m_ShowParam;
        }
        else
        {
            // Example: ["4"] parses to 4 and selects EOT_Resolve; a non-numeric first entry leaves
            // m_OperateType unchanged; 9 is cast unchecked and reaches default, opening upgrade.
            List<string> tabShowParam = showParam as List<string>;
            if (tabShowParam != null && tabShowParam.Count > 0)
            {
                int operateType = 0;
                bool isTryParseT = int.TryParse(tabShowParam[0], out operateType);
                if (isTryParseT)
                {
                    m_OperateType = (EquipOperateType)operateType;
                }
            }
        }
        // Marks the chosen tab pressed and calls its click handler directly, so no function-open
        // handler runs on this path.
        switch (m_OperateType)
        {
            // EOT_Null and unknown values both fall back to the upgrade tab.
            case EquipOperateType.EOT_Null:
                if (m_UpgradeTab != null)
                {
                    m_UpgradeTab.pressed = true;
                    OnClickUpgradeTab(m_UpgradeTab);
                }
                break;
            case EquipOperateType.EOT_Upgrade:
                if (m_UpgradeTab != null)
                {
                    m_UpgradeTab.pressed = true;
                    OnClickUpgradeTab(m_UpgradeTab);
				}
                break;
            case EquipOperateType.EOT_Produce:
                if (m_ProduceTab != null)
                {
                    m_ProduceTab.pressed = true;
                    OnClickProduceTab(m_ProduceTab);
                }
                break;
            case EquipOperateType.EOT_Identify:
                if (m_IdentifyTab != null)
                {
                    m_IdentifyTab.pressed = true;
                    OnClickIdentifyTab(m_IdentifyTab);
                }
                break;
            case EquipOperateType.EOT_Baptize:
                if (m_BaptizeTab != null)
                {
                    m_BaptizeTab.pressed = true;
                    OnClickBaptizeTab(m_BaptizeTab);
                }
                break;
            case EquipOperateType.EOT_Resolve:
                if (m_ResolveTab != null)
                {
                    m_ResolveTab.pressed = true;
                    OnClickResolveTab(m_ResolveTab);
                }
                break;
            case EquipOperateType.EOT_Fix:
                if (m_FixTab != null)
                {
                    m_FixTab.pressed = true;
                    OnClickFixTab(m_FixTab);
                }
                break;
            default:
                if (m_UpgradeTab != null)
                {
                    m_UpgradeTab.pressed = true;
                    OnClickUpgradeTab(m_UpgradeTab);
                }
                break;
        }
        // Subscribing last means later money, compose, vita and endurance events keep these
        // displays current.
        PlushMoney();
        PlushProduceDot();
        PlushUpgradeDot();
        PlushFixDot();
        SetEventListen(true);
    }

    public override void OnClose()
	{
        // Sub-windows are closed before unsubscribing, so none stays open once the container
        // closes.
        CloseAllWindow();
        SetEventListen(false);
    }

    public override void OnRemove()
    {
        m_UpgradeTab = null;
        m_ProduceTab = null;

        m_IdentifyTab = null;
        m_BaptizeTab = null;
        m_ResolveTab = null;

        m_UpgradeDot = null;
        m_IdentifyDot = null;
        m_BaptizeDot = null;
        m_ResolveDot = null;
        m_ProduceDot = null;
        m_FixDot = null;
        m_InHeritDot = null;

        m_UserBalancePanel = null;
    }
    public override void GetRollbackdata(ref object data)
    {
        // Creates the data object on first use; afterwards the same instance is reused and
        // overwritten.
        if (m_EquipBackgroundData == null)
        {
            m_EquipBackgroundData = new EquipBackgroundData();
        }
        m_EquipBackgroundData.m_OperateType = m_OperateType;
        m_EquipBackgroundData.m_ShowParam = m_ShowParam;
        // The saved object is an EquipBackgroundData, which OnShow recognises to restore both the
        // tab and m_ShowParam.
        data = m_EquipBackgroundData;
    }
    private void SetEventListen(bool bListen)
    {
        // Repeated calls with the same value do nothing, which keeps each add paired with exactly
        // one remove.
        if (bListen == mEveListen)
            return;
        if (bListen == true)
        {
			Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEComposeSuccess, OnComposeSuccess);
            // RefreshMoneyInfo is registered for both user creation and money change, so either
            // event refreshes the balance.
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUserCreated,RefreshMoneyInfo);
			Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEMoneyChanged,RefreshMoneyInfo);
			Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEEquipVitaResult,OnEquipVitaResult);
			Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEEnduranceRefresh, OnEnduranceRefresh);

			mEveListen = true;
        }
        else
        {
			Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEComposeSuccess, OnComposeSuccess);
			Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUserCreated,RefreshMoneyInfo);
			Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEMoneyChanged,RefreshMoneyInfo);
			Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.enGEEquipVitaResult, OnEquipVitaResult);
			Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEEnduranceRefresh, OnEnduranceRefresh);


			mEveListen = false;
        }
    }

    //货币实时更新
    private void PlushMoney()
    {
        if (m_UserBalancePanel != null)
        {
            m_UserBalancePanel.RefreshBalanceInfo();
        }
    }

    //可以自动合成品质更新
    private void PlushProduceDot()
    {
        // Dot visibility is taken directly from the manager query each time, so it can turn off as
        // well as on.
        bool bCanProduceQualityUp = Singleton<EquipAtlasManager>.GetInstance().IsCanProduceEquip();
        if (m_ProduceDot != null)
        {
            m_ProduceDot.gameObject.SetActive(bCanProduceQualityUp);
        }
    }

    //可以升白更新
    private void PlushUpgradeDot()
    {
        bool bUpgradeTipShow = Singleton<CEquipOperateManager>.GetInstance().IsCanUpgradeEquip();
        if (m_UpgradeDot != null)
        {
            m_UpgradeDot.gameObject.SetActive(bUpgradeTipShow);
        }
    }

    //可以修复更新
    private void PlushFixDot()
    {
        bool bFixTipShow = Singleton<CEquipFixManager>.GetInstance().IsEquipFixStateTipShow();
        if (m_FixDot != null)
        {
            m_FixDot.gameObject.SetActive(bFixTipShow);
        }
    }

    private void OnClickCloseBtn()
    {
        // Sub-windows are closed first, then this panel is closed by its own window name.
        CloseAllWindow();
        GameUIManager.instance.CloseWindowToRollback("equip_background_panel");
    }

    private void OnClickHelpBtn()
    {

    }

    /// <summary>
    /// Every tab click follows the same pattern: close all sub-windows, record the operation, then
    /// open one window, so at most one equipment sub-window is open.
    /// </summary>
    private void OnClickUpgradeTab(ExUIWidget sender)
    {
        CloseAllWindow();
        m_OperateType = EquipOperateType.EOT_Upgrade;
        GameUIManager.instance.ShowWindow("equip_upgrade_panel", true, m_ShowParam);
    }

    private void OnClickIdentifyTab(ExUIWidget sender)
    {
        CloseAllWindow();
        m_OperateType = EquipOperateType.EOT_Identify;
        GameUIManager.instance.ShowWindow("equip_identify_panel", true, m_ShowParam);
    }

    private void OnClickBaptizeTab(ExUIWidget sender)
    {
        CloseAllWindow();
        m_OperateType = EquipOperateType.EOT_Baptize;
        GameUIManager.instance.ShowWindow("equip_baptize_panel", true, m_ShowParam);
    }

    private void OnClickResolveTab(ExUIWidget sender)
    {
        CloseAllWindow();
        m_OperateType = EquipOperateType.EOT_Resolve;
        GameUIManager.instance.ShowWindow("equip_resolve_panel", true);
    }

    private void OnClickProduceTab(ExUIWidget sender)
    {
        CloseAllWindow();
        m_OperateType = EquipOperateType.EOT_Produce;
        GameUIManager.instance.ShowWindow("equip_produce_panel", true, m_ShowParam);
    }

    private void OnClickFixTab(ExUIWidget sender)
    {
        CloseAllWindow();
        m_OperateType = EquipOperateType.EOT_Fix;
        GameUIManager.instance.ShowWindow("equip_repair_panel", true);
    }

    //隐藏所有子窗口
    private void CloseAllWindow()
    {
        // Also closes "equip_inherit_panel", which no tab in this panel opens.
        GameUIManager.instance.CloseWindowToRollback("equip_upgrade_panel");
        GameUIManager.instance.CloseWindowToRollback("equip_identify_panel");
        GameUIManager.instance.CloseWindowToRollback("equip_baptize_panel");
        GameUIManager.instance.CloseWindowToRollback("equip_resolve_panel");
        GameUIManager.instance.CloseWindowToRollback("equip_produce_panel");
        GameUIManager.instance.CloseWindowToRollback("equip_repair_panel");
        GameUIManager.instance.CloseWindowToRollback("equip_inherit_panel");
    }

    /// <summary>
    /// Checks whether the named window is unlocked; when it is not, this shows a numbered message
    /// and returns false.
    /// </summary>
    private bool OnClickUpgradeFuncOpen()
    {
        bool bIsOpen = Singleton<UIController>.GetInstance().IsWindowOpened(Window.Zhuling);
        if (!bIsOpen)
        {
            //功能未开启
            Singleton<UIController>.GetInstance().ShowMesage(15);
        }
        return bIsOpen;
    }

    private bool OnClickIdentifyFuncOpen()
    {
        bool bIsOpen = Singleton<UIController>.GetInstance().IsWindowOpened(Window.JianDing);
        if (!bIsOpen)
        {
            //功能未开启
            Singleton<UIController>.GetInstance().ShowMesage(17);
        }
        return bIsOpen;
    }

    private bool OnClickBaptizeFuncOpen()
    {
        bool bIsOpen = Singleton<UIController>.GetInstance().IsWindowOpened(Window.Xilian);
        if (!bIsOpen)
        {
            //功能未开启
            Singleton<UIController>.GetInstance().ShowMesage(16);
        }
        return bIsOpen;
    }

    private bool OnClickResolveFuncOpen()
    {
        bool bIsOpen = Singleton<UIController>.GetInstance().IsWindowOpened(Window.FenJie);
        if (!bIsOpen)
        {
            //功能未开启
            Singleton<UIController>.GetInstance().ShowMesage(18);
        }
        return bIsOpen;
    }

    private bool OnClickProduceFuncOpen()
    {
        bool bIsOpen = Singleton<UIController>.GetInstance().IsWindowOpened(Window.HeCheng);
        if (!bIsOpen)
        {
            //功能未开启
            Singleton<UIController>.GetInstance().ShowMesage(19);
        }
        return bIsOpen;
    }
	/// <summary>
	/// Each event handler ignores the event payload and re-queries the state it displays.
	/// </summary>
	private void RefreshMoneyInfo(ClientEvent eve)
	{
		PlushMoney();
	}
    private void OnComposeSuccess(ClientEvent eve)
    {
		PlushProduceDot();

    }
	private void OnEquipVitaResult(ClientEvent eve)
	{
		PlushUpgradeDot();
	}
	private void OnEnduranceRefresh(ClientEvent eve)
	{
        PlushFixDot();
	}
}
