/*
 * List entry for one help topic of HelperManager's current group, which HelpGroupItem fills with
 * its filtered copy. OnInitItem shows the title, text, required level and a star rating, and hides
 * the go button when the player's level is below the requirement. Selecting stores the topic index
 * in HelperManager. The go button parses the topic's link string into a client event with
 * parameters.
 */
using UnityEngine;
using T3GameClient;
using Common;

internal class HelpItem : UIListItem
{
    #region const
    private const int c_MaxStarNum = 3;
    #endregion

    #region member variable
    private UILabel m_TitleLabel;
    private UILabel m_TextLabel;
    private UILabel m_LevelLabel;
    private UIButton m_GoBtn;
    private UISprite[] m_StarSprite;
    private UISprite m_SelBgSprite;
    private UIButton m_SelBtn;
    private UISprite m_BgSprite;

    private CHelpInfo m_HelpInfo;
    #endregion

    #region method
    void Awake()
    {
        m_TitleLabel = ObjectCommon.GetChildUILabel(gameObject, "l0");
        m_TextLabel = ObjectCommon.GetChildUILabel(gameObject, "l1");
        m_LevelLabel = ObjectCommon.GetChildUILabel(gameObject, "l2");
        m_GoBtn = ObjectCommon.GetChildUIButton(gameObject, "btn");
        m_SelBgSprite = ObjectCommon.GetChildUISprite(gameObject, "select");
        m_BgSprite = ObjectCommon.GetChildUISprite(gameObject, "ss0");

        if (null != m_GoBtn)
        {
            EventDelegate.Set(m_GoBtn.onClick, OnClickGoBtn);
        }

        GameObject starObj = ObjectCommon.GetChild(gameObject, "star");
        if (null != starObj)
        {
            // The true flag includes inactive sprites, and a sprite on the star object itself is
            // also returned; all are switched on here, and only their sprite names change later.
            m_StarSprite = starObj.GetComponentsInChildren<UISprite>(true);
            if(null != m_StarSprite)
            {
                for (int i = 0; i < m_StarSprite.Length; i++)
                {
                    if (null == m_StarSprite[i])
                    {
                        continue;
                    }
                    m_StarSprite[i].gameObject.SetActive(true);
                }
            }
        }

        m_SelBtn = gameObject.GetComponent<UIButton>();
        if (null != m_SelBtn)
        {
            EventDelegate.Set(m_SelBtn.onClick, OnClickSelBtn);
        }
    }

    public override void OnInitItem()
    {
        CHelpGroupCfg mCurHelpGroupList = T3GameClient.Singleton<HelperManager>.GetInstance().GetCurHelpGroup();
        if (null == mCurHelpGroupList || null == mCurHelpGroupList.m_HelpInfoList)
        {
            return;
        }

        if (mIndex < 0 || mIndex >= mCurHelpGroupList.m_HelpInfoList.Count)
        {
            return;
        }

        // Topics come from the current group as filtered by HelpGroupItem, so indices match that
        // copy rather than the raw config.
        m_HelpInfo = mCurHelpGroupList.m_HelpInfoList[mIndex];
        if (null == m_HelpInfo)
        {
            return;
        }

        if (null != m_TitleLabel)
        {
            m_TitleLabel.text = m_HelpInfo.m_Title;
        }

        if (null != m_TextLabel)
        {
            m_TextLabel.text = m_HelpInfo.m_Desc;
        }

        if (null != m_LevelLabel)
        {
            m_LevelLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("needLevel"), m_HelpInfo.m_Level);
        }

        if (null != m_StarSprite)
        {
            for (int i = 0; i < m_StarSprite.Length; i++)
            {
                if (null == m_StarSprite[i])
                {
                    continue;
                }
                // The first m_Star sprites are filled and the rest empty: with three sprites and
                // m_Star 2, sprites 0 and 1 get xing1 and sprite 2 gets xing2.
                if (i < m_HelpInfo.m_Star)
                {
                    m_StarSprite[i].spriteName = "xing1";
                }
                else
                {
                    m_StarSprite[i].spriteName = "xing2";
                }
            }
        }

        UserEntity userEnity = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
        // Without a user entity, the level color and go button are not touched.
        if (null != userEnity)
        {
            // A topic above the player's level gets the lack color and no go button, so only
            // reachable topics can be launched.
            if (userEnity.GetLevelValue() < m_HelpInfo.m_Level)
            {
                if (null != m_LevelLabel)
                {
                    m_LevelLabel.color = PkgSetting.LackRed;
                }

                if (null != m_GoBtn)
                {
                    m_GoBtn.gameObject.SetActive(false);
                }
            }
            else
            {
                if (null != m_LevelLabel)
                {
                    m_LevelLabel.color = PkgSetting.MainText;
                }

                if (null != m_GoBtn)
                {
                    m_GoBtn.gameObject.SetActive(true);
                }
            }
        }

        // Re-stores the selected index in HelperManager; SetSelect below then gives every entry
        // its selected or unselected look.
        if (mIndex == mSelectIndex)
        {
            OnClickSelBtn();
        }
        
        if (null != mListView)
        {
            SetSelect((mIndex == mSelectIndex ? true : false));
        }
    }

    public override void SetSelect(bool state)
    {
        if(null != m_SelBgSprite)
        {
            m_SelBgSprite.gameObject.SetActive(state);
        }

        if(null != m_BgSprite)
        {
            if (state)
            {
                m_BgSprite.spriteName = "xuanzhong";
            }
            else
            {
                m_BgSprite.spriteName = "weixuanzhong";
            }
        }
    }
    #endregion

    #region event func
    public void OnClickSelBtn()
    {
        if (null == listView)
        {
            return;
        }

        listView.SetSelectByIndex(index);
        T3GameClient.Singleton<HelperManager>.GetInstance().m_CurSelHelpIndex = index;
    }

    void OnClickGoBtn()
    {
        if (null == m_HelpInfo || string.IsNullOrEmpty(m_HelpInfo.m_LinkEvent))
        {
            return;
        }
        // The index is stored before parsing, so the selection is remembered even if the link
        // turns out to be invalid.
        T3GameClient.Singleton<HelperManager>.GetInstance().m_CurSelHelpIndex = mIndex;
        // The link is colon-separated: an integer event ID first, then parameters. Example:
        // "40:a.creature:3" raises event 40 with the NPC alias for a.creature, followed by "3".
        string[] splitParam = m_HelpInfo.m_LinkEvent.Split(':');
        if (null == splitParam || splitParam.Length < 1 || string.IsNullOrEmpty(splitParam[0]))
        {
            return;
        }

        int eventID = 0;
        if (!int.TryParse(splitParam[0], out eventID))
        {
            return;
        }

        ClientEvent mCurEvent = T3GameClient.Singleton<ClientEventManager>.GetInstance().AddEvent((GameEventID)eventID);
        if (null != mCurEvent)
        {
            for (int i = 1; i < splitParam.Length; i++)
            {
                // A parameter naming a creature sheet is replaced by that NPC's alias ID; if the
                // sheet is not found, the name is passed unchanged.
                if (splitParam[i].Contains(".creature"))
                {
                    var dataTemp = T3GameClient.Singleton<SheetManager>.GetInstance().GetNpcSheet(splitParam[i]);
                    if (null != dataTemp && null != dataTemp.sheetID)
                    {
                        var aliasIdTemp = T3GameClient.Singleton<NPCManager>.GetInstance().GetNPCAliasBySheetId(dataTemp.sheetID.ID);
                        splitParam[i] = aliasIdTemp.ToString();
                    }
                }
                mCurEvent.AddParameter(splitParam[i]);
            }
        }
    }
    #endregion
}
