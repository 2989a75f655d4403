/*
 * Runs the mount screen: it wires a close button, a currency bar and three tabs to three
 * sub-panels, and switches between those sub-panels. Awake finds the child objects and binds the
 * tab handlers, InitGameUIPanelBase attaches a panel script to each sub-panel object, and
 * OnClickTab closes every sub-panel before showing the chosen one. OnShow picks the starting tab
 * and subscribes to money events; OnClose unsubscribes. The current tab is kept in m_MountTab,
 * which OnShow sets, clicks update and GetRollbackdata hands out.
 */
using UnityEngine;
using System;
using T3GameClient;
using System.Collections.Generic;
using Common;

public class CMountBasePanel : GameUIPanelBase
{
  private const int MAX_RUNE_NUM = 4;
  private EMountTab m_MountTab = EMountTab.e_Illusion;
  private ExUITab m_AttributeTab = null;
  private ExUITab m_RuneTab = null;
  private ExUITab m_IllusionTab = null;
  private UIButton m_CloseBtn = null;
  private CUserBalancePanel m_UserBalancePanel = null;
  private GameObject m_AttributeGo = null;
  private GameObject m_RuneGo = null;
  private GameObject m_FashionGo = null;
  private GameUIPanelBase m_AttributePanel = null;
  private GameUIPanelBase m_RunePanel = null;
  private GameUIPanelBase m_FashionPanel = null;
  /// <summary>
  /// True while the two money-event handlers are registered, so SetEventListen never adds or
  /// removes them twice.
  /// </summary>
  private bool mEveListen = false;

  private void Awake()
  {
    GameObject closeBtnAnchor = ObjectCommon.GetChild(((Component) this).gameObject, "trAnchor");
    if (closeBtnAnchor != null)
    {
      this.m_CloseBtn = ObjectCommon.GetChildUIButton(closeBtnAnchor, "Btn0");
      if (this.m_CloseBtn != null)
        EventDelegate.Set(this.m_CloseBtn.onClick, new EventDelegate.Callback(this.OnClickCloseBtn));
    }
    // The same "trAnchor" child holds both the close button and the currency bar; an existing
    // CUserBalancePanel is reused, otherwise one is added.
    GameObject balanceAnchor = ObjectCommon.GetChild(((Component) this).gameObject, "trAnchor");
    if (balanceAnchor != null)
    {
      this.m_UserBalancePanel = balanceAnchor.GetComponent<CUserBalancePanel>();
      if (this.m_UserBalancePanel == null)
        this.m_UserBalancePanel = balanceAnchor.AddComponent<CUserBalancePanel>();
    }
    GameObject panelsAnchor = ObjectCommon.GetChild(((Component) this).gameObject, "Anchor");
    // Without "Anchor" no sub-panel objects are found and no tab is wired, so every tab click and
    // sub-panel lookup has nothing to act on.
    if (panelsAnchor == null)
      return;
    this.m_AttributeGo = ObjectCommon.GetChild(panelsAnchor, "attribute");
    this.m_RuneGo = ObjectCommon.GetChild(panelsAnchor, "fuwen");
    this.m_FashionGo = ObjectCommon.GetChild(panelsAnchor, "fashion");
    GameObject tabsAnchor = ObjectCommon.GetChild(((Component) this).gameObject, "rAnchor");
    // If "rAnchor" is missing, the sub-panel objects are still found but no tab gets a click
    // handler.
    if (tabsAnchor == null)
      return;
    this.m_AttributeTab = ObjectCommon.GetChildExUITab(tabsAnchor, "Tab0");
    if (this.m_AttributeTab != null)
    {
      ((ExUIWidget) this.m_AttributeTab).data = 0;
      this.m_AttributeTab.OnClickHandler = new ExUITab.VoidDelegate(this.OnClickTab);
      this.m_AttributeTab.mRelateObj = this.m_AttributeGo;
      // Before the attribute tab opens, this check runs; the rune tab gets its own check, and the
      // illusion tab has none.
      this.m_AttributeTab.OnGetFuncOpenHandler = new ExUITab.GetFuncOpenState(this.FuncOpenHadler);
    }
    this.m_RuneTab = ObjectCommon.GetChildExUITab(tabsAnchor, "Tab1");
    if (this.m_RuneTab != null)
    {
      ((ExUIWidget) this.m_RuneTab).data = 1;
      this.m_RuneTab.OnClickHandler = new ExUITab.VoidDelegate(this.OnClickTab);
      this.m_RuneTab.mRelateObj = this.m_RuneGo;
      this.m_RuneTab.OnGetFuncOpenHandler = new ExUITab.GetFuncOpenState(this.OnFuncOpenHadler);
    }
    this.m_IllusionTab = ObjectCommon.GetChildExUITab(tabsAnchor, "Tab2");
    if (!(this.m_IllusionTab != null))
      return;
    ((ExUIWidget) this.m_IllusionTab).data = 2;
    this.m_IllusionTab.OnClickHandler = new ExUITab.VoidDelegate(this.OnClickTab);
    this.m_IllusionTab.mRelateObj = this.m_FashionGo;
  }

  public void PlushMoney()
  {
    if (!(this.m_UserBalancePanel != null))
      return;
    this.m_UserBalancePanel.RefreshBalanceInfo();
  }

  public override void OnShow(object showParam = null)
  {
    // OnClickCloseBtn disables the button after asking to close, so it is turned back on each time
    // the panel is shown.
    if (this.m_CloseBtn != null)
      ((Behaviour) this.m_CloseBtn).enabled = true;
    int result = -1;
    // The parameter is read as a list of strings whose first entry is a tab number: ["2"] gives
    // result 2, so the tab becomes (EMountTab)2. A null, empty or non-list parameter leaves -1 and
    // keeps the previous tab. A non-numeric string makes TryParse set result to 0, so tab value 0
    // is chosen.
    List<string> showParam1 = showParam as List<string>;
    if (showParam1 != null && showParam1.Count > 0 && showParam1[0] != null)
      int.TryParse(showParam1[0], out result);
    if (result != -1)
      this.m_MountTab = (EMountTab) result;
    this.InitPressTab(this.m_MountTab);
    this.SetEventListen(true);
    this.PlushMoney();
  }

  public override void OnClose()
  {
    // Clears the mount shown by AvatarManager and stops the money refreshes started in OnShow.
    Singleton<AvatarManager>.GetInstance().ClearMount();
    this.SetEventListen(false);
  }

  public override void GetRollbackdata(ref object data)
  {
    // Hands out the current tab as a boxed int.
    data = (object) (int) this.m_MountTab;
  }

  public override void OnRemove()
  {
    this.m_AttributeTab = null;
    this.m_RuneTab = null;
    this.m_IllusionTab = null;
    this.m_UserBalancePanel = null;
    this.m_AttributeGo = null;
    this.m_CloseBtn = null;
    this.m_RuneGo = null;
    this.m_FashionGo = null;
    // Each sub-panel gets its own OnRemove before its reference is dropped.
    if (this.m_AttributePanel != null)
    {
      this.m_AttributePanel.OnRemove();
      this.m_AttributePanel = null;
    }
    if (this.m_RunePanel != null)
    {
      this.m_RunePanel.OnRemove();
      this.m_RunePanel = null;
    }
    if (!(this.m_FashionPanel != null))
      return;
    this.m_FashionPanel.OnRemove();
    this.m_FashionPanel = null;
  }

  public override void InitGameUIPanelBase()
  {
    base.InitGameUIPanelBase();
    // Uses the objects found in Awake. When one of them is null, or no script is registered for
    // its name, that sub-panel stays null and its tab shows nothing.
    this.m_AttributePanel = this.GetPanelBase("mount_attribute_panel", this.m_AttributeGo);
    this.m_RunePanel = this.GetPanelBase("mount_runes_panel", this.m_RuneGo);
    this.m_FashionPanel = this.GetPanelBase("mount_illusion_panel", this.m_FashionGo);
  }

  private GameUIPanelBase GetPanelBase(string panel, GameObject attchGo)
  {
    if (attchGo == null)
      return null;
    // Looks up the script type name registered for the panel and adds that component to the given
    // object by name.
    string panelScripts = GameUIManager.instance.GetPanelScripts(panel);
    if (string.IsNullOrEmpty(panelScripts))
      return null;
    return attchGo.AddComponent(panelScripts) as GameUIPanelBase;
  }

  private void SetEventListen(bool bListen)
  {
    if (bListen == this.mEveListen)
      return;
    if (bListen)
    {
      this.mEveListen = true;
      Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUserCreated, new ClientEventManager.VoidDelegate(this.RefreshMoneyInfo));
      Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEMoneyChanged, new ClientEventManager.VoidDelegate(this.RefreshMoneyInfo));
    }
    else
    {
      this.mEveListen = false;
      // Passes new delegates for the same method that was added in the listening branch above.
      Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUserCreated, new ClientEventManager.VoidDelegate(this.RefreshMoneyInfo));
      Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEMoneyChanged, new ClientEventManager.VoidDelegate(this.RefreshMoneyInfo));
    }
  }

  private void InitPressTab(EMountTab mountTab)
  {
    // Presses the tab that matches m_MountTab; a value outside the three cases presses nothing.
    switch (this.m_MountTab)
    {
      case EMountTab.e_Attribute:
        if (!(this.m_AttributeTab != null))
          break;
        this.m_AttributeTab.pressed = true;
        break;
      case EMountTab.e_Illusion:
        if (!(this.m_IllusionTab != null))
          break;
        this.m_IllusionTab.pressed = true;
        break;
      case EMountTab.e_Rune:
        if (!(this.m_RuneTab != null))
          break;
        this.m_RuneTab.pressed = true;
        break;
    }
  }

  private void OnClickCloseBtn()
  {
    GameUIManager.instance.CloseWindowToRollback("mount_panel");
    if (!(this.m_CloseBtn != null))
      return;
    ((Behaviour) this.m_CloseBtn).enabled = false;
  }

  private void CloseAllWindow()
  {
    // Asks GameUIManager to close each of the three sub-panel windows by name.
    GameUIManager.instance.CloseWindowToRollback("mount_illusion_panel");
    GameUIManager.instance.CloseWindowToRollback("mount_runes_panel");
    GameUIManager.instance.CloseWindowToRollback("mount_attribute_panel");
  }

  private bool FuncOpenHadler()
  {
    // Returns whether the MountAttribute window counts as opened. If it does not, message 125 is
    // shown and false is returned.
    bool isOpened = Singleton<UIController>.GetInstance().IsWindowOpened(Common.Window.MountAttribute);
    if (!isOpened)
      Singleton<UIController>.GetInstance().ShowMesage(125);
    return isOpened;
  }

  private void OnClickTab(ExUIWidget sender)
  {
    if (sender == null)
      return;
    // Every sub-panel is closed first, so only the chosen one is left shown. m_MountTab is updated
    // even when the chosen sub-panel is null.
    this.CloseAllUI();
    this.m_MountTab = (EMountTab) sender.data;
    switch (this.m_MountTab)
    {
      case EMountTab.e_Attribute:
        if (!(this.m_AttributePanel != null))
          break;
        ((Component) this.m_AttributePanel).gameObject.SetActive(true);
        this.m_AttributePanel.OnShow(null);
        break;
      case EMountTab.e_Illusion:
        if (!(this.m_FashionPanel != null))
          break;
        ((Component) this.m_FashionPanel).gameObject.SetActive(true);
        this.m_FashionPanel.OnShow(null);
        break;
      case EMountTab.e_Rune:
        if (!(this.m_RunePanel != null))
          break;
        ((Component) this.m_RunePanel).gameObject.SetActive(true);
        this.m_RunePanel.OnShow(null);
        break;
    }
  }

  /// <summary>
  /// Calls OnClose on each sub-panel that exists, without deactivating its object.
  /// </summary>
  private void CloseAllUI()
  {
    if (this.m_FashionPanel != null)
      this.m_FashionPanel.OnClose();
    if (this.m_AttributePanel != null)
      this.m_AttributePanel.OnClose();
    if (!(this.m_RunePanel != null))
      return;
    this.m_RunePanel.OnClose();
  }

  private bool OnFuncOpenHadler()
  {
    // Same check as FuncOpenHadler, but for the MountRune window; it shows message 124 when that
    // window is not opened.
    bool isOpened = Singleton<UIController>.GetInstance().IsWindowOpened(Common.Window.MountRune);
    if (!isOpened)
      Singleton<UIController>.GetInstance().ShowMesage(124);
    return isOpened;
  }

  /// <summary>
  /// Runs on user-created and money-changed events and redraws the balance.
  /// </summary>
  private void RefreshMoneyInfo(ClientEvent eve)
  {
    this.PlushMoney();
  }
}
