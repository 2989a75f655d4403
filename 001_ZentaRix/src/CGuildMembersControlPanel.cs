/*
 * Lets a guild leader or vice leader select members and then kick them, demote them to normal
 * member, or appoint them vice leader. Each refresh updates the member count label and shows or
 * hides the post buttons by the viewer's own post. It then filters and sorts the roster into
 * m_PBGuildMemberList, and a coroutine adds one MemberControlItem row per frame. Ticking a row's
 * checkbox calls OnClickMember, which keeps the selection in m_PBMemberList, and the three action
 * buttons send the selected char_ids. Roster events trigger a refresh, and a leader change closes
 * the window.
 */
using System.Collections;
using System.Collections.Generic;
using Common;
using ZentaRix;
using ProtoBuf;
using T3GameClient;
using LorvoNor;
using GalsaTix;
using UnityEngine;


/// <summary>
/// 帮会管理界面
/// </summary>
class CGuildMembersControlPanel : GameUIPanelBase
{
	/// <summary>
	/// 帮派人员信息
	/// </summary>
	List<PBGuildMember> m_PBMemberList = new List<PBGuildMember>();

    /// <summary>
    /// Holds the rows to display after the post filter and sorting. The fill coroutine reads this
    /// list, while m_PBMemberList holds only the ticked members.
    /// </summary>
    private List<PBGuildMember> m_PBGuildMemberList = new List<PBGuildMember>();
	// 帮会管理列表
    ExUIListViewTest m_MemberList = null;

	// 普通帮众
	UIButton m_NormalBtn = null;

	// 副座
	UIButton m_ViceLeaderBtn = null;

	// 帮众数量
	UILabel m_Num = null;

	/// <summary>
	/// Records whether the handlers are registered, so registration and removal each happen only
	/// once per state change.
	/// </summary>
	bool mEveListen = false;


	#region 组件
	private void Awake()
	{
		UIButton thKickoutBtn = null;
        
		// 获取Window界面
		GameObject thWindow = ObjectCommon.GetChild(gameObject, "Anchor/Window");
		if (thWindow != null)
		{
			// 获取帮众数量
			m_Num = ObjectCommon.GetChildUILabel(thWindow, "group0/Label");

			// 获取帮众列表
            m_MemberList = ObjectCommon.GetChildExUIListViewTest(thWindow, "List/sv/ExUIGrid/ExUIDragPanelContents/lv1");

			// 获取踢出按钮
			thKickoutBtn = ObjectCommon.GetChildUIButton(thWindow, "Btn1");
			if (thKickoutBtn != null)
			{
				// 监听踢出按钮事件
				EventDelegate.Set(thKickoutBtn.onClick, OnClickKickOutBtn);
			}

			// 获取降为帮众按钮
			m_NormalBtn = ObjectCommon.GetChildUIButton(thWindow, "Btn2");
			if (m_NormalBtn != null)
			{
				// 监听降为帮众按钮事件
				EventDelegate.Set(m_NormalBtn.onClick, OnClickNormalBtn);
			}

			// 获取任命副座按钮
			m_ViceLeaderBtn = ObjectCommon.GetChildUIButton(thWindow, "Btn3");
			if (m_ViceLeaderBtn != null)
			{
				// 监听任命副座按钮事件
				EventDelegate.Set(m_ViceLeaderBtn.onClick, OnClickViceBtn);
			}
		}

	}
	#endregion

	#region 继承方法
	public override void OnShow(object showParam = null)
	{ 
		// Refreshes from the data GuildManager already holds, then subscribes so later roster
		// changes refresh again.
		PlushMemberControlList();
		// 监听事件
		SetEventListen(true);
	}

	public override void OnClose()
	{
		SetEventListen(false);
	}

	public override void OnRemove()
	{
		// 清理数据
		m_MemberList = null;
		m_NormalBtn = null;
		m_ViceLeaderBtn = null;
		m_Num = null;
		m_PBMemberList.Clear();
        m_PBGuildMemberList.Clear();
	}

	public override void GetRollbackdata(ref object data)
	{

	}
	#endregion

	private void SetEventListen(bool bListen)
	{
		if (bListen == mEveListen)
		{
			return;
		}

		if (bListen)
		{
			// 监听事件
			Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GESLeaderChange, new ClientEventManager.VoidDelegate(GuildLeaderChange));
			Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEMemberPostChange, new ClientEventManager.VoidDelegate(GuildMemberPostChange));
			Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEKickOutMember, new ClientEventManager.VoidDelegate(KickOutMember));
			// A member list response is routed to KickOutMember because that handler only calls
			// PlushMemberControlList, so any fresh roster redraws the panel.
			Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildMemberListResponse, new ClientEventManager.VoidDelegate(KickOutMember));


			mEveListen = true;
		}
		else
		{
			// 解除监听事件
			Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GESLeaderChange, new ClientEventManager.VoidDelegate(GuildLeaderChange));
			Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEMemberPostChange, new ClientEventManager.VoidDelegate(GuildMemberPostChange));
			Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEKickOutMember, new ClientEventManager.VoidDelegate(KickOutMember));
			Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildMemberListResponse, new ClientEventManager.VoidDelegate(KickOutMember));

			mEveListen = false;
		}
	}

	/// <summary>
	/// 帮众管理界面刷新
	/// </summary>
	public void PlushMemberControlList()
	{
		// Unity cannot start a coroutine on an inactive GameObject, so a refresh while hidden is
		// skipped and the next OnShow rebuilds instead.
		if (!gameObject.activeSelf)
		{
			return;
		}

		if (m_MemberList == null)
		{
			return;
		}

		if (Singleton<GuildManager>.GetInstance().m_MyGuildMemberList == null)
		{
			return;
		}

		if (Singleton<GuildManager>.GetInstance().m_MyGuildMember == null)
		{
			return;
		}

		if (m_Num != null)
		{
			// Produces "<guildmember text>:member_num/max_member", for example the label followed
			// by ":18/30".
			m_Num.text = string.Format("{0}:{1}/{2}", StringManagerParser.instance().GetStaticStringVal("guildmember"), Singleton<GuildManager>.GetInstance().m_MyGuildSummary.member_num, Singleton<GuildManager>.GetInstance().m_MyGuildSummary.max_member);
		}

		// A leader gets the demote and appoint-vice buttons and a vice leader has them hidden. For
		// any other post their active state is left as it was.
		if (Singleton<GuildManager>.GetInstance().m_MyGuildMember.post == PBEGuildMemberPost.eGMP_Leader)
		{
			if (m_NormalBtn != null)
			{
				m_NormalBtn.gameObject.SetActive(true);
			}
			if (m_ViceLeaderBtn != null)
			{
				m_ViceLeaderBtn.gameObject.SetActive(true);
			}
		}
		else if (Singleton<GuildManager>.GetInstance().m_MyGuildMember.post == PBEGuildMemberPost.eGMP_ViceLeader)
		{
			if (m_NormalBtn != null)
			{
				m_NormalBtn.gameObject.SetActive(false);
			}
			if (m_ViceLeaderBtn != null)
			{
				m_ViceLeaderBtn.gameObject.SetActive(false);
			}
		}
        // The selection is emptied together with the rows, because the rows are recreated
        // unchecked and an old selection would send ids for members that no longer appear ticked.
        m_PBMemberList.Clear();
        m_PBGuildMemberList.Clear();
		for (int thIndex = 0; thIndex < Singleton<GuildManager>.GetInstance().m_MyGuildMemberList.Count;thIndex++)
		{
            if (Singleton<GuildManager>.GetInstance().m_MyGuildMemberList[thIndex] == null)
            {
                continue;
            }

            PBGuildMember thMember = Singleton<GuildManager>.GetInstance().m_MyGuildMemberList[thIndex];

			
			// A leader does not see leader entries, which includes their own. A vice leader sees
			// neither leaders nor vice leaders. For example, with 1 leader, 2 vices and 10 normal
			// members, the leader sees 12 rows and a vice sees 10, while other posts see all 13.
			if (Singleton<GuildManager>.GetInstance().m_MyGuildMember.post == PBEGuildMemberPost.eGMP_Leader
				&& thMember.post == PBEGuildMemberPost.eGMP_Leader)
			{
				continue;
			}

			if (Singleton<GuildManager>.GetInstance().m_MyGuildMember.post == PBEGuildMemberPost.eGMP_ViceLeader
				&& (thMember.post == PBEGuildMemberPost.eGMP_Leader || thMember.post == PBEGuildMemberPost.eGMP_ViceLeader))
			{
				continue;
			}

            m_PBGuildMemberList.Add(thMember);
		}
        // GuildMemberSorting returns a list that replaces the field, and the coroutine reads the
        // replaced field.
        m_PBGuildMemberList = Singleton<GuildManager>.GetInstance().GuildMemberSorting(m_PBGuildMemberList);
        // Stops a fill that may still be adding rows from an earlier refresh, so two fills never
        // interleave. Stopping by name only affects coroutines started by name, as the one below
        // is.
        StopCoroutine("UpdateMemberControlList");
        if (m_MemberList == null)
            return;
        m_MemberList.Clear();
        StartCoroutine("UpdateMemberControlList");
    }

    private IEnumerator UpdateMemberControlList()
    {
        if (m_MemberList == null)
        {
            yield break;
        }
        // Clears again at the start of the coroutine so rows appended before the stop are not
        // kept.
        m_MemberList.Clear();
        int nUIItemCount = m_PBGuildMemberList.Count;
        for (int i = 0; i < nUIItemCount; i++)
        {
            if (m_PBGuildMemberList[i] == null)
            {
                continue; 
            }
            // Null member entries and failed row creations are skipped, so the row count can be
            // lower than nUIItemCount.
            MemberControlItem memberItem = m_MemberList.AddElmToList<MemberControlItem>();
            if (memberItem == null)
            {
                continue;
            }
            memberItem.SetMemberItem(m_PBGuildMemberList[i], OnClickMember);
            // Yielding after each row adds one row per frame. Move2Top runs only after every row
            // has been added.
            yield return 1;
        }
        m_MemberList.Move2Top();
    }
	#region 点击方法


	/// <summary>
	/// 踢出玩家
	/// </summary>
	void OnClickKickOutBtn()
	{
		// Sends the char_id of every ticked member. With nothing ticked, an empty list is still
		// sent.
		if (m_PBMemberList == null)
			return;

		List<ulong> thMemberId = new List<ulong>();
		for (int nIndex = 0; nIndex < m_PBMemberList.Count; nIndex++)
		{
			if (m_PBMemberList[nIndex] == null)
			{
				continue;
			}
			thMemberId.Add(m_PBMemberList[nIndex].char_id);
		}
		MsgGuild.SendKickoutRequest(thMemberId);
	}

	/// <summary>
	/// 降级帮众
	/// </summary>
	void OnClickNormalBtn()
	{
		if (m_PBMemberList == null)
			return;

		List<ulong> thMemberId = new List<ulong>();
		for (int nIndex = 0; nIndex < m_PBMemberList.Count; nIndex++)
		{
			if (m_PBMemberList[nIndex] == null)
			{
				continue;
			}
			thMemberId.Add(m_PBMemberList[nIndex].char_id);
		}
		// Builds the same id list as the kick button, but requests a post change to normal member.
		MsgGuild.SendMemberPostChangeRequest(thMemberId, PBEGuildMemberPost.eGMP_Normal);
	}

	/// <summary>
	/// 任命副座
	/// </summary>
	void OnClickViceBtn()
	{
		if (m_PBMemberList == null)
			return;

		List<ulong> thMemberId = new List<ulong>();
		for (int nIndex = 0; nIndex < m_PBMemberList.Count; nIndex++)
		{
            if (m_PBMemberList[nIndex] == null)
            {
                continue;
            }
			thMemberId.Add(m_PBMemberList[nIndex].char_id);
		}
		// Same id collection as above, requesting a change to vice leader.
		MsgGuild.SendMemberPostChangeRequest(thMemberId, PBEGuildMemberPost.eGMP_ViceLeader);
	}

	/// <summary>
	/// 选中指定成员
	/// </summary>
	/// <param name="member"></param>
	/// <param name="flag"></param>
    void OnClickMember(PBGuildMember member,bool flag)
	{
		if (member == null)
			return;

        if (flag)
        {
            bool haveAdd = false;
            for (int i = 0; i < m_PBMemberList.Count;i++)
            {
                if (m_PBMemberList[i] == null)
                {
                    continue;
                }
                if (m_PBMemberList[i].char_id == member.char_id)
                {
                    haveAdd = true;
                    break;
                }
                else
                {
                    continue;
                }
            }
            if (!haveAdd)
            {
                m_PBMemberList.Add(member);
            }
        }
        else
        {
            for (int i = 0; i < m_PBMemberList.Count; i++)
            {
                if (m_PBMemberList[i] == null)
                {
                    continue;
                }
                if (m_PBMemberList[i].char_id == member.char_id)
                {
                    m_PBMemberList.RemoveAt(i);
                    break;
                }
               
            }
        }
	}
	#endregion


	//做通知刷新
	public void PushViceChairMan(ClientEvent eve)
	{
		PlushMemberControlList();
	}
    //任命成员通知刷新
	public void GuildMemberPostChange(ClientEvent eve)
	{
		PlushMemberControlList();
	}
    //踢出玩家通知刷新
	public void KickOutMember(ClientEvent eve)
	{
        PlushMemberControlList();
	}
    //自动选择会长通知刷新
	public void GuildLeaderChange(ClientEvent eve)
	{
		// Unlike the other handlers, a leader change closes this window through the UI manager's
		// rollback path instead of refreshing it.
		GameUIManager.instance.CloseWindowToRollback("guild_members_control_panel");
	}
}
