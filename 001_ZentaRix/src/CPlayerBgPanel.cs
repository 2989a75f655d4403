/*
 * Hosts the player property screen as three tabs, each opening the attribute, pet or jewel panel.
 * Every tab click first closes all three panels, so only one is open at a time, and then records
 * which tab was chosen. Awake finds the tabs under "rAnchor" and the close button under
 * "trAnchor". OnShow always reselects the attribute tab.
 */
using UnityEngine;
using ZentaRix;
using Common;
using T3GameClient;
using GalsaTix;
using LorvoNor;


#region 属性界面
class CPlayerBgPanel : GameUIPanelBase
{
    private ExUITab m_AttTab;
    private ExUITab m_PetTab;
    private ExUITab m_JewelTab;
    /// <summary>
    /// Remembers the last tab chosen; OnShow resets it to the attribute tab.
    /// </summary>
    public PlayerPropertyOperateType m_PropertyOperateType = PlayerPropertyOperateType.POT_Att;

    void Awake()
    {
        GameObject rgameObj = ObjectCommon.GetChild(base.gameObject, "rAnchor", false);
        if (rgameObj != null)
        {
            m_AttTab = ObjectCommon.GetChildExUITab(rgameObj, "Tab0");
            if (m_AttTab != null)
            {
                m_AttTab.OnClickHandler = OnTabAttClicked;
            }
            m_PetTab = ObjectCommon.GetChildExUITab(rgameObj, "Tab1");
            if (m_PetTab != null)
            {
                m_PetTab.OnClickHandler = OnTabPetClicked;
            }
            m_JewelTab = ObjectCommon.GetChildExUITab(rgameObj, "Tab2");
            if (m_JewelTab != null)
            {
                m_JewelTab.OnClickHandler = OnTabJewelClicked;
            }
        }

        // The close button closes the sub-panels, then rolls back this background panel.
        UIButton btnClose = ObjectCommon.GetChildUIButton(base.gameObject, "trAnchor/Btn0");
		if (btnClose != null)
		{
			EventDelegate.Set(btnClose.onClick,OnClickCloseBtn);
		}
    }

  
    


    public override void OnShow(object showParam = null)
    {
        // Because the type is reset just above, the attribute case is the one taken on every show.
        m_PropertyOperateType = PlayerPropertyOperateType.POT_Att;
        switch(m_PropertyOperateType)
        {
            case PlayerPropertyOperateType.POT_Att:
            {
                if (m_AttTab != null)
                {
                    m_AttTab.pressed = true;
                }
                break;
            }
            case PlayerPropertyOperateType.POT_Pet:
            {
                if (m_PetTab != null)
                {
                    m_PetTab.pressed = true;
                }
                break;
            }
            case PlayerPropertyOperateType.POT_Jewel:
            {
                if (m_JewelTab != null)
                {
                    m_JewelTab.pressed = true;
                }
                break;
            }
            default:
                break;
        }
        SetEventListen(true);
    }

    public override void OnClose()
    {
        CloseAllWindow();
        SetEventListen(false);
    }
    
    public override void OnRemove()
    {
        m_AttTab = null;
        m_PetTab = null;
        m_JewelTab = null;

    }

    public override void GetRollbackdata(ref object data)
    {
    }
    #region 事件
    private bool mEveListen = false;
    /// <summary>
    /// Only flips the listening flag; the guard makes repeated calls with the same value do
    /// nothing.
    /// </summary>
    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }

        if (bListen)
        {
            mEveListen = true;
        }
        else
        {
            mEveListen = false;
        }
    }
    #endregion
    #region Ui响应

    /// <summary>
    /// Closes every sub-panel before opening the attribute panel, so switching tabs never leaves
    /// two panels open.
    /// </summary>
    private void OnTabAttClicked(ExUIWidget sender)
    {
        CloseAllWindow();

        m_PropertyOperateType = PlayerPropertyOperateType.POT_Att;
        GameUIManager.instance.ShowWindow("player_attribute_panel");
    }
    private void OnTabPetClicked(ExUIWidget sender)
    {
        CloseAllWindow();
   
        m_PropertyOperateType = PlayerPropertyOperateType.POT_Pet;
        GameUIManager.instance.ShowWindow("player_pet_panel");
    }
    private void OnTabJewelClicked(ExUIWidget sender)
    {
        CloseAllWindow();
     
        m_PropertyOperateType = PlayerPropertyOperateType.POT_Jewel;
        GameUIManager.instance.ShowWindow("player_jewel_panel");
    }
    

    //点击, 关闭X                     
    private void OnClickCloseBtn()
    {
        CloseAllWindow();
        GameUIManager.instance.CloseWindowToRollback("player_background_panel");
    }
    #endregion

    #region 辅助
    /// <summary>
    /// 关闭所有面板
    /// </summary>
    private void CloseAllWindow()
    {
        GameUIManager.instance.CloseWindowToRollback("player_attribute_panel");
        GameUIManager.instance.CloseWindowToRollback("player_pet_panel");
        GameUIManager.instance.CloseWindowToRollback("player_jewel_panel");
    }

    #endregion
}
#endregion
