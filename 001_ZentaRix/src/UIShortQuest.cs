using UnityEngine;
using System.Collections.Generic;
using Common;
using ZentaRix;
using T3GameClient;

/// <summary>
/// One row of the quest log list (task_panel): the title of entry mIndex of
/// QuestMgrEx.mCurTabList. Selecting the row shows that quest in the panel's detail pane
/// through GERefreshTaskUI.
/// </summary>
class UIShortQuest : UIListItem
{
    private UILabel m_TitleLabel;       //任务名称
    private GameObject m_SelectGo;      //选中标记

    private PBQuest m_Quest;

    void Awake()
    {
        m_TitleLabel = ObjectCommon.GetChildUILabel(gameObject, "name");
        m_SelectGo = ObjectCommon.GetChild(gameObject, "select", false);
        if (m_SelectGo != null)
        {
            m_SelectGo.SetActive(false);
        }
        UIEventListener.Get(gameObject).onClick = OnClickItem;
    }

    public override void OnInitItem()
    {
        m_Quest = GetQuest();
        if (m_Quest == null)
        {
            return;
        }
        if (m_TitleLabel != null)
        {
            m_TitleLabel.text = Singleton<StrMgrEx>.GetInstance().GetStr(m_Quest.quest_title);
        }
        // A recycled row takes the selection the list stored in it.
        SetSelect(mSelectIndex == mIndex);
    }

    /// <summary>
    /// Marks the row; a selected row sends its quest to the detail pane.
    /// </summary>
    public override void SetSelect(bool state)
    {
        if (m_SelectGo != null)
        {
            m_SelectGo.SetActive(state);
        }
        if (!state)
        {
            return;
        }
        PBQuest quest = GetQuest();
        if (quest == null)
        {
            return;
        }
        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshTaskUI);
        if (eve != null)
        {
            eve.AddParameter(quest);
        }
    }

    void OnClickItem(GameObject go)
    {
        if (mListView != null)
        {
            mListView.SetSelectByIndex(mIndex);
        }
    }

    private PBQuest GetQuest()
    {
        List<PBQuest> list = Singleton<QuestMgrEx>.GetInstance().mCurTabList;
        if (list == null || mIndex < 0 || mIndex >= list.Count)
        {
            return null;
        }
        return list[mIndex];
    }

    public override void Clear()
    {
        m_Quest = null;
        if (m_TitleLabel != null)
        {
            m_TitleLabel.text = string.Empty;
        }
    }
}
