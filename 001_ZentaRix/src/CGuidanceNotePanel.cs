/*
 * Help window with two linked lists: help groups, and the topics of the chosen group. OnShow can
 * preselect a group through HelperManager, then fills both lists. It then subscribes to
 * GERefreshHelpList so that later group choices rebuild the topic list. The selected group and
 * topic indices live in HelperManager, which both lists read when scrolling and highlighting.
 * OnClose drops the subscription again.
 */
using UnityEngine;
using System.Collections.Generic;
using T3GameClient;
using Common;

public class CGuidanceNotePanel : GameUIPanelBase
{
    #region member
    public UIButton m_CloseBtn;
    public UIButton m_GmBtn;
    public UIListView m_HelpGroupList;
    public UIListView m_HelpList;
    public UILabel m_InfoLabel;
    public GameObject m_NoGuidanceNote;

    /// <summary>
    /// Tracks whether PlushHelpListView is registered, so repeated shows or closes never add or
    /// remove it twice.
    /// </summary>
    private bool mEveListen = false;
    #endregion

    #region method
    public override void OnReflectionInit()
    {
        base.OnStart();

        if(null != m_CloseBtn)
        {
            EventDelegate.Set(m_CloseBtn.onClick, OnClickCloseBtn);
        }

        if (null != m_GmBtn)
        {
            EventDelegate.Set(m_GmBtn.onClick, OnClickGmBtn);
        }

        if(null != m_NoGuidanceNote)
        {
            m_NoGuidanceNote.gameObject.SetActive(false);
        }
    }

    public override void OnShow(object showParam = null)
    {
        // An optional list whose first entry is parsed as the group index to preselect, with the
        // topic index reset to 0; a missing or unparsable entry keeps HelperManager's previous
        // selection.
        List<string> list = showParam as List<string>;
        if (null != list && list.Count > 0)
        {
            int curSelIndex = 0;
            int curIndex = 0;
            if (int.TryParse(list[0], out curSelIndex))
            {
                T3GameClient.Singleton<HelperManager>.GetInstance().SetCurSelHelpInfo(curSelIndex, curIndex);
            }
        }
        PlushHelpGroupListView();
        // The topic list is filled here directly, with no event; later rebuilds arrive through
        // GERefreshHelpList.
        PlushHelpListView(null);

        SetEventListen(true);
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

    public override void OnRemove()
    {
        m_HelpGroupList = null;
        m_HelpList = null;
        m_CloseBtn = null;

        m_InfoLabel = null;
        m_NoGuidanceNote = null;
    }

    public override void GetRollbackdata(ref object data)
    {

    }

    void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }

        if (bListen)
        {
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GERefreshHelpList, PlushHelpListView);
            mEveListen = true;
        }
        else
        {
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GERefreshHelpList, PlushHelpListView);
            mEveListen = false;
        }
    }
    
    void PlushHelpGroupListView()
    {
        if(null == m_HelpGroupList)
        {
            return;
        }

        m_HelpGroupList.Clear();

        List<CHelpGroupCfg> mCurHelpGroupList = T3GameClient.Singleton<HelperManager>.GetInstance().GetHelpGroupCfgList();
        if(null == mCurHelpGroupList || mCurHelpGroupList.Count == 0)
        {
            return;
        }

        // Only the item count is passed; each HelpGroupItem reads its own group from HelperManager
        // by its index.
        m_HelpGroupList.AddItem<HelpGroupItem>(mCurHelpGroupList.Count, false);
        m_HelpGroupList.MoveTo(T3GameClient.Singleton<HelperManager>.GetInstance().m_CurSelHelpGroupIndex, true);
        m_HelpGroupList.SetSelectByIndex(T3GameClient.Singleton<HelperManager>.GetInstance().m_CurSelHelpGroupIndex);
    }

    void PlushHelpListView(ClientEvent eve)
    {
        if(null == m_HelpList)
        {
            return;
        }

        m_HelpList.Clear();

        CHelpGroupCfg mCurCHelpGroupCfg = T3GameClient.Singleton<HelperManager>.GetInstance().GetCurHelpGroup();
        // The empty state covers no current group, a missing topic list and an empty one; the hint
        // text is set only when the empty-state object exists.
        if (null == mCurCHelpGroupCfg || null == mCurCHelpGroupCfg.m_HelpInfoList || mCurCHelpGroupCfg.m_HelpInfoList.Count == 0)
        {
            if(null != m_NoGuidanceNote)
            {
                m_NoGuidanceNote.gameObject.SetActive(true);

                if(null != m_InfoLabel)
                {
                    m_InfoLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("NoGuidanceNote");
                }
            }
            return;
        }

        if(null != m_NoGuidanceNote)
        {
            m_NoGuidanceNote.gameObject.SetActive(false);
        }

        // Scrolls to and highlights the stored topic index, which HelpGroupItem resets to 0
        // whenever a group is chosen.
        m_HelpList.AddItem<HelpItem>(mCurCHelpGroupCfg.m_HelpInfoList.Count, false);
        m_HelpList.MoveTo(T3GameClient.Singleton<HelperManager>.GetInstance().m_CurSelHelpIndex, true);
        m_HelpList.SetSelectByIndex(T3GameClient.Singleton<HelperManager>.GetInstance().m_CurSelHelpIndex);

    }

    void OnClickCloseBtn()
    {
        if(null != GameUIManager.instance)
        {
            GameUIManager.instance.CloseWindowToRollback("guidance_note_panel");
        }
    }

    void OnClickGmBtn()
    {
        T3GameClient.Singleton<T3GMManager>.GetInstance().ShowGmPanel();
    }
    #endregion
}
