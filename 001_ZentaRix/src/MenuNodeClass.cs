/*
 * Drives one entry of a function menu: its icon, its name, a red-dot marker, an optional
 * activity-name label and a new-item effect. Init binds the child widgets and the click handler,
 * and InitValue must run afterwards to supply the MenuData. A click raises a UI-open event
 * carrying the menu id and, if set, a tab index. ShowRedIconByCount and FlushEffect update the
 * markers later on. Clear drops the widget references, resets the friend message count and raises
 * a talk-mention event.
 */
using UnityEngine;
using T3GameClient;

class MenuNodeClass
{
    GameObject m_Go;
    UILabel m_MenuName = null;
    UISlicedSprite m_MenuSp = null;
    GameObject m_RedPointGo = null;
    TweenPosition m_TweenPosition = null;
    MenuData m_MenuData = null;
    UIDynamicEffect m_DynamicEffect = null;  
    /// <summary>
    /// A value of -1 means no tab index is sent with the open event.
    /// </summary>
    int m_OpenTabIndex = -1;
    UILabel m_ActNameLabel = null;

    public MenuNodeClass()
    {
        
    }

    public void Init(GameObject menuGo, int index)
    {
        if(null == menuGo)
        {
            return;
        }
        m_Go = menuGo;
        m_MenuSp = ObjectCommon.GetChildUISlicedSprite(menuGo, "b");
		UIButton button = menuGo.GetComponent<UIButton>();
		if (button != null)
		{
			EventDelegate.Set(button.onClick, OnClickFunBtn);
		}
        m_MenuName = ObjectCommon.GetChildUILabel(menuGo, "l1");
        // Init starts with the red dot hidden, the position tween disabled and the activity label
        // empty.
        m_RedPointGo = ObjectCommon.GetChild(menuGo, "s3");

        m_TweenPosition = menuGo.GetComponent<TweenPosition>();
        if(null != m_RedPointGo)
        {
            m_RedPointGo.SetActive(false);
        }
        if (null != m_TweenPosition)
        {
            m_TweenPosition.enabled = false;
        }

        m_ActNameLabel = ObjectCommon.GetChildUILabel(menuGo, "act_name");
        if (m_ActNameLabel != null)
        {
            m_ActNameLabel.text = string.Empty;
        }
        m_DynamicEffect = ObjectCommon.AddChildComponent<UIDynamicEffect>(menuGo, "effect");
    }

    public void Clear()
    {
        m_Go = null;
        m_MenuName = null;
        m_MenuSp = null;
        m_RedPointGo = null;
        m_TweenPosition = null;
        if (RedIconManger.Instance != null)
        {
            RedIconManger.Instance.FriendMsgCount = 0;
        }
        ClientEvent eve = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEAddTalkMsgMention);
    }

    public bool GetRedDotFlag()
    {
        if(null == m_RedPointGo)
        {
            return false;
        }

        // activeSelf reflects only this object's own flag, not whether its parents are active.
        return m_RedPointGo.activeSelf;
    }

    public void InitValue(MenuData menuData)
    {
        m_MenuData = menuData;
        if(null != m_MenuSp)
        {
            m_MenuSp.spriteName = menuData.m_SpriteName;
        }
        
        if(null != m_MenuName)
        {
            m_MenuName.text = menuData.m_MenuName;
        }

        if(null != m_Go)
        {
            // The object is renamed to the sprite name and is also activated here.
            m_Go.name = menuData.m_SpriteName;
            m_Go.SetActive(true);
        }

        m_OpenTabIndex = menuData.m_TabIndex;
        FlushEffect();
    }

    public void FlushEffect()
    {
        if (m_DynamicEffect != null && m_MenuData != null)
        {
            // The effect shows only when the charge screen has not been opened yet and the menu
            // data asks for the effect. OnPlay is called in both cases.
            bool isNew = (ChargeManager.GetInstance().mIsAlreadyOpen == false && m_MenuData.m_IsShowEffect == true);
            m_DynamicEffect.gameObject.SetActive(isNew);
            m_DynamicEffect.OnPlay();
        }
    }
    private void OnClickFunBtn()
    {
        if(null == m_MenuData)
        {
            return;
        }

        //触发对应事件
        ClientEvent eve = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEUIOPENByID);
        if(null != eve)
        {
            eve.AddParameter(m_MenuData.m_MenuId.ToString());
            if (m_OpenTabIndex != -1)
            {
                // The parameters are added in order, menu id first, so the tab index is always the
                // second parameter.
                eve.AddParameter(m_OpenTabIndex.ToString());
            }
        }
    }

    public void ShowRedIconByCount(int count)
    {
        // This expects InitValue to have set m_MenuData, which is read without a null check.
        if (count > 0)
        {
            if (m_MenuData.m_MenuId == 54)
            {
                string value = string.Empty;

                if (m_ActNameLabel != null)
                {
                    ActivityManager.GetInstance().GetRedCount(ref value);
                    m_ActNameLabel.text = value;
                }

                if (m_RedPointGo != null)
                {
                    // For menu id 54, the label shows the text that GetRedCount fills in, and the
                    // red dot appears only when that text is empty. Other menus simply show the
                    // dot.
                    m_RedPointGo.SetActive(string.IsNullOrEmpty(value) ? true : false);
                } 
            }
            else
            {
                if (null != m_RedPointGo)
                {
                    m_RedPointGo.SetActive(true);
                }
            }
        }
        else
        {
            if (m_MenuData.m_MenuId == 54)
            {
                if (m_ActNameLabel != null)
                {
                    m_ActNameLabel.text = string.Empty;
                } 
            }

            if (null != m_RedPointGo)
            {
                m_RedPointGo.SetActive(false);
            }
        }
    }

    public void SetMenuNodeActive(bool isActive)
    {
        if (null == m_Go)
            return;

        m_Go.gameObject.SetActive(isActive);
    }

    public int MenuId
    {
        get
        {
            // Returns 0 before InitValue has supplied data.
            return (null == m_MenuData ? 0 : m_MenuData.m_MenuId);
        }
    }

    public GameObject MenuGo
    {
        get
        {
            return m_Go;
        }
    }

}
