/*
 * Runs the pet window's frame: a row of tabs, a pet list and a currency display, with tab clicks
 * routed to sub-windows shown through GameUIManager. Awake finds the child widgets and wires the
 * tab callbacks. OnShow reads either a PetBackgroundData or a List<string> to pick the starting
 * tab, makes sure PetManager has a current pet, fills the list and starts listening for events.
 * PetManager's petTab and m_CurPetInfo are shared with the list items and sub-windows, and
 * GetRollbackdata writes the current tab back so a later OnShow can restore it. OnClose
 * unsubscribes the events, and OnRemove drops the widget references.
 */
using Common;
using ZentaRix;
using System;
using System.Collections.Generic;
using T3GameClient;
using BellaZo;
using UnityEngine;

public class CPetBackgroundPanel : GameUIPanelBase
{
    /// <summary>
    /// Number of tab slots. Both m_Tabs and m_Dots are sized by it, and Awake looks up children
    /// named Tab0 to Tab4.
    /// </summary>
    const int MAXTAB = 5;

    private BellaZo.PetSheet m_petSheet;

    private UIListView m_ListView;


    /// <summary>
    /// Indexed by each tab's integer value, which matches EmPetTabType: Awake stores i as the tab's
    /// data and OnClickDetailTab casts it back.
    /// </summary>
    private ExUITab[] m_Tabs = new ExUITab[MAXTAB];

    private CUserBalancePanel m_UserBalancePanel;

    /// <summary>
    /// Records whether the event handlers are registered, so SetEventListen never adds or removes
    /// them twice.
    /// </summary>
    private bool mEveListen = false;

    /// <summary>
    /// Kept across shows. OnShow replaces it only when given a non-null parameter; a
    /// List&lt;string&gt; parameter sets it to null through the as-cast. GetRollbackdata fills it
    /// in.
    /// </summary>
    private PetBackgroundData m_PetBackgroundData = null;

    /// <summary>
    /// Set at the end of Awake to the panel that most recently woke with its widgets found.
    /// </summary>
    public static CPetBackgroundPanel _Instance = null;

    private GameObject[] m_Dots = new GameObject[MAXTAB];

    /// <summary>
    /// Copied from the PetBackgroundData passed to OnShow and cleared in OnRemove.
    /// </summary>
    public object m_ShowParam;

    public CPetBackgroundPanel()
    {

    }

    void Awake()
    {
        GameObject winObj = ObjectCommon.GetChild(gameObject, "Anchor/Bgwindow");
        // Without the window root, nothing else is wired, including the tabs, the balance panel
        // and _Instance.
        if (null == winObj)
        {
            Debug.LogError("can't find win obj in PetMainWindow");
            return;
        }
        m_ListView = ObjectCommon.GetChildComponent<UIListView>(winObj, "listview/ListView");
        UIButton ExitBtn = ObjectCommon.GetChildUIButton(gameObject, "trAnchor/Btn0");
        if (null != ExitBtn)
        {
            EventDelegate.Set(ExitBtn.onClick, OnClickCloseBtn);
        }

        // The tabs live under rAnchor. If it is missing, the balance panel and _Instance are also
        // left unset.
        GameObject leftObj = ObjectCommon.GetChild(gameObject, "rAnchor");
        if (null == leftObj)
        {
            return;
        }

        for (int i = 0; i < MAXTAB; ++i)
        {
            m_Tabs[i] = ObjectCommon.GetChildExUITab(leftObj, "Tab" + i);
            if (null != m_Tabs[i])
            {
                m_Tabs[i].OnClickHandler = OnClickDetailTab;
                m_Tabs[i].data = i;
                // Each tab's dot child starts hidden.
                m_Dots[i] = ObjectCommon.GetChild(m_Tabs[i].gameObject, "dot");
                if (m_Dots[i] != null)
                {
                    m_Dots[i].SetActive(false);
                }
                // The Book tab is visible only when PetManager's m_PetBookFlag is positive. This
                // is checked once, when the panel wakes.
                if (i == (int)(Common.EmPetTabType.Book))
                {
                    if (PetManager.GetInstance().m_PetBookFlag > 0)
                    {
                        m_Tabs[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        m_Tabs[i].gameObject.SetActive(false);
                    }
                }
            }
        }



        GameObject userBalanceObj = ObjectCommon.GetChild(gameObject, "trAnchor");
        if (userBalanceObj != null)
        {
            // Reuses an existing CUserBalancePanel on trAnchor or adds one, so PlushMoney has
            // something to refresh.
            m_UserBalancePanel = userBalanceObj.GetComponent<CUserBalancePanel>();
            if (null == m_UserBalancePanel)
            {
                m_UserBalancePanel = userBalanceObj.AddComponent<CUserBalancePanel>();
            }
        }
        _Instance = this;
    }

    /// <summary>
    /// Chooses the tab to press. A non-null PetBackgroundData supplies m_OperateType. Otherwise a
    /// List&lt;string&gt; supplies the tab index in its first entry and, optionally, a sub-window
    /// choice in its second. For example, ["0","1"] presses tab 0 and then opens pet_life_panel,
    /// while ["0","0"] opens pet_level_panel. A null parameter reuses the PetBackgroundData from
    /// the previous show, or tab 0 if there is none.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        int nShowIndex = 0; //默认位置

        int nShowIndex2 = 0;
        bool bShowIndex2 = false;
        if (showParam != null)
        {
            m_PetBackgroundData = showParam as PetBackgroundData;
        }

        if (m_PetBackgroundData != null)
        {
            nShowIndex = (int)m_PetBackgroundData.m_OperateType;
            m_ShowParam = m_PetBackgroundData.m_ShowParam;
        }
        else
        {
             List<string> param = showParam as List<string>;
             if (param != null)
             {
                 if (param.Count >= 1 && param[0] != null)
                 {
                     // int.TryParse leaves 0 on failure, so an unparsable entry falls back to the
                     // first tab, or to pet_level_panel for the second entry.
                     int.TryParse(param[0], out nShowIndex);
                 }
                 if (param.Count >= 2 && param[1] != null)
                 {
                     bShowIndex2 = true;
                     int.TryParse(param[1], out nShowIndex2);
                 }
             }
        }

        // An index of MAXTAB or more presses no tab, but petTab below is still set from that raw
        // index.
        if (nShowIndex < m_Tabs.Length && m_Tabs[nShowIndex] != null && m_Tabs[nShowIndex] != null)
        {
            m_Tabs[nShowIndex].pressed = true;
        }

        PetManager.GetInstance().petTab = (EmPetTabType)nShowIndex;

        // Ensures PetManager has a current pet: the active pet if there is one, otherwise the
        // first list entry. With no active pet, only index 0 can be chosen, and the loop stops at
        // the first non-null entry. A null pet list returns before the list view, balance and
        // event listeners are set up.
        if (PetManager.GetInstance().GetActivePet() == null)
        {
            List<PBPetInfo> PetList = PetManager.GetInstance().GetPetList();
            if (PetList == null)
            {
                return;
            }
            for (int i = 0; i < PetList.Count; i++)
            {
                PBPetInfo pet = PetList[i];
                if (pet == null)
                {
                    continue;
                }
                if (i == 0 && PetManager.GetInstance().m_CurPetInfo == null)
                {
                    PetManager.GetInstance().m_CurPetInfo = PetList[i];
                }
                break;
            }
        }
        else
        {
            // An existing selection is kept, so reopening the panel does not reset the chosen pet.
            if (PetManager.GetInstance().m_CurPetInfo == null)
            {
                PetManager.GetInstance().m_CurPetInfo = PetManager.GetInstance().GetActivePet();
            }
        }
        PlushUIListView(null);
        PlushMoney();
        SetEventListen(true);
        // A sub-window opens only for tab 0 when a second list entry was given. The
        // PetBackgroundData path never sets bShowIndex2.
        if (nShowIndex == 0 && bShowIndex2)
        {
            if (nShowIndex2 == 0)
            {
                GameUIManager.instance.ShowWindow("pet_level_panel");
            }
            else
            {
                GameUIManager.instance.ShowWindow("pet_life_panel");
            }
            bShowIndex2 = false;
        }
    }

    public override void OnClose()
    {
        // Stops event handling before the pet avatar is cleared.
        SetEventListen(false);
        AvatarManager.GetInstance().ClearPet();
    }

    /// <summary>
    /// Drops widget references and empties PetManager's m_SelectList. Event listeners are not
    /// touched here; OnClose removes them.
    /// </summary>
    public override void OnRemove()
    {
        m_ShowParam = null;
        m_UserBalancePanel = null;
        m_ListView = null;
        Array.Clear(m_Tabs, 0, MAXTAB);
        Array.Clear(m_Dots, 0, MAXTAB);
        PetManager.GetInstance().m_SelectList.Clear();

    }

    /// <summary>
    /// Saves the current tab for rollback, both as m_OperateType and as a list holding the tab name
    /// and "0". Because OnShow checks for a PetBackgroundData first, m_OperateType decides the tab
    /// when this object is passed back.
    /// </summary>
    public override void GetRollbackdata(ref object data)
    {
        if (m_PetBackgroundData == null)
        {
            m_PetBackgroundData = new PetBackgroundData();
        }
        m_PetBackgroundData.m_OperateType = PetManager.GetInstance().petTab;
        List<string> param = new List<string>();
        param.Clear();
        param.Add(PetManager.GetInstance().petTab.ToString());
        param.Add("0");
        m_PetBackgroundData.m_ShowParam = param;
        data = m_PetBackgroundData;
    }


    public void OpenLevel()
    {
        if (m_Tabs.Length > 5)
        {
            if (m_Tabs[5] != null)
            {
                m_Tabs[5].pressed = true;
            }
        }
    }


    /// <summary>
    /// Adding registers three handlers and removing takes the same three off. The guard on
    /// mEveListen keeps repeated OnShow calls from stacking duplicate handlers.
    /// </summary>
    void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }
        if (bListen)
        {
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEBattlePetListRefresh, PlushUIListView);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEUserCreated, RefreshMoneyInfo);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEMoneyChanged, RefreshMoneyInfo);
            mEveListen = true;
        }
        else
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEUserCreated, RefreshMoneyInfo);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEMoneyChanged, RefreshMoneyInfo);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEBattlePetListRefresh, PlushUIListView);
            mEveListen = false;
        }
    }

    /// <summary>
    /// Both GEUserCreated and GEMoneyChanged arrive here.
    /// </summary>
    void RefreshMoneyInfo(ClientEvent eve)
    {
        PlushMoney();
    }

    /// <summary>
    /// 刷新用户货币信息控件
    /// </summary>
    void PlushMoney()
    {
        if (m_UserBalancePanel != null)
        {
            m_UserBalancePanel.RefreshBalanceInfo();
        }
    }

    public void SetListActive(bool state)
    {
        if (null != m_ListView)
        {
            m_ListView.gameObject.SetActive(state);
        }
    }

    /// <summary>
    /// Rebuilds the list from scratch with a fixed 14 items. Each UIPetInfoItem reads PetManager
    /// itself in OnInitItem, so the event argument is unused and OnShow can pass null.
    /// </summary>
    void PlushUIListView(ClientEvent eve)
    {
        if (m_ListView == null)
        {
            return;
        }

        m_ListView.Clear();
        m_ListView.AddItem<UIPetInfoItem>(14, false);

    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    void OnClickCloseBtn()
    {
        // Closes this panel together with every pet sub-window it may have opened, each one
        // through the rollback path.
        GameUIManager.instance.CloseWindowToRollback("pet_level_panel");
        GameUIManager.instance.CloseWindowToRollback("pet_grow_panel");
        GameUIManager.instance.CloseWindowToRollback("pet_back_panel");
        GameUIManager.instance.CloseWindowToRollback("pet_attribute_panel");
        GameUIManager.instance.CloseWindowToRollback("pet_skill_panel");
        GameUIManager.instance.CloseWindowToRollback("pet_train_panel");
        GameUIManager.instance.CloseWindowToRollback("pet_background_panel");
        GameUIManager.instance.CloseWindowToRollback("pet_book_panel");
        GameUIManager.instance.CloseWindowToRollback("pet_get_skill_panel");
        GameUIManager.instance.CloseWindowToRollback("pet_pick_skill_panel");
    }

    /// <summary>
    /// A tab's data is its EmPetTabType value. petTab is updated before the switch, so
    /// GetRollbackdata sees the new tab. Each case closes other sub-windows and shows its own; the
    /// Skill case leaves pet_get_skill_panel and pet_pick_skill_panel open. Values without a case
    /// only update petTab.
    /// </summary>
    void OnClickDetailTab(ExUIWidget sender)
    {
        if (null == sender)
        {
            return;
        }
        SetListActive(true);
        PetManager.GetInstance().petTab = (Common.EmPetTabType)sender.data;
        switch ((EmPetTabType)sender.data)
        {
            case Common.EmPetTabType.Aptitude:
                {
                    GameUIManager.instance.CloseWindowToRollback("pet_get_skill_panel");
                    GameUIManager.instance.CloseWindowToRollback("pet_pick_skill_panel");
                    GameUIManager.instance.CloseWindowToRollback("pet_book_panel");
                    GameUIManager.instance.CloseWindowToRollback("pet_grow_panel");
                    GameUIManager.instance.CloseWindowToRollback("pet_back_panel");
                    GameUIManager.instance.CloseWindowToRollback("pet_skill_panel");
                    GameUIManager.instance.ShowWindow("pet_train_panel");
                }
                break;
            case Common.EmPetTabType.Skill:
                {
                    GameUIManager.instance.CloseWindowToRollback("pet_book_panel");
                    GameUIManager.instance.CloseWindowToRollback("pet_grow_panel");
                    GameUIManager.instance.CloseWindowToRollback("pet_back_panel");
                    GameUIManager.instance.CloseWindowToRollback("pet_train_panel");
                    GameUIManager.instance.ShowWindow("pet_skill_panel");
                }
                break;
            case Common.EmPetTabType.Back:
                {
                    GameUIManager.instance.CloseWindowToRollback("pet_get_skill_panel");
                    GameUIManager.instance.CloseWindowToRollback("pet_pick_skill_panel");
                    GameUIManager.instance.CloseWindowToRollback("pet_book_panel");
                    GameUIManager.instance.CloseWindowToRollback("pet_grow_panel");
                    GameUIManager.instance.CloseWindowToRollback("pet_skill_panel");
                    GameUIManager.instance.CloseWindowToRollback("pet_train_panel");
                    GameUIManager.instance.ShowWindow("pet_back_panel");
                }
                break;
            case Common.EmPetTabType.Grow:
                {
                    GameUIManager.instance.CloseWindowToRollback("pet_get_skill_panel");
                    GameUIManager.instance.CloseWindowToRollback("pet_pick_skill_panel");
                    GameUIManager.instance.CloseWindowToRollback("pet_book_panel");
                    GameUIManager.instance.CloseWindowToRollback("pet_back_panel");
                    GameUIManager.instance.CloseWindowToRollback("pet_skill_panel");
                    GameUIManager.instance.CloseWindowToRollback("pet_train_panel");
                    GameUIManager.instance.ShowWindow("pet_grow_panel");
                }
                break;
            case Common.EmPetTabType.Book:
                {
                    GameUIManager.instance.CloseWindowToRollback("pet_get_skill_panel");
                    GameUIManager.instance.CloseWindowToRollback("pet_pick_skill_panel");
                    GameUIManager.instance.CloseWindowToRollback("pet_grow_panel");
                    GameUIManager.instance.CloseWindowToRollback("pet_back_panel");
                    GameUIManager.instance.CloseWindowToRollback("pet_skill_panel");
                    GameUIManager.instance.CloseWindowToRollback("pet_train_panel");
                    GameUIManager.instance.ShowWindow("pet_book_panel");
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The active pet, matched by entity_id against m_PetActiveId, cannot be freed; it shows the
    /// petFree message instead of the confirmation window.
    /// </summary>
    void OnClickFreeBtn(GameObject button)
    {
        if (PetManager.GetInstance().m_CurPetInfo == null)
        {
            return;
        }

        if (PetManager.GetInstance().m_CurPetInfo.entity_id == PetManager.GetInstance().m_PetActiveId)
        {
            MessageCodeMgr.GetInstance().ShowMessage("petFree");
            return;
        }
        GameUIManager.instance.ShowWindow("pet_free_tip_panel");
    }

}
