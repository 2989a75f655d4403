/*
 * Drives the guild search window. Searching sends a request, and the GEGuildSearch event then
 * rebuilds the list from GuildManager's m_SearchGuildList and selects the first row.
 * GEGSearchItemChanged delivers the chosen PBGuildSummary. That guild is stored in m_Info and in
 * GuildManager's m_OperateApplyGuildID, and the join button, score and manifesto labels are
 * updated. The join button sends an apply or a cancel request, depending on the current apply
 * state. The apply and cancel events then redraw the one row whose guild_id matches
 * m_OperateApplyGuildID. All four handlers are added together in OnShow and removed together in
 * OnClose.
 */
using System;
using System.Collections.Generic;
using Common;
using ZentaRix;
using T3GameClient;
using UnityEngine;


class CGuildSearchPanel : GameUIPanelBase
{
    private UIInput m_SearchID = null;
    private UIListView m_ApplyList = null;
    private UIButton m_JionBtn = null;
    private UILabel m_JionValue = null;
    private UILabel m_Score = null;

    /// <summary>
    /// The guild chosen last; the join button acts on it and does nothing while it is null.
    /// </summary>
    private ZentaRix.PBGuildSummary m_Info = null;
    private bool mEveListen = false;
    private UIButton mOneKeyApply = null;
    private UIButton mLinkMonster = null;
    private UILabel mDesLabel = null;

    void Awake()
    {
        UIButton btn = null;
        GameObject obj = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if(obj == null)
        {
            return;
        }

        m_ApplyList = ObjectCommon.GetChildComponent<UIListView>(obj, "listview/ListView");
        m_Score = ObjectCommon.GetChildUILabel(obj, "Label5");
        // The score and manifesto labels stay blank until a guild is chosen.
        if(m_Score != null)
        {
            m_Score.text = string.Empty;
        }

        mDesLabel = ObjectCommon.GetChildUILabel(obj, "Label4");
        if(mDesLabel != null)
        {
            mDesLabel.text = string.Empty;
        }
        
        btn = ObjectCommon.GetChildUIButton(obj, "Btn0");
        if (btn != null)
        {
            EventDelegate.Set(btn.onClick, OnClickCityBtn);
        }

        btn = ObjectCommon.GetChildUIButton(obj, "Btn1");
        if (btn != null)
        {
            EventDelegate.Set(btn.onClick, OnClickSearchBtn);
        }

        m_JionBtn = ObjectCommon.GetChildUIButton(obj, "Btn2");
        if (m_JionBtn != null)
        {
            // The label inside the join button is kept so its text can switch between apply and
            // cancel.
            m_JionValue = ObjectCommon.GetChildUILabel(m_JionBtn.gameObject, "Label");
            EventDelegate.Set(m_JionBtn.onClick, OnClickJionBtn);
        }

        var inputObj = ObjectCommon.GetChild(obj, "Input", false);
        if (inputObj != null)
        {
            m_SearchID = inputObj.GetComponent<UIInput>() as UIInput;
        }

		mOneKeyApply = ObjectCommon.GetChildUIButton(obj , "Btn3");
		if (null != mOneKeyApply)
		{
            // Both extra buttons start hidden, but their handlers are wired anyway, so showing
            // them later makes them work.
            mOneKeyApply.gameObject.SetActive(false);
			EventDelegate.Set(mOneKeyApply.onClick , OnClickOneKeyApply);
		}

        mLinkMonster = ObjectCommon.GetChildUIButton(obj, "Btn4");
        if (null != mLinkMonster)
        {
            mLinkMonster.gameObject.SetActive(false);
            EventDelegate.Set(mLinkMonster.onClick, OnClickLinkMonster);
        }
    }


    public override void OnShow(object showParam = null)
    {
        PlushSearchList();
        SetEventListen(true);
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

    public override void OnRemove()
    {
        m_SearchID = null;
        m_ApplyList = null;
        m_JionBtn = null;
        m_JionValue = null;
        m_Score = null;
        m_Info = null;
		mOneKeyApply = null;
        mLinkMonster = null;
        mDesLabel = null;
    }

    public override void GetRollbackdata(ref object data)
    {

    }

    //添加事件监听
    private void SetEventListen(bool bListen)
    {
        // Returns early on an unchanged state, so the four handlers are never registered twice.
        if (bListen == mEveListen)
        {
            return;
        }

        if (bListen)
        {
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildSearch, GuildSearch);
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGSearchItemChanged, OnClickSearchItem);
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildApplyJoin, UpdateGuildItem);
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildCancelApply, UpdateGuildItem);
            mEveListen = true;
        }
        else
        {
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildSearch, GuildSearch);
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGSearchItemChanged, OnClickSearchItem);
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildApplyJoin, UpdateGuildItem);
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildCancelApply, UpdateGuildItem);
            mEveListen = false;
        }

    }

    /// <summary>
    /// 刷新情报信息
    /// </summary>
    public void PlushSearchList()
    {
        if (m_ApplyList == null)
        {
            return;
        }
        // Clears the list before the empty check, so an empty or missing search result shows an
        // empty list.
        m_ApplyList.Clear();
        List<PBGuildSummary> glist = T3GameClient.Singleton<GuildManager>.GetInstance().m_SearchGuildList;
        if (glist == null || glist.Count == 0)
        {
            return;
        }

        // Adds one GSearchItem row for each guild in the result, in list order.
        m_ApplyList.AddItem<GSearchItem>(glist.Count);
        // Preselects the first row, so a guild is chosen as soon as results appear.
        m_ApplyList.SetSelectByIndex(0);
    }

    private void OnClickSearchItem(ClientEvent eve)
    {
        // The event must carry at least one parameter, the PBGuildSummary in slot 0.
        if( eve == null || eve.GetParametersCout() < 1 )
        {
            return;
        }
        PBGuildSummary info = null;
        eve.GetParameter<PBGuildSummary>(ref info, 0);
        if (info == null)
        {
            return;
        }
        // Storing the id lets UpdateGuildItem find the row to redraw when the apply or cancel
        // response arrives.
        T3GameClient.Singleton<GuildManager>.GetInstance().m_OperateApplyGuildID = info.guild_id;
        m_Info = info;
        // If an application to this guild is pending, the button offers to cancel it; otherwise it
        // offers to apply.
        bool isApply = T3GameClient.Singleton<GuildManager>.GetInstance().CheckGuildApplyState(info);
        if (isApply)
        {
            if (m_JionValue != null)
            {
                m_JionValue.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CancelApply");
            }
        }
        else
        {
            if (m_JionValue != null)
            {
                m_JionValue.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("GuildApply");
            }
        }
        if (m_Score != null)
        {
            // The localized prefix is joined directly to the number, with no separator added here.
            m_Score.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("GuildLimitScore") + info.limit_combat_power;
        }

        if(mDesLabel != null)
        {
            mDesLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("GuildManifesto") + info.manifesto;
        }
    }


    /// <summary>
    /// 更新工会列表
    /// </summary>
    public void UpdateGuildItem(ClientEvent eve)
    {
        UpdateGuildItem();
    }


    /// <summary>
    /// 更新工会列表
    /// </summary>
    private void UpdateGuildItem()
    {
        // Scans the search results and redraws only the first row with a matching guild id. If no
        // id matches, no row changes.
        for (int i = 0; i < T3GameClient.Singleton<GuildManager>.GetInstance().m_SearchGuildList.Count; ++i)
        {
            if (T3GameClient.Singleton<GuildManager>.GetInstance().m_SearchGuildList[i] == null)
            {
                continue;
            }
            if (T3GameClient.Singleton<GuildManager>.GetInstance().m_SearchGuildList[i].guild_id == T3GameClient.Singleton<GuildManager>.GetInstance().m_OperateApplyGuildID)
            {
                m_ApplyList.ChangeItem(i);
                break;
            }
        }
    }

    /* Event */
    void OnClickCityBtn()
    {
        // Sends id 0 with the flag set to true, while the search button sends a parsed id with the
        // flag false.
        LorvoNor.MsgGuild.SendGuildSearchRequest(0, true);
        
    }

    void OnClickSearchBtn()
    {
        ulong id = 0;
        // Text that is not an unsigned integer, such as "abc" or an empty box, is logged and sends
        // no request.
        if (!ulong.TryParse(m_SearchID.value, out id))
        {
            DebugLog.Log(m_SearchID.value + "convert to ulong faild! ");
            return;
        }
        LorvoNor.MsgGuild.SendGuildSearchRequest(id, false);
    }

    void OnClickJionBtn()
    {
        if (m_Info == null)
        {
            return;
        }
        // The apply state is checked again at click time rather than read from the button label.
        bool isApply = T3GameClient.Singleton<GuildManager>.GetInstance().CheckGuildApplyState(m_Info);
        if (isApply)
        {
            LorvoNor.MsgGuild.SendGuildCancelApplyRequest(m_Info.guild_id);
        }
        else
        {
            LorvoNor.MsgGuild.SendGuildApplyJoinRequest(m_Info.guild_id);
        }
    }

	void OnClickOneKeyApply()
	{
		LorvoNor.MsgGuild.SendGuildQuickJoinRequest();
	}

    void OnClickLinkMonster()
    {

    }

    public void GuildSearch(ClientEvent eve)
    {
        // Every search result event rebuilds the whole list and selects the first row again.
        PlushSearchList();
    }
}
