/*
 * Lists the player's guild members, without the leader, for a leader-change screen.
 * PlushMemberApplyList copies GuildManager's member list into m_PBGuildMemberList, skipping null
 * entries and the leader, and sorts it with GuildMemberSorting. It then restarts a coroutine that
 * adds one PresidentChangeItem per frame. The list is rebuilt on OnShow and, while the panel is
 * shown, on GEGuildApplyConfirm or GEGuildApplicants events.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZentaRix;
using Common;
using T3GameClient;

class CGuildPresidentChangePanel : GameUIPanelBase
{
    private ExUIListViewTest m_MemberList = null;                           //成员列表

    private bool mEveListen = false;

    /// <summary>
    /// Filtered and sorted copy that the coroutine reads; each refresh replaces it with the list
    /// returned by the sorting call.
    /// </summary>
    private List<PBGuildMember> m_PBGuildMemberList = new List<PBGuildMember>(); 

    void Awake()
    {
        GameObject windowNode = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (windowNode != null)
        {
            m_MemberList = ObjectCommon.GetChildExUIListViewTest(windowNode, "List/sv/ExUIGrid/ExUIDragPanelContents/lv1");
        }
    }

    public override void OnShow(object showParam = null)
    {
        PlushMemberApplyList();
        SetEventListen(true);
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

    public override void OnRemove()
    {
        m_MemberList = null;
    }

    public override void GetRollbackdata(ref object data)
    {

    }

    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }
        if (bListen)
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildApplyConfirm, GuildApplyConfirm);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildApplicants, ObtainApplyEnent);
            mEveListen = true;
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildApplyConfirm, GuildApplyConfirm);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildApplicants, ObtainApplyEnent);
            mEveListen = false;
        }
    }

    /// <summary>
    /// 申请列表
    /// </summary>
    public void PlushMemberApplyList()
    {
        // If the manager has no member list, the previous filtered list and the view are kept as
        // they are.
        if (Singleton<GuildManager>.GetInstance().m_MyGuildMemberList == null)
        {
            return;
        }

        m_PBGuildMemberList.Clear();
        for (int i = 0; i < Singleton<GuildManager>.GetInstance().m_MyGuildMemberList.Count; i++)
        {
            if (Singleton<GuildManager>.GetInstance().m_MyGuildMemberList[i] == null)
            {
                continue;
            }
            PBGuildMember tmep = Singleton<GuildManager>.GetInstance().m_MyGuildMemberList[i];
            // Leader entries are skipped, so the leader never gets a row here.
            if (tmep.post == PBEGuildMemberPost.eGMP_Leader)
            {
                continue;
            }
            m_PBGuildMemberList.Add(tmep);
        }

        m_PBGuildMemberList = Singleton<GuildManager>.GetInstance().GuildMemberSorting(m_PBGuildMemberList);

        // Stopping by name first means a refresh during an earlier fill ends that run, instead of
        // letting two coroutines add rows to the same view.
        StopCoroutine("UpdateMemberApplyList");
        if (m_MemberList == null)
        {
            return;
        }
        m_MemberList.Clear();
        // Started by name, so the StopCoroutine call above, which uses the same name, can find it
        // on the next refresh.
        StartCoroutine("UpdateMemberApplyList");
    }
    //改变帮会成员列表中
    IEnumerator UpdateMemberApplyList()
    {
        if (m_MemberList == null)
        {
            yield break;
        }
        // Clears again so the view only holds rows added by this run.
        m_MemberList.Clear();

        int nUIItemCount = m_PBGuildMemberList.Count;
        for (int i = 0; i < nUIItemCount; i++)
        {
            if (m_PBGuildMemberList[i] == null)
            {
                continue;
            }

            PresidentChangeItem memberItem = m_MemberList.AddElmToList<PresidentChangeItem>();
            if (memberItem == null)
            {
                continue;
            }

            memberItem.SetMemberApplyItem(m_PBGuildMemberList[i]);
            // Spreads item creation over frames: with 20 members the list fills over 20 frames
            // instead of in one.
            yield return 1;         //等一帧
        }
        // Runs only after the last row has been added, scrolling the view back to the top.
        m_MemberList.Move2Top();
    }


    public void GuildApplyConfirm(ClientEvent eve)
    {
        PlushMemberApplyList();
    }

    public void ObtainApplyEnent(ClientEvent eve)
    {
        PlushMemberApplyList();
    }
}
