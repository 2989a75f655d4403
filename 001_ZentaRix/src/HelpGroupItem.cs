/*
 * List entry for one help group. OnInitItem copies the group at its index from HelperManager into
 * a private CHelpGroupCfg, filtering or reordering the topics by the player's level, and sets the
 * title, icon and unselected background. When the entry sits at the list's selected index, it
 * selects itself. Selecting makes the filtered copy HelperManager's current group, resets the
 * topic index to 0, and raises GERefreshHelpList so the topic list rebuilds from that copy.
 */
using UnityEngine;
using System.Collections.Generic;
using T3GameClient;
using Common;

internal class HelpGroupItem : UIListItem
{
    #region enum
    private const string c_Select = "xuanzhong";
    private const string c_NoSelect = "weixuanzhong";
    #endregion

    #region member variable
    private UILabel m_TitleLabel;
    private UISprite m_IconSprite;
    private UISprite m_SelectBg;
    private UIButton m_SelBtn;
    private CHelpGroupCfg m_HelpGroupInfo;
    /// <summary>
    /// Created with the entry; OnDestroy clears it and sets it to null.
    /// </summary>
    private UIIconBaseEx m_HelpIcon = new UIIconBaseEx();
    #endregion

    void Awake()
    {
        m_TitleLabel = ObjectCommon.GetChildUILabel(gameObject, "name");
        m_IconSprite = ObjectCommon.GetChildUISprite(gameObject, "icon");
        m_HelpIcon.SetSprite(m_IconSprite);
        m_SelectBg = ObjectCommon.GetChildUISprite(gameObject, "bg");

        m_SelBtn = gameObject.GetComponent<UIButton>();
        if(null != m_SelBtn)
        {
            EventDelegate.Set(m_SelBtn.onClick, OnClickSelBtn);
        }
    }

    public override void OnInitItem()
    {
        List<CHelpGroupCfg> mCurHelpGroupList = T3GameClient.Singleton<HelperManager>.GetInstance().GetHelpGroupCfgList();
        if (null == mCurHelpGroupList)
        {
            return;
        }

        if(mIndex < 0 || mIndex >= mCurHelpGroupList.Count)
        {
            return;
        }

        // The background is reset before the null check on the group, so a reused entry does not
        // keep the selected look from an earlier index.
        if(null != m_SelectBg)
        {
            m_SelectBg.spriteName = c_NoSelect;
        }

        if (null == mCurHelpGroupList[mIndex])
        {
            return;
        }

        // The copy is created once per entry and overwritten on each init, so after selection
        // HelperManager holds this same object.
        if(null == m_HelpGroupInfo)
        {
            m_HelpGroupInfo = new CHelpGroupCfg();
            m_HelpGroupInfo.m_HelpInfoList = new List<CHelpInfo>();
        }
        m_HelpGroupInfo.m_Type = mCurHelpGroupList[mIndex].m_Type;
        m_HelpGroupInfo.m_Title = mCurHelpGroupList[mIndex].m_Title;
        m_HelpGroupInfo.m_AtlasName = mCurHelpGroupList[mIndex].m_AtlasName;
        m_HelpGroupInfo.m_SpriteName = mCurHelpGroupList[mIndex].m_SpriteName;

        m_HelpGroupInfo.m_Type = mCurHelpGroupList[mIndex].m_Type;
        UserEntity userEnity = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
        int userLevel = 0;
        if (null != userEnity)
        {
            userLevel = userEnity.GetLevelValue();
        }

        // Type 0 groups drop a type-1 topic when HelperManager says it should not be shown or when
        // its level is above the player's; other topics are kept whatever their level.
        if (mCurHelpGroupList[mIndex].m_Type == 0)
        {
            m_HelpGroupInfo.m_HelpInfoList.Clear();
            if (null != m_HelpGroupInfo.m_HelpInfoList && null != mCurHelpGroupList[mIndex].m_HelpInfoList)
            {
                m_HelpGroupInfo.m_HelpInfoList.Clear();
                for (int i = 0; i < mCurHelpGroupList[mIndex].m_HelpInfoList.Count; i++)
                {
                    if (null == mCurHelpGroupList[mIndex].m_HelpInfoList[i])
                    {
                        continue;
                    }
                    if (mCurHelpGroupList[mIndex].m_HelpInfoList[i].m_Type == 1 && !T3GameClient.Singleton<HelperManager>.GetInstance().IsShowDynamicHelp(mCurHelpGroupList[mIndex].m_HelpInfoList[i].m_ID))
                    {
                        continue;
                    }
                    if (mCurHelpGroupList[mIndex].m_HelpInfoList[i].m_Type == 1 && mCurHelpGroupList[mIndex].m_HelpInfoList[i].m_Level > userLevel)
                    {
                        continue;
                    }
                    m_HelpGroupInfo.m_HelpInfoList.Add(mCurHelpGroupList[mIndex].m_HelpInfoList[i]);
                    
                }
            }
        }
        else if (null != m_HelpGroupInfo.m_HelpInfoList && null != mCurHelpGroupList[mIndex].m_HelpInfoList)
        {
            // Other group types keep every topic but reorder them: first those at or below the
            // player's level, then the rest, each part in its original order. Example: levels 5,
            // 30, 10 with the player at 12 become 5, 10, 30.
            m_HelpGroupInfo.m_HelpInfoList.Clear();
            for (int i = 0; i < mCurHelpGroupList[mIndex].m_HelpInfoList.Count; i++)
            {
                if (null == mCurHelpGroupList[mIndex].m_HelpInfoList[i])
                {
                    continue;
                }
                if (mCurHelpGroupList[mIndex].m_HelpInfoList[i].m_Level <= userLevel)
                {
                    m_HelpGroupInfo.m_HelpInfoList.Add(mCurHelpGroupList[mIndex].m_HelpInfoList[i]);
                }
            }
            for (int i = 0; i < mCurHelpGroupList[mIndex].m_HelpInfoList.Count; i++)
            {
                if (null == mCurHelpGroupList[mIndex].m_HelpInfoList[i])
                {
                    continue;
                }
                if (mCurHelpGroupList[mIndex].m_HelpInfoList[i].m_Level > userLevel)
                {
                    m_HelpGroupInfo.m_HelpInfoList.Add(mCurHelpGroupList[mIndex].m_HelpInfoList[i]);
                }
            }
        }
        else
        {
            // The group has no topic list, so the private copy is left with no topics.
            m_HelpGroupInfo.m_HelpInfoList.Clear();
        }

        if(null != m_TitleLabel && null != m_HelpGroupInfo)
        {
            m_TitleLabel.text = m_HelpGroupInfo.m_Title;
        }
        

        m_HelpIcon.SetIcon(m_HelpGroupInfo.m_AtlasName, m_HelpGroupInfo.m_SpriteName, DefaultIconType.DIT_Item);

        // Selecting during init publishes the filtered copy and refreshes the topic list without
        // needing a click.
        if (mIndex == mSelectIndex)
        {
            OnClickSelBtn();
        }
    }

    public override void SetSelect(bool state)
    {
        if (null != m_SelectBg)
        {
            if (state)
            {
                m_SelectBg.spriteName = c_Select;
            }
            else
            {
                m_SelectBg.spriteName = c_NoSelect;
            }
        }
    }

    void OnDestroy()
    {
        if (m_HelpIcon != null)
        {
            m_HelpIcon.Clear();
            m_HelpIcon = null;
        }
    }

    #region event func
    public void OnClickSelBtn()
    {
        // Without a built copy there is nothing to publish, so a click on an entry that never
        // initialized does nothing.
        if (null == listView || null == m_HelpGroupInfo)
        {
            return;
        }

        listView.SetSelectByIndex(index);
        T3GameClient.Singleton<HelperManager>.GetInstance().SetCurHelpGroup(m_HelpGroupInfo);
        T3GameClient.Singleton<HelperManager>.GetInstance().m_CurSelHelpGroupIndex = index;
        T3GameClient.Singleton<HelperManager>.GetInstance().m_CurSelHelpIndex = 0;
        // Raised after the indices are stored, so the topic panel's handler reads the new group
        // and topic index.
        T3GameClient.Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshHelpList);
    }
    #endregion
}
