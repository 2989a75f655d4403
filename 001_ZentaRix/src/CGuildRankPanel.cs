/*
 * Shows the guild ranking window, with one tab for battle power and one for score. The chosen
 * ranking lives in GuildManager's m_GuildRankType, which is shared state. The tab handlers write
 * it, OnShow reads it to press the matching tab, and each RankItem row reads it to pick which
 * figure to print. PlushRankList stops any fill still in progress, clears the list and starts the
 * UpdatRankList coroutine. UpdatRankList adds rows one frame at a time and then scrolls the list
 * back to the top.
 */
using System.Collections;
using System.Collections.Generic;
using Common;
using ZentaRix;
using T3GameClient;
using UnityEngine;
using GuildRankType = GuildManager.GuildRankType;


class CGuildRankPanel : GameUIPanelBase
{
    /// <summary>
    /// List view that UpdatRankList fills with RankItem rows.
    /// </summary>
    private ExUIListViewTest m_RankList = null;
    /// <summary>
    /// Records whether the panel counts as listening, so SetEventListen can skip repeated calls
    /// with the same state.
    /// </summary>
    private bool mEveListen = false;
    private ExUITab m_BattleTab = null;
    private ExUITab m_ScoreTab = null;

    void Awake()
    {
        GameObject obj = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (obj == null)
        {
            return;
        }

        m_RankList = ObjectCommon.GetChildExUIListViewTest(obj, "TabList/sv/ExUIGrid/ExUIDragPanelContents/lv1");
       
        UIButton onlyApplyBtn = ObjectCommon.GetChildUIButton(obj, "group0/Btn0");
        if (onlyApplyBtn != null)
        {
            EventDelegate.Set(onlyApplyBtn.onClick, OnClickCloseBtn);
        }

        m_BattleTab = ObjectCommon.GetChildExUITab(obj, "group0/Tab0");
        if (m_BattleTab != null)
        {
            // The battle tab starts unpressed; OnShow presses the right tab once the stored rank
            // type is known.
            m_BattleTab.pressed = false;
            m_BattleTab.OnClickHandler = OnTabBattleClicked;
        }

        m_ScoreTab = ObjectCommon.GetChildExUITab(obj, "group0/Tab1");
        if (m_ScoreTab != null)
        {
            m_ScoreTab.OnClickHandler = OnTabScoreClicked;
        }
    }


    public override void OnShow(object showParam = null)
    {
        // The tab shown depends on the rank type left in GuildManager by the last tab click. Any
        // other value presses no tab and does not refresh the list.
        switch ( T3GameClient.Singleton<GuildManager>.GetInstance().m_GuildRankType )
        {
            case GuildRankType.GRT_Battle:
                {
                    if( m_BattleTab != null )
                    {
                        m_BattleTab.OnTab();
                    }
                    PlushRankList();
                }
                break;
            case GuildRankType.GRT_Score:
                {
                    if( m_ScoreTab != null )
                    {
                        m_ScoreTab.OnTab();
                    }
                    PlushRankList();
                }
                break;
            default:
                break;
        }
        SetEventListen(true);
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

    public override void OnRemove()
    {
        m_RankList = null;
        m_BattleTab = null;
        m_ScoreTab = null;
    }

    public override void GetRollbackdata(ref object data)
    {

    }

    //添加事件监听
    private void SetEventListen(bool bListen)
    {
        // Returns early when the requested state equals the current one, so repeated OnShow or
        // OnClose calls change nothing.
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

    /// <summary>
    /// 刷新排行列表 
    /// </summary>
    public void PlushRankList()
    {
        // StopCoroutine with a string name only stops coroutines started by that same name. That
        // is why the StartCoroutine call below also passes the name as a string; a rebuild that is
        // still running is cancelled before a new one starts.
        StopCoroutine("UpdatRankList");

        if (m_RankList == null)
        {
            return;
        }
        // Clears old rows at once, so the list is empty even when the coroutine stops early.
        m_RankList.Clear();

        {
            StartCoroutine("UpdatRankList");
        }
    }

    /// <summary>
    /// 异步刷新排行列表 
    /// </summary>
    public IEnumerator UpdatRankList()
    {
        // The coroutine checks for the list again because it may resume after OnRemove has cleared
        // the field.
        if (m_RankList == null)
        {
            yield break;
        }

        m_RankList.Clear();
        List<PBGuildSummary> m_guildInfoList = new List<PBGuildSummary>();
        int nUIItemCount = m_guildInfoList.Count;
        for (int i = 0; i < nUIItemCount; ++i)
        {
            // Null entries are skipped without adding a row, so row positions can be fewer than
            // entries.
            if (m_guildInfoList[i] == null)
            {
                continue;
            }
            //给工会排行添加元素
            RankItem rank = m_RankList.AddElmToList<RankItem>();
            if (rank == null)
            {
                continue;
            }
            // Passes the current shared rank type, so a row shows power or score to match the
            // active tab.
            rank.SetRankItem(m_guildInfoList[i], T3GameClient.Singleton<GuildManager>.GetInstance().m_GuildRankType);
            // Yielding after each row spreads the row creation over frames, one row per frame,
            // instead of blocking one frame.
            yield return 1;
        }
        // Scrolls to the top only after the last row has been added.
        m_RankList.Move2Top();
    }

    /* Event */
    void OnClickCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("guild_rank_panel");
    }

    private void OnTabBattleClicked(ExUIWidget sender)
    {
        // The type is stored before the refresh because the rebuild reads it back from
        // GuildManager.
        T3GameClient.Singleton<GuildManager>.GetInstance().m_GuildRankType = GuildRankType.GRT_Battle;
        PlushRankList();

    }

    private void OnTabScoreClicked(ExUIWidget sender)
    {
        T3GameClient.Singleton<GuildManager>.GetInstance().m_GuildRankType = GuildRankType.GRT_Score;
        PlushRankList();
    }

    
}
