/*
 * Lists the guild skills that can be studied and shows the guild's money. On show, PlushSkillList
 * rebuilds the list view with one SkillStudyItem row for each entry of
 * GuildManager.GetSkillStudyList and keeps that list in m_SkillStudyList, so row index i matches
 * entry i. While the panel is open, three guild events are handled. A study result and a cooldown
 * update each redraw the one row whose secial_id matches the response. A study-info update redraws
 * every row.
 */
using UnityEngine;

using System.Collections.Generic;
using T3GameClient;
using ZentaRix;
class CGuildSkillResearchPanel : GameUIPanelBase
{
    private UIListView m_SkillList = null;
    /// <summary>
    /// Kept in the same order as the list view rows; the event handlers search it to find which row
    /// index to redraw.
    /// </summary>
    private List<PBSkillStudyCfg> m_SkillStudyList = null;
    UISlicedSprite m_AvaterSp = null;
    UILabel mMyNum = null;
    /// <summary>
    /// Guards SetEventListen so the three handlers are added or removed only once for each open and
    /// close.
    /// </summary>
    bool mEveListen = false;
    void Awake()
    {
        GameObject panel = ObjectCommon.GetChild(this.gameObject, "Anchor/Window", false);
        if (panel != null)
        {
            m_SkillList = ObjectCommon.GetChildUIListView(panel,"list/ListView");

            UIButton btn0 = ObjectCommon.GetChildUIButton(panel, "btn0");
            if (btn0 != null)
            {
                EventDelegate.Set(btn0.onClick, OnClickClosetn);
            }

            m_AvaterSp = ObjectCommon.GetChildUISlicedSprite(panel, "bg0");

            // Label showing the guild's money, from m_MyGuildDetail.guild_money, whenever the
            // detail is loaded.
            mMyNum = ObjectCommon.GetChildUILabel(panel, "$l2_1");
        }
    }

    public override void OnShow(object showParam = null)
    {
        PlushSkillList();
        SetEventListen(true);
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

    public override void OnRemove()
    {
        m_SkillList = null;
        m_SkillStudyList = null;
        m_AvaterSp = null;
    }

    public override void GetRollbackdata(ref object data)
    {
    }

    private void SetEventListen(bool bListen)
    {
        if (bListen == this.mEveListen)
            return;

        if (bListen)
        {
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEGuildSkillStudy, OnGuildSkillStudy);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEGuildSkillCDTime, OnGuildSkillCDTime);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEGuildSkillStudyInfo, OnGuildSkillStudyInfo);
            mEveListen = true;
        }
        else
        {
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEGuildSkillStudy, OnGuildSkillStudy);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEGuildSkillCDTime, OnGuildSkillCDTime);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEGuildSkillStudyInfo, OnGuildSkillStudyInfo);
            mEveListen = false;
        }
    }

    /// <summary>
    /// Clears the rows before adding new ones, so reopening the panel does not duplicate them. The
    /// rows are added with a count only, and row 0 is selected afterwards.
    /// </summary>
    public void PlushSkillList()
    {
        if (m_SkillList == null)
        {
            return;
        }

        m_SkillList.Clear();
        m_SkillStudyList = T3GameClient.Singleton<GuildManager>.GetInstance().GetSkillStudyList();

        m_SkillList.AddItem<SkillStudyItem>(m_SkillStudyList.Count, false);
        m_SkillList.SetSelectByIndex(0);

        if (mMyNum != null && T3GameClient.Singleton<GuildManager>.GetInstance().m_MyGuildDetail != null)
        {
            mMyNum.text = T3GameClient.Singleton<GuildManager>.GetInstance().m_MyGuildDetail.guild_money.ToString();
        }
    }

    void OnClickClosetn()
    {
        GameUIManager.instance.CloseWindowToRollback("guild_skill_research_panel");
    }

    /// <summary>
    /// Finds the first entry whose secial_id matches the response's skill_tower_level and redraws
    /// only that row. It then refreshes the money label from the cached detail. A null event, a
    /// null response or a missing list makes it return without doing anything.
    /// </summary>
    void OnGuildSkillStudy(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }

        PBSkillStudyResponse msg = eve.GetParameter<PBSkillStudyResponse>(0);
        if (msg == null || msg.skill_tower_level == null)
        {
            return;
        }

        if (m_SkillStudyList == null)
        {
            return;
        }

        for (int i = 0; i < m_SkillStudyList.Count; i++)
        {
            if (m_SkillStudyList[i] == null)
            {
                continue;
            }

            // The break means only the first matching row is redrawn if two entries share an id.
            if (m_SkillStudyList[i].secial_id == msg.skill_tower_level.secial_id)
            {
                m_SkillList.ChangeItem(i);
                break;
            }
        }

        if (mMyNum != null && T3GameClient.Singleton<GuildManager>.GetInstance().m_MyGuildDetail != null)
        {
            mMyNum.text = T3GameClient.Singleton<GuildManager>.GetInstance().m_MyGuildDetail.guild_money.ToString();
        }
    }

    /// <summary>
    /// Same row lookup as OnGuildSkillStudy for a cooldown response, but the money label is left
    /// alone.
    /// </summary>
    private void OnGuildSkillCDTime(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }

        PBSkillCDTimeResponse msg = eve.GetParameter<PBSkillCDTimeResponse>(0);
        if (msg == null || msg.skill_tower_level == null)
        {
            return;
        }

        if (m_SkillStudyList == null)
        {
            return;
        }

        for (int i = 0; i < m_SkillStudyList.Count; i++)
        {
            if (m_SkillStudyList[i] == null)
            {
                continue;
            }

            if (m_SkillStudyList[i].secial_id == msg.skill_tower_level.secial_id)
            {
                m_SkillList.ChangeItem(i);
                break;
            }
        }
    }

    /// <summary>
    /// Redraws all rows without reading the event, because this update is not tied to one skill.
    /// </summary>
    private void OnGuildSkillStudyInfo(ClientEvent eve)
    {
        if (m_SkillList != null)
        {
            m_SkillList.ChangeAllItem();
        }
    }
}
