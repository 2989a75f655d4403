/*
 * Hosts the tab bar of a character screen that shows one child window at a time, plus a balance
 * strip. Awake binds Tab0 to Tab4 to their click handlers, hides every red dot and the talent tab,
 * and attaches a CUserBalancePanel to trAnchor. OnShow chooses a tab from an optional list
 * parameter or from the operate type stored in PropertyOperateManager, presses that tab and opens
 * its window, then refreshes the balance and dots before subscribing to events. Each tab handler
 * closes all four child windows before opening its own and stores its type, so the manager
 * remembers the last tab between opens.
 */
using UnityEngine;
using System.Collections.Generic;
using T3GameClient;
using Common;
using GalsaTix;
using BattleModule;

class CPropertyBackgroundPanel : GameUIPanelBase
{
    /// <summary>
    /// Tab0 to Tab4 correspond to POT_Attribute, POT_Property, POT_Skill, POT_Soul and POT_Talent
    /// in the OnShow switch.
    /// </summary>
    ExUITab m_AttributeTab;
    ExUITab m_PropertyTab;
    ExUITab m_SkillTab;
    ExUITab m_SoulTab;
    ExUITab m_TalentTab;

    //按钮小点
    UISprite m_AttributeDot;
    UISprite m_PropertyDot;
    UISprite m_SkillDot;
    UISprite m_SoulDot;
    UISprite m_TalentDot;

    CUserBalancePanel m_UserBalancePanel;

    /// <summary>
    /// Same add/remove guard as in the attribute panel, keyed to the four events registered in
    /// SetEventListen.
    /// </summary>
    bool mEveListen = false;

    //初始化
    void Awake()
    {
        GameObject go = ObjectCommon.GetChild(this.gameObject, "rAnchor");
        if (go != null)
        {
            m_AttributeTab = ObjectCommon.GetChildExUITab(go, "Tab0");
            if (m_AttributeTab != null)
            {
                m_AttributeDot = ObjectCommon.GetChildUISprite(m_AttributeTab.gameObject, "dot");
                if (m_AttributeDot != null)
                {
                    m_AttributeDot.gameObject.SetActive(false); 
                }
                // The tab is passed to its handler as the sender, but no handler reads it.
                m_AttributeTab.OnClickHandler = OnTabAttributeClicked;
            }
            m_PropertyTab = ObjectCommon.GetChildExUITab(go, "Tab1");
            if (m_PropertyTab != null)
            {
                m_PropertyDot = ObjectCommon.GetChildUISprite(m_PropertyTab.gameObject, "dot");
                if (m_PropertyDot != null)
                {
                    m_PropertyDot.gameObject.SetActive(false);
                }
                m_PropertyTab.OnClickHandler = OnTabPropertyClicked;
            }
            m_SkillTab = ObjectCommon.GetChildExUITab(go, "Tab2");
            if (m_SkillTab != null)
            {
                m_SkillDot = ObjectCommon.GetChildUISprite(m_SkillTab.gameObject, "dot");
                if (m_SkillDot != null)
                {
                    m_SkillDot.gameObject.SetActive(false);
                }
                m_SkillTab.OnClickHandler = OnTabSkillClicked;       
            }
            m_SoulTab = ObjectCommon.GetChildExUITab(go, "Tab3");
            if (m_SoulTab != null)
            {
                m_SoulDot = ObjectCommon.GetChildUISprite(m_SoulTab.gameObject, "dot");
                if (m_SoulDot != null)
                {
                    m_SoulDot.gameObject.SetActive(false);
                }
                m_SoulTab.OnClickHandler = OnTabSoulClicked;  
            }
            

            m_TalentTab = ObjectCommon.GetChildExUITab(go, "Tab4");
            //关闭此按钮
            if (m_TalentTab != null)
            {
                // The object is deactivated but still wired. Both of its handlers only show the
                // SERVICE_NOT_OPEN message, so it opens no child window.
                m_TalentTab.gameObject.SetActive(false);
                m_TalentDot = ObjectCommon.GetChildUISprite(m_TalentTab.gameObject, "dot");
                if (m_TalentDot != null)
                {
                    m_TalentDot.gameObject.SetActive(false);
                }
                m_TalentTab.OnClickHandler = OnTabTalentTab;
                // Shows the not-open message and returns false.
                m_TalentTab.OnGetFuncOpenHandler = GetTalentTabOpenHandler;     
            }

        }

        UIButton btn0 = ObjectCommon.GetChildUIButton(this.gameObject, "trAnchor/Btn0");
        if (btn0 != null)
        {
            EventDelegate.Set(btn0.onClick, OnClickCloseBtn);
        }      

        GameObject ba = ObjectCommon.GetChild(this.gameObject, "trAnchor");
        if (ba != null)
        {
            // Reuses a CUserBalancePanel already on trAnchor or adds one, so one component serves
            // every balance refresh.
            m_UserBalancePanel = ba.GetComponent<CUserBalancePanel>();
            if (m_UserBalancePanel == null)
            {
                m_UserBalancePanel = ba.AddComponent<CUserBalancePanel>();
            }
        }
    }

    //打开
    public override void OnShow(object showParam = null)
    {
        List<string> msgList = showParam as List<string>;
        // Only the first list entry is used, parsed as an int and cast to PropertyOperateType. For
        // example, a list holding "2" stores the type cast from 2. A non-numeric entry, an empty
        // list or a non-list parameter keeps the type already stored in the manager.
        if (msgList != null
            && msgList.Count > 0)
        {
            int type = -1;
            if (int.TryParse(msgList[0], out type))
            {
                T3GameClient.Singleton<PropertyOperateManager>.GetInstance().m_PropertyOperateType = (PropertyOperateType)type;
            }
        }

        // The tab is marked pressed and its handler is called directly. The tab may be null here,
        // which the handlers tolerate because they ignore the sender. A value outside the listed
        // cases opens no child window.
        switch (T3GameClient.Singleton<PropertyOperateManager>.GetInstance().m_PropertyOperateType)
        {
            case PropertyOperateType.POT_Attribute:
                if (m_AttributeTab != null)
                {
                    m_AttributeTab.pressed = true;
                }        
                OnTabAttributeClicked(m_AttributeTab);
                break;
            case PropertyOperateType.POT_Property:
                if (m_PropertyTab != null)
                {
                    m_PropertyTab.pressed = true;
                }
                OnTabPropertyClicked(m_PropertyTab);
                break;
            case PropertyOperateType.POT_Skill:
                if (m_SkillTab != null)
                {
                    m_SkillTab.pressed = true;
                }      
                OnTabSkillClicked(m_SkillTab);
                break;
            case PropertyOperateType.POT_Soul:
                if (m_SoulTab != null)
                {
                    m_SoulTab.pressed = true;
                }       
                OnTabSoulClicked(m_SoulTab);             
                break;
            case PropertyOperateType.POT_Talent:
                if (m_TalentTab != null)
                {
                    m_TalentTab.pressed = true;
                }
                OnTabTalentTab(m_TalentTab);             
                break;           
            default:
                break;
        }

        // Balance and dots are refreshed after the child window opens, and subscribing comes last
        // so events only report later changes.
        PlushMoney();
        PlushSkillDot();
        FlushSoulRedDot();
        SetEventListen(true);
    }
    public override void OnClose()
    {
        //关闭
        CloseAllWindow();
        // Child windows are closed along with this panel, then the handlers are removed.
        SetEventListen(false);
    }
    /// <summary>
    /// Only drops references. Unsubscribing is done in OnClose.
    /// </summary>
    public override void OnRemove()
    {
        m_AttributeTab = null;
        m_SoulTab = null;
        m_PropertyTab = null;
        m_SkillTab = null;
        m_TalentTab = null;

        m_AttributeDot = null;
        m_PropertyDot = null;
        m_SkillDot = null;
        m_SoulDot = null;
        m_TalentDot = null;

        m_UserBalancePanel = null;
    }
    public override void GetRollbackdata(ref object data) { }

    void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
            return;

        if (bListen)
        {
            // GEUserCreated and GEMoneyChanged both lead to the same balance refresh.
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUserCreated, RefreshMoneyInfo);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEMoneyChanged, RefreshMoneyInfo);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GESkillUp, OnSkillUp);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GESoulRedDot, OnSoulRedDot);
            mEveListen = true;
        }
        else
        {
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUserCreated, RefreshMoneyInfo);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEMoneyChanged, RefreshMoneyInfo);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GESkillUp, OnSkillUp);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GESoulRedDot, OnSoulRedDot);
            mEveListen = false;
        }
    }

    void PlushSkillDot()
    {
        // The dot mirrors SkillManager.m_CanLearnSkill. It is refreshed on OnShow and on each
        // GESkillUp event.
        bool canLearn = T3GameClient.Singleton<SkillManager>.GetInstance().m_CanLearnSkill;
        if (m_SkillDot != null)
        {
            m_SkillDot.gameObject.SetActive(canLearn);
        }           
    }

    void FlushSoulRedDot()
    {
        // The dot mirrors XiuxianManager.SoulTabRedDotFlag. It is refreshed on OnShow and on each
        // GESoulRedDot event.
        bool showdot = T3GameClient.Singleton<XiuxianManager>.GetInstance().SoulTabRedDotFlag;
        if (m_SoulDot != null)
        {
            m_SoulDot.gameObject.SetActive(showdot);
        }           
    }

    void PlushMoney()
    {
        if (m_UserBalancePanel != null)
        {
            m_UserBalancePanel.RefreshBalanceInfo();
        }
    }

    void OnTabAttributeClicked(ExUIWidget sender)
    {
        // Closing every child before opening one keeps a single child window visible. The stored
        // type is then updated so the next OnShow without a parameter reopens this tab.
        CloseAllWindow();

        T3GameClient.Singleton<PropertyOperateManager>.GetInstance().m_PropertyOperateType = PropertyOperateType.POT_Attribute;
        GameUIManager.instance.ShowWindow("property_attribute_panel");
    }

    void OnTabPropertyClicked(ExUIWidget sender)
    {
        CloseAllWindow();

        T3GameClient.Singleton<PropertyOperateManager>.GetInstance().m_PropertyOperateType = PropertyOperateType.POT_Property;
        GameUIManager.instance.ShowWindow("property_property_panel");
    }

    bool GetFashionTabOpenHandler()
    {
        return false;
    }

    void OnTabSkillClicked(ExUIWidget sender)
    {
        CloseAllWindow();

        T3GameClient.Singleton<PropertyOperateManager>.GetInstance().m_PropertyOperateType = PropertyOperateType.POT_Skill;
        GameUIManager.instance.ShowWindow("property_skill_panel");
    }

    void OnTabSoulClicked(ExUIWidget sender)
    {
        CloseAllWindow();

        T3GameClient.Singleton<PropertyOperateManager>.GetInstance().m_PropertyOperateType = PropertyOperateType.POT_Soul;
        GameUIManager.instance.ShowWindow("xiuxian_panel");            
    }

    void OnTabTalentTab(ExUIWidget sender)
    {
        T3GameClient.Singleton<MessageCodeMgr>.GetInstance().ShowMessage("SERVICE_NOT_OPEN");
    }

    bool GeSoulTabOpenHandler()
    {
        // Reports whether UIController considers the Xiuxian window opened. When it does not,
        // message 35 is shown before returning false.
        bool isOpen = T3GameClient.Singleton<UIController>.GetInstance().IsWindowOpened(Window.Xiuxian);
        if (!isOpen)
            T3GameClient.Singleton<UIController>.GetInstance().ShowMesage(35);
        return isOpen;
    }

    bool GetTalentTabOpenHandler()
    {
        T3GameClient.Singleton<MessageCodeMgr>.GetInstance().ShowMessage("SERVICE_NOT_OPEN");
        return false;
    }

    void OnClickCloseBtn()
    {
        // Closes the child windows first, then this panel, each through the rollback path.
        CloseAllWindow();
        GameUIManager.instance.CloseWindowToRollback("property_background_panel");
    }
    /// <summary>
    /// Closes the four child windows the tabs can open. The talent tab opens none, so nothing is
    /// listed for it.
    /// </summary>
    void CloseAllWindow()
    {
        GameUIManager.instance.CloseWindowToRollback("property_attribute_panel");
        GameUIManager.instance.CloseWindowToRollback("property_property_panel");
        GameUIManager.instance.CloseWindowToRollback("property_skill_panel");
        GameUIManager.instance.CloseWindowToRollback("xiuxian_panel");
    }

    /// <summary>
    /// 设置货币
    /// </summary>
    void RefreshMoneyInfo(ClientEvent eve)
    {
        PlushMoney();
    }

    /// <summary>
    /// The event payload is ignored, and the dot is re-read from SkillManager.
    /// </summary>
    void OnSkillUp(ClientEvent eve)
    {
        PlushSkillDot();
    }

    void OnSoulRedDot(ClientEvent eve)
    {
        FlushSoulRedDot();
    }
}
