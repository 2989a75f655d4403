/*
 * Shows the guild's pending join applications as a list of MemberApplyItem rows. Awake finds the
 * list view and a filter button; the button is hidden, but its label and click handler are still
 * set up. OnShow fills the list and subscribes to two events, and OnClose unsubscribes. Each
 * rebuild copies the non-null entries of GuildManager's applicant list into the static
 * m_GuildApplicantList, keeping only those whose combat power meets the guild's minimum while
 * m_PowerSift is on. The view then creates one row per kept entry, and each row reads its own
 * entry by index from that static list.
 */
using System.Collections.Generic;
using Common;
using ZentaRix;
using ProtoBuf;
using T3GameClient;
using LorvoNor;
using GalsaTix;
using UnityEngine;


/// <summary>
/// 帮会申请界面
/// </summary> 
class CGuildMemberApplyPanel : GameUIPanelBase
{

    /// <summary>
    /// 帮会申请列表
    /// </summary>
    UIListView m_ApplyList = null;

    /// <summary>
    /// 筛选文本
    /// </summary>
    UILabel m_SiftValue = null;

    /// <summary>
    /// While true, only applicants whose combat_power is at least the guild's limit_combat_power
    /// are listed. The filter button toggles it, and every rebuild reads it.
    /// </summary>
    bool m_PowerSift = false;

    /// <summary>
    /// Records whether the event handlers are registered, so SetEventListen never adds them twice
    /// and never removes handlers that were not added.
    /// </summary>
    bool mEveListen = false;

    /// <summary>
    /// Public and static because MemberApplyItem.OnInitItem reads each row's data from here by its
    /// index. The row count given to AddItem is taken from this list's Count, so the two stay the
    /// same length.
    /// </summary>
    public static List<PBGuildApplicant> m_GuildApplicantList = new List<PBGuildApplicant>();

    #region 组件

	void Awake()
	{
		UIButton thSiftBtn = null;
        
		// 获取Window界面
		GameObject thWindow = ObjectCommon.GetChild(gameObject, "Anchor/Window");
		if (thWindow != null)
		{
			// 获取申请列表
			m_ApplyList = ObjectCommon.GetChildComponent<UIListView>(thWindow, "listview/ListView");

			// 获取筛选按钮
            thSiftBtn = ObjectCommon.GetChildUIButton(thWindow, "group0/btn0");
			if (thSiftBtn != null)
			{
                // Only the button is hidden. The label text and the click handler below are still
                // assigned, so activating the button again is enough to make filtering usable.
                thSiftBtn.gameObject.SetActive(false); 
				m_SiftValue = ObjectCommon.GetChildUILabel(thSiftBtn.gameObject, "Label");
				if (m_SiftValue != null)
				{
					// The label names the action the next click performs: GuildPowerSift while the
					// filter is off, CancelPowerSift while it is on.
					if (m_PowerSift == false)
					{
						m_SiftValue.text = StringManagerParser.instance().GetStaticStringVal("GuildPowerSift");
					}
					else
					{
						m_SiftValue.text = StringManagerParser.instance().GetStaticStringVal("CancelPowerSift");
					}
				}

				// 监听筛选按钮事件
				EventDelegate.Set(thSiftBtn.onClick, OnClickPowerBtn);
			}
		}
	}
	#endregion

    #region 继承方法
    public override void OnShow(object showParam = null) 
    {
        // Rows are built from the GuildManager data already held, and later changes arrive through
        // the events subscribed next.
        PlushMemberApplyList(m_PowerSift);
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
		m_ApplyList = null;
		m_SiftValue = null;
        // Empties the shared static list so that rows created later cannot index applicants from
        // this panel's last rebuild.
        m_GuildApplicantList.Clear();
    }

    public override void GetRollbackdata(ref object data)
    {

    }
    #endregion

	private void SetEventListen(bool bListen)
	{
		// Returning early when the state already matches makes repeated OnShow or OnClose calls
		// harmless.
		if (bListen == mEveListen)
		{
			return;
		}

		if (bListen)
		{
			Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildApplyConfirm, new ClientEventManager.VoidDelegate(GuildApplyConfirm));
			Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildApplicants, new ClientEventManager.VoidDelegate(ObtainApplyEnent));
			mEveListen = true;
		}
		else
		{
			Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildApplyConfirm, new ClientEventManager.VoidDelegate(GuildApplyConfirm));
			Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildApplicants, new ClientEventManager.VoidDelegate(ObtainApplyEnent));
			mEveListen = false;
		}
	}

    /// <summary>
    /// 刷新申请列表
    /// </summary>
    public void PlushMemberApplyList(bool flag)
    {
		// The guild summary supplies limit_combat_power. Without it the method returns before
		// clearing, so the view keeps whatever rows it already had.
		PBGuildSummary thPBGuildSummary = Singleton<GuildManager>.GetInstance().m_MyGuildSummary;
        if (thPBGuildSummary == null)
        {
            return;
        }

		if (m_ApplyList == null)
		{
			return;
		}

        // The view is cleared before rebuilding so that AddItem below creates exactly one row per
        // entry, with no leftover rows.
        m_ApplyList.Clear();

        // Example: with a limit of 5000 and applicants at 4800, 5000 and 7200, the filter keeps
        // 5000 and 7200 (the comparison is >=), giving 2 rows. With the filter off all 3 are kept.
        // Null entries are skipped in both branches.
        if (flag)
        {
            m_GuildApplicantList.Clear();
            for (int thIndex = 0; thIndex < Singleton<GuildManager>.GetInstance().m_PBGuildApplicantList.Count; thIndex++)
            {
				if (Singleton<GuildManager>.GetInstance().m_PBGuildApplicantList[thIndex] == null)
				{
					continue;
				}
				if (Singleton<GuildManager>.GetInstance().m_PBGuildApplicantList[thIndex].combat_power >= thPBGuildSummary.limit_combat_power)
                {
					m_GuildApplicantList.Add(Singleton<GuildManager>.GetInstance().m_PBGuildApplicantList[thIndex]);
                }
            }
        }
        else
        {
            m_GuildApplicantList.Clear();
			for (int thIndex = 0; thIndex < Singleton<GuildManager>.GetInstance().m_PBGuildApplicantList.Count; thIndex++)
			{
				if (Singleton<GuildManager>.GetInstance().m_PBGuildApplicantList[thIndex] == null)
				{
					continue;
				}

				m_GuildApplicantList.Add(Singleton<GuildManager>.GetInstance().m_PBGuildApplicantList[thIndex]);
			}
        }

        if (m_GuildApplicantList == null)
            return;

        int nApplyCount = m_GuildApplicantList.Count;
        // Creates nApplyCount MemberApplyItem rows. Each row fills itself in OnInitItem from
        // m_GuildApplicantList at its own index.
        m_ApplyList.AddItem<MemberApplyItem>(nApplyCount);

    }
    #region 点击方法

    /// <summary>
    /// 拒绝列表中全部加入请求
    /// </summary>
    void OnClickRefuseBtn()
    {
        // Uses GuildManager's full applicant list rather than the filtered one, so every non-null
        // applicant's char_id is included. It sends 0 as the first argument with the id list, the
        // same shape MemberApplyItem uses to refuse a single applicant.
        if (Singleton<GuildManager>.GetInstance().m_PBGuildApplicantList == null || Singleton<GuildManager>.GetInstance().m_PBGuildApplicantList.Count == 0)
            return;

        List<ulong> ulId = new List<ulong>();
        for (int nIndex = 0; nIndex < Singleton<GuildManager>.GetInstance().m_PBGuildApplicantList.Count; nIndex++)
        {
			if (Singleton<GuildManager>.GetInstance().m_PBGuildApplicantList[nIndex] == null)
			{
				continue;
			}
            ulId.Add(Singleton<GuildManager>.GetInstance().m_PBGuildApplicantList[nIndex].char_id);
        }
        MsgGuild.SendGuildApplyConfirmRequest(0, ulId);
    }

    /// <summary>
    /// 筛选人物
    /// </summary>
    void OnClickPowerBtn()
    {
        // Flips the flag, then updates the label, then rebuilds, so the flag, the label and the
        // listed rows always describe the same state.
        m_PowerSift =! m_PowerSift;

		if (m_SiftValue != null)
		{
			if (m_PowerSift == false)
			{
				m_SiftValue.text = StringManagerParser.instance().GetStaticStringVal("GuildPowerSift");
			}
			else
			{
				m_SiftValue.text = StringManagerParser.instance().GetStaticStringVal("CancelPowerSift");
			}
		}
        PlushMemberApplyList(m_PowerSift);
    }
	#endregion

	//做通知刷新
	public void GuildApplyConfirm(ClientEvent eve)
	{
		// After an approve or refuse confirmation, only the static data list is rebuilt.
		// ChangeAllItem is then called on the existing view instead of clearing it and adding rows
		// again.
		ChangeMemberList(m_PowerSift);
		if (m_ApplyList != null)
		{
			m_ApplyList.ChangeAllItem();
		}
	}
    //获得申请列表通知刷新
	public void ObtainApplyEnent(ClientEvent eve)
	{
		// A new applicant list triggers a full rebuild, including the row count.
		PlushMemberApplyList(m_PowerSift);
	}

    //通知刷新帮会申请列表
	private void ChangeMemberList(bool powerSift)
	{
		// Applies the same filter rule as PlushMemberApplyList, but it only rebuilds
		// m_GuildApplicantList and leaves the list view alone. It returns without changes when the
		// guild summary is missing.
		PBGuildSummary thPBGuildSummary = Singleton<GuildManager>.GetInstance().m_MyGuildSummary;
		if (thPBGuildSummary == null)
			return;

		if (powerSift)
		{
			m_GuildApplicantList.Clear();
			for (int thIndex = 0; thIndex < Singleton<GuildManager>.GetInstance().m_PBGuildApplicantList.Count; thIndex++)
			{
				if (Singleton<GuildManager>.GetInstance().m_PBGuildApplicantList[thIndex] == null)
				{
					continue;
				}
				if (Singleton<GuildManager>.GetInstance().m_PBGuildApplicantList[thIndex].combat_power >= thPBGuildSummary.limit_combat_power)
				{
					m_GuildApplicantList.Add(Singleton<GuildManager>.GetInstance().m_PBGuildApplicantList[thIndex]);
				}
			}
		}
		else
		{
			m_GuildApplicantList.Clear();
			for (int thIndex = 0; thIndex < Singleton<GuildManager>.GetInstance().m_PBGuildApplicantList.Count; thIndex++)
			{
				if (Singleton<GuildManager>.GetInstance().m_PBGuildApplicantList[thIndex] == null)
				{
					continue;
				}

				m_GuildApplicantList.Add(Singleton<GuildManager>.GetInstance().m_PBGuildApplicantList[thIndex]);
			}
		}
	}
}
