/*
 * Shows the player's guild members with a toggle for offline members, action buttons that depend
 * on the player's own post, a countdown to a pending guild dismissal, and the Renming window for
 * changing a selected member's post. OnShow asks the server for a fresh member list, draws at once
 * from what GuildManager already holds, and subscribes to client events; OnClose unsubscribes.
 * Each event rebuilds the filtered, sorted list in the static m_PBGuildMemberList, hands the same
 * list to GuildManager.m_TempGuildMemberList and refreshes the list view. The clicked member
 * arrives through an event and is kept in m_SelectMember, which the kickout, post-change and
 * leader-change actions read. Confirmations go through AffrimManager: a handler sets the warning
 * text and callback, opens affirm_panel, and only the confirm callback sends the request.
 */
using UnityEngine;
using T3GameClient;
using Common;
using LorvoNor;
using System.Collections.Generic;
using System;
using ZentaRix;
using GalsaTix;

/// <summary>
/// Awake finds children under Anchor/Window and Anchor/Window1 by path, and a missing child leaves
/// its field null; later code checks these fields for null before using them.
/// </summary>
internal class CGuildMembersPanel : GameUIPanelBase
{
    /// <summary>
    /// Its item count is set to the length of the filtered list, with one MemberItem per entry.
    /// </summary>
    UIListView m_MemberList;
    /// <summary>
    /// The toggle's change handler flips m_ShowOutLine instead of reading the toggle's state; its
    /// child label "l1" shows the shown/total member count.
    /// </summary>
    UIToggle m_CheckBox;
    UILabel m_LiLbl;

    UIButton m_RecruitBtn;
    UIButton m_DismissBtn;
    UILabel m_DismissValue;
    UILabel m_DismissTips;
    UIButton m_AppointBtn;
    UIButton m_KickoutBtn;
    UIButton m_LeaveBtn;

    GameObject m_RenmingWindow;
    ExUIRichLabel m_RenmingValue;

    /// <summary>
    /// Set by the item-changed event and cleared on member leave, list response and post change;
    /// the kickout, post-change and leader-change actions use it, and UpdateMemberList uses it to
    /// reselect the row after a rebuild.
    /// </summary>
    PBGuildMember m_SelectMember = null;
    /// <summary>
    /// True lists every member, false lists online members only; it starts true and OnRemove puts
    /// it back to true.
    /// </summary>
    bool m_ShowOutLine = true;
    /// <summary>
    /// Records whether the handlers are registered, so SetEventListen neither adds nor removes them
    /// twice.
    /// </summary>
    bool mEveListen = false;
    /// <summary>
    /// Seconds left until the guild is dismissed; PlushInfo sets it and UpdateRefreshTime lowers it
    /// once a second.
    /// </summary>
    private int m_CDTime = 0;
    /// <summary>
    /// Static and shared by every instance; set true on remove, member leave and list response, and
    /// false at the end of each full UpdateMemberList run.
    /// </summary>
    public static bool m_IsRefresh = true;
    /// <summary>
    /// EventDelegate.Set replaces any handler already on the event, so running this setup again
    /// does not stack callbacks.
    /// </summary>
    void Awake()
    {
        GameObject Window;
        Window = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (Window != null)
        {
            m_MemberList = ObjectCommon.GetChildComponent<UIListView>(Window, "listview/ListView");

            m_CheckBox = ObjectCommon.GetChildComponent<UIToggle>(Window, "group0/cb");
            if (m_CheckBox != null)
            {
                EventDelegate.Set(m_CheckBox.onChange, OnClickCheckBox);
                m_LiLbl = ObjectCommon.GetChildUILabel(m_CheckBox.gameObject, "l1");
            }
            
            m_DismissTips = ObjectCommon.GetChildUILabel(Window, "tips");

            m_RecruitBtn = ObjectCommon.GetChildUIButton(Window, "group0/btn0");
            if (m_RecruitBtn != null)
            {
                EventDelegate.Set(m_RecruitBtn.onClick, OnClickRecruitBtn);
            }

            m_DismissBtn = ObjectCommon.GetChildUIButton(Window, "group0/btn1");
            if (null != m_DismissBtn)
            {
                m_DismissValue = ObjectCommon.GetChildUILabel(m_DismissBtn.gameObject, "Label");
                EventDelegate.Set(m_DismissBtn.onClick, OnClickDismissBtn);
            }

            m_AppointBtn = ObjectCommon.GetChildUIButton(Window, "group0/btn2");
            if (null != m_AppointBtn)
            {
                EventDelegate.Set(m_AppointBtn.onClick, OnClickAppointBtn);
            }

            m_KickoutBtn = ObjectCommon.GetChildUIButton(Window, "group0/btn3");
            if (null != m_KickoutBtn)
            {
                EventDelegate.Set(m_KickoutBtn.onClick, OnClickKickout);
            }

            m_LeaveBtn = ObjectCommon.GetChildUIButton(Window, "group0/btn4");
            if (null != m_LeaveBtn)
            {
                EventDelegate.Set(m_LeaveBtn.onClick, OnClickLeaveBtn);
            }
        }

        UIButton btn = null;
        // The Renming window starts hidden; bquit closes it, and b1, b2 and b3 set the selected
        // member to vice leader, normal or leader.
        m_RenmingWindow = ObjectCommon.GetChild(gameObject, "Anchor/Window1", false);
        if (m_RenmingWindow != null)
        {
            m_RenmingWindow.SetActive(false);
            m_RenmingValue = ObjectCommon.GetChildRichLabel(m_RenmingWindow, "$l1");

            btn = ObjectCommon.GetChildUIButton(m_RenmingWindow, "bquit");
            if (btn != null)
            {
                EventDelegate.Set(btn.onClick, OnClickCloseRenmoingBtn);
            }

            btn = ObjectCommon.GetChildUIButton(m_RenmingWindow, "b1");
            if (btn != null)
            {
                EventDelegate.Set(btn.onClick, OnClickViceBtn);
            }

            btn = ObjectCommon.GetChildUIButton(m_RenmingWindow, "b2");
            if (btn != null)
            {
                EventDelegate.Set(btn.onClick, OnClickNormalBtn);
            }

            btn = ObjectCommon.GetChildUIButton(m_RenmingWindow, "b3");
            if (btn != null)
            {
                EventDelegate.Set(btn.onClick, OnClickLeaderBtn);
            }
        }
    }


    /// <summary>
    /// The request is sent first, but the list is then drawn from cached data, so the panel shows
    /// the old list until the GEGuildMemberListResponse event rebuilds it.
    /// </summary>
    public override void OnShow(System.Object showParam = null)
    {
        LorvoNor.MsgGuild.SendGuildMemberListRequest();

        PlushInfo();
        UpdateMemberList(m_ShowOutLine);
        SetEventListen(true);
    }

    public override void OnClose()
    {
        SetEventListen(false);

    }

    /// <summary>
    /// Puts instance fields back to their starting values; the static member list is not cleared
    /// here.
    /// </summary>
    public override void OnRemove()
    {
        m_IsRefresh = true;
        m_MemberList = null;
        m_CheckBox = null;
        m_LiLbl = null;

        m_RecruitBtn = null;
        m_DismissBtn = null;
        m_DismissValue = null;
        m_DismissTips = null;
        m_AppointBtn = null;
        m_KickoutBtn = null;
        m_LeaveBtn = null;

        m_RenmingWindow = null;
        m_RenmingValue = null;
        m_SelectMember = null;
        m_ShowOutLine = true;

        mEveListen = false;

        m_CDTime = 0;
    }

    public override void GetRollbackdata(ref object data)
    {
        
    }
    /// <summary>
    /// UpdateMemberList and ChangeMemberList clear it in place, then replace the reference with the
    /// sorted list GuildMemberSorting returns.
    /// </summary>
    public static List<PBGuildMember> m_PBGuildMemberList = new List<PBGuildMember>();
    /// <summary>
    /// GEGuildMemberListResponse and GEMemberPostChange both go to GuildMemberListResponse, so a
    /// post change rebuilds the whole list and clears the selection.
    /// </summary>
    void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }
        if (bListen == true)
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEAddNewGuildMember, NewMemberAdd);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GELeaveGuildMember, MemberLeave);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEOnLineGuildMember, MemberOnLine);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildMemberListResponse, GuildMemberListResponse);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGMemebeItemChanged, OnClickMemeberItem);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEMemberPostChange, GuildMemberListResponse);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildDismiss, GuildDismiss);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildCancelDismiss, GuildCancelDismiss);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GESLeaderChange, ChangeChairMan);
            mEveListen = true;
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEAddNewGuildMember, NewMemberAdd);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GELeaveGuildMember, MemberLeave);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEOnLineGuildMember, MemberOnLine);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildMemberListResponse, GuildMemberListResponse);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGMemebeItemChanged, OnClickMemeberItem);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEMemberPostChange, GuildMemberListResponse);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildDismiss, GuildDismiss);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildCancelDismiss, GuildCancelDismiss);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GESLeaderChange, ChangeChairMan);
            mEveListen = false;
        }
    }

    /// <summary>
    /// Returns with nothing changed when the player's own member record or the guild summary is
    /// missing; otherwise it recomputes the countdown, hides all five buttons and shows the set for
    /// the player's post, and a post outside the three checked leaves them all hidden.
    /// </summary>
    void PlushInfo()
    {
        if (Singleton<GuildManager>.GetInstance().m_MyGuildMember == null || Singleton<GuildManager>.GetInstance().m_MyGuildSummary == null)
        {
            return;
        }
        if (m_DismissTips != null)
        {
            m_DismissTips.text = string.Empty;
        }
        

        
        uint sec = Singleton<CountDownManager>.GetInstance().GetTimeNow();
        // With dismiss 1000 and a clock of 940, m_CDTime is 60; with dismiss 0 and a clock of 5000
        // the int cast gives -5000, which takes the no-countdown path.
        m_CDTime = (int)(Singleton<GuildManager>.GetInstance().m_MyGuildSummary.dismiss - sec);
        if (m_CDTime <= 0)
        {
            if (m_DismissTips != null)
            {
                m_DismissTips.text = string.Empty;
            }
            // Cancelling before InvokeRepeating keeps repeated calls (the dismiss and
            // cancel-dismiss events) from running two timers; the first tick runs right away.
            CancelInvoke("UpdateRefreshTime");
        }
        else
        {
            CancelInvoke("UpdateRefreshTime");
            InvokeRepeating("UpdateRefreshTime", 0f, 1f);
        }

        if (m_RecruitBtn != null)
        {
            m_RecruitBtn.gameObject.SetActive(false);
        }
        if (m_DismissBtn != null)
        {
            m_DismissBtn.gameObject.SetActive(false);
        }
        if (m_AppointBtn != null)
        {
            m_AppointBtn.gameObject.SetActive(false);
        }
        if (m_KickoutBtn != null)
        {
            m_KickoutBtn.gameObject.SetActive(false);
        }
        if (m_LeaveBtn != null)
        {
            m_LeaveBtn.gameObject.SetActive(false);
        }
        if (Singleton<GuildManager>.GetInstance().m_MyGuildMember.post == ZentaRix.PBEGuildMemberPost.eGMP_Normal)	//普通
        {
            if (m_LeaveBtn != null)
            {
                // A normal member sees only the leave button, moved to x 335; a vice leader's
                // leave button sits at x -45 beside recruit and kickout.
                m_LeaveBtn.transform.localPosition = new Vector3(335f, -252f, 0f);
                m_LeaveBtn.gameObject.SetActive(true);
            }
        }
        else if (Singleton<GuildManager>.GetInstance().m_MyGuildMember.post == ZentaRix.PBEGuildMemberPost.eGMP_ViceLeader)		//副会长
        {
            if (m_RecruitBtn != null)
            {
                m_RecruitBtn.gameObject.SetActive(true);
            }
            if (m_KickoutBtn != null)
            {
                m_KickoutBtn.gameObject.SetActive(true);
            }
            if (m_LeaveBtn != null)
            {
                m_LeaveBtn.transform.localPosition = new Vector3(-45f, -252f, 0f);
                m_LeaveBtn.gameObject.SetActive(true);
            }
        }
        else if (Singleton<GuildManager>.GetInstance().m_MyGuildMember.post == ZentaRix.PBEGuildMemberPost.eGMP_Leader)	//会长
        {
            if (m_RecruitBtn != null)
            {
                m_RecruitBtn.gameObject.SetActive(true);
            }
            if (m_DismissBtn != null)
            {
                m_DismissBtn.gameObject.SetActive(true);
            }
            if (m_DismissValue != null)
            {
                // A dismiss of 0 or less means no dismissal is pending, so the button offers to
                // disband; otherwise it offers to cancel.
                if (Singleton<GuildManager>.GetInstance().m_MyGuildSummary.dismiss <= 0)
                {
                    m_DismissValue.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("DisbandUnion");
                }
                else
                {
                    m_DismissValue.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CancelDisband");
                }
            }
            if (m_AppointBtn != null)
            {
                m_AppointBtn.gameObject.SetActive(true);
            }
            if (m_KickoutBtn != null)
            {
                m_KickoutBtn.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Shows the value before lowering it: from 3 a tick shows 3, then 2, and the third tick shows
    /// 1, drops to 0, stops the timer and blanks the text in the same call.
    /// </summary>
    public void UpdateRefreshTime()
    {
        if (m_DismissTips != null)
        {
            m_DismissTips.text = ClientRTextSupport.GetCountDownRTextEx(m_CDTime);
        }
        m_CDTime--;
        if (m_CDTime <= 0)
        {
            CancelInvoke("UpdateRefreshTime");
            if (m_DismissTips != null)
            {
                m_DismissTips.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Returns without touching the UI when the cache is null; null entries are skipped and, with
    /// offline members hidden, only is_online members are kept.
    /// </summary>
    void UpdateMemberList(bool showOutLine)
    {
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
            if (showOutLine)
            {
                m_PBGuildMemberList.Add(Singleton<GuildManager>.GetInstance().m_MyGuildMemberList[i]);
            }
            else
            {
                if (Singleton<GuildManager>.GetInstance().m_MyGuildMemberList[i].is_online == true)
                {
                    m_PBGuildMemberList.Add(Singleton<GuildManager>.GetInstance().m_MyGuildMemberList[i]);
                }
            }
        }

        if (m_LiLbl != null)
        {
            // The total counts every cached entry, nulls included: 20 members with 7 online and
            // offline hidden shows "7/20".
            m_LiLbl.text = string.Format("{0}/{1}", m_PBGuildMemberList.Count, Singleton<GuildManager>.GetInstance().m_MyGuildMemberList.Count);
        }

        m_PBGuildMemberList = Singleton<GuildManager>.GetInstance().GuildMemberSorting(m_PBGuildMemberList);

        // The panel and GuildManager then hold the same list object, so later changes to one show
        // in the other.
        Singleton<GuildManager>.GetInstance().m_TempGuildMemberList = m_PBGuildMemberList;

        // The label, static list and GuildManager copy are updated even when the list view is
        // missing.
        if (m_MemberList == null)
        {
            return;
        }
        m_MemberList.Clear();
        
        m_MemberList.AddItem<MemberItem>(m_PBGuildMemberList.Count);
        if (m_SelectMember != null)
        {
            // Finds the selected member by char_id in the new order and scrolls to it; the loop
            // does not stop at the first match.
            for (int i = 0; i < m_PBGuildMemberList.Count; i++)
            {
                if (m_PBGuildMemberList[i] == null)
                {
                    continue;
                }
                if (m_PBGuildMemberList[i].char_id == m_SelectMember.char_id)
                {
                    m_MemberList.MoveTo(i, true);
                    m_MemberList.SetSelectByIndex(i);
                }
            }
        }
        else
        {
            // With no selection, index -1 leaves no row selected.
            m_MemberList.SetSelectByIndex(-1);
        }
        m_IsRefresh = false;
    }

    /// <summary>
    /// Does nothing without a selected member, so the appoint button has no effect until a row is
    /// clicked.
    /// </summary>
    void PlushRenmingWindow()
    {
        if (m_SelectMember == null)
        {
            return;
        }
        if (m_RenmingWindow != null)
        {
            m_RenmingWindow.SetActive(true);
        }
        if (m_RenmingValue != null)
        {
            m_RenmingValue.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("GuildRenmingValue"), m_SelectMember.char_name);
        }
    }
    /// <summary>
    /// AffrimManager is shared, so WarningWords and OnAffirmed are set just before affirm_panel
    /// opens; the quit request goes out only from OnConfirmQuit.
    /// </summary>
    void OnClickLeaveBtn()
    {
        Singleton<AffrimManager>.GetInstance().WarningWords = GalsaTix.StringManagerParser.instance().GetStaticStringVal("ConfirmQuitGuild");
        Singleton<AffrimManager>.GetInstance().OnAffirmed = (VoidDelegate)OnConfirmQuit;
        GameUIManager.instance.ShowWindow("affirm_panel");
    }
    void OnConfirmQuit()
    {
        LorvoNor.MsgGuild.SendGuildQuitRequest();
    }
    /// <summary>
    /// Needs both the guild summary and the guild config; the summary's dismiss value picks either
    /// the disband prompt or the cancel prompt.
    /// </summary>
    void OnClickDismissBtn()
    {
        if (Singleton<GuildManager>.GetInstance().m_MyGuildSummary == null || Singleton<GuildManager>.GetInstance().m_GuildConfig == null)
        {
            return;
        }
        if (Singleton<GuildManager>.GetInstance().m_MyGuildSummary.dismiss <= 0)
        {
            // dismiss_cd is divided by 60 as a float before formatting, so 3600 goes into the tip
            // as 60.
            Singleton<AffrimManager>.GetInstance().WarningWords = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("DisbandGroupTip"), Singleton<GuildManager>.GetInstance().m_GuildConfig.dismiss_cd / 60.0f);
            Singleton<AffrimManager>.GetInstance().OnAffirmed = (VoidDelegate)OnConfirmDismiss;
            GameUIManager.instance.ShowWindow("affirm_panel");
        }
        else
        {
            // The tip shows m_CDTime as it stands when clicked, which UpdateRefreshTime keeps
            // lowering.
            Singleton<AffrimManager>.GetInstance().WarningWords = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("CancelDisbandTip"), ClientRTextSupport.GetCountDownRTextEx(m_CDTime));
            Singleton<AffrimManager>.GetInstance().OnAffirmed = (VoidDelegate)OnConfirmCancelDismiss;
            GameUIManager.instance.ShowWindow("affirm_panel");
        }
    }
    void OnConfirmDismiss()
    {
        LorvoNor.MsgGuild.SendGuildDismissRequest();
    }
    void OnConfirmCancelDismiss()
    {
        LorvoNor.MsgGuild.SendGuildCancelDismissRequest();
    }
    void OnClickAppointBtn()
    {
        PlushRenmingWindow();
    }
    void OnClickKickout()
    {
        if (m_SelectMember == null)
        {
            return;
        }
        if (Singleton<GuildManager>.GetInstance().m_MyGuildMember == null)
        {
            return;
        }
        // A vice leader may not kick another vice leader or the leader; the message code is shown
        // and no dialog opens.
        if (Singleton<GuildManager>.GetInstance().m_MyGuildMember.post == ZentaRix.PBEGuildMemberPost.eGMP_ViceLeader && m_SelectMember.post == ZentaRix.PBEGuildMemberPost.eGMP_ViceLeader ||
            Singleton<GuildManager>.GetInstance().m_MyGuildMember.post == ZentaRix.PBEGuildMemberPost.eGMP_ViceLeader && m_SelectMember.post == ZentaRix.PBEGuildMemberPost.eGMP_Leader)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("donthaveextentofpower");
            return;
        }
        else
        {
            Singleton<AffrimManager>.GetInstance().WarningWords = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ConfirmKickout"), m_SelectMember.char_name);
            Singleton<AffrimManager>.GetInstance().OnAffirmed = (VoidDelegate)OnConfirmKickout;
            GameUIManager.instance.ShowWindow("affirm_panel");
        }
        

    }
    /// <summary>
    /// m_SelectMember is read again at confirm time, so if an event clears it while the dialog is
    /// open, nothing is sent.
    /// </summary>
    void OnConfirmKickout()
    {
        if (m_SelectMember == null)
        {
            return;
        }
        List<ulong> ids = new List<ulong>();
        ids.Add(m_SelectMember.char_id);
        LorvoNor.MsgGuild.SendKickoutRequest(ids);
    }
    void OnClickCheckBox()
    {
        // Each change flips the flag and rebuilds the list at once.
        m_ShowOutLine = !m_ShowOutLine;
        UpdateMemberList(m_ShowOutLine);
    }

    void OnClickRecruitBtn()
    {
        int uYuanbao = 0;
        // The recruit cost is fixed at 5 here and again in OnClickAccessOK, so the two must change
        // together.
        uYuanbao = System.Convert.ToInt32(5);
        // The cost is joined with a rich-text markup string that the label renders with the cost.
        string AttachTmpStr = uYuanbao + "<I=1,34,34>#ui_icon_1:xianyu</I>";

        string uMessage = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("vitem_consume"), AttachTmpStr);
        Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(uMessage, OnClickAccessOK);
    }

    void OnClickAccessOK()
    {
        int uYuanbao = 0;
        uYuanbao = System.Convert.ToInt32(5);
        // The cost is checked against unbound yuanbao before GroupManager.Recruit is called; if it
        // cannot be paid, a message code is shown and nothing is sent.
        if (!Singleton<MoneyManger>.GetInstance().CanAfford(T3MoneyType.UNBOUND_YUANBAO, uYuanbao))
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("GMPETHATCHFIALTIPS");
            return;
        }
        Singleton<GroupManager>.GetInstance().Recruit(uYuanbao);
    }
    void OnClickCloseRenmoingBtn()
    {
        if (m_RenmingWindow != null)
        {
            m_RenmingWindow.SetActive(false);
        }
    }
    /// <summary>
    /// The post-change request covers a single char_id; the window closes without waiting for a
    /// reply, and the list rebuild comes from the GEMemberPostChange event.
    /// </summary>
    void OnClickViceBtn()
    {
        if (m_SelectMember == null)
        {
            return;
        }

        List<ulong> ids = new List<ulong>();
        ids.Add(m_SelectMember.char_id);
        LorvoNor.MsgGuild.SendMemberPostChangeRequest(ids, ZentaRix.PBEGuildMemberPost.eGMP_ViceLeader);
        if (m_RenmingWindow != null)
        {
            m_RenmingWindow.SetActive(false);
        }
    }
    void OnClickNormalBtn()
    {
        if (m_SelectMember == null)
        {
            return;
        }
        List<ulong> ids = new List<ulong>();
        ids.Add(m_SelectMember.char_id);
        LorvoNor.MsgGuild.SendMemberPostChangeRequest(ids, ZentaRix.PBEGuildMemberPost.eGMP_Normal);
        if (m_RenmingWindow != null)
        {
            m_RenmingWindow.SetActive(false);
        }
    }
    /// <summary>
    /// No selection check happens before the dialog opens; OnConfirmLeader returns without sending
    /// if nothing is selected.
    /// </summary>
    void OnClickLeaderBtn()
    {
        Singleton<AffrimManager>.GetInstance().WarningWords = GalsaTix.StringManagerParser.instance().GetStaticStringVal("ConfirmPresidentChange");
        Singleton<AffrimManager>.GetInstance().OnAffirmed = (VoidDelegate)OnConfirmLeader;
        GameUIManager.instance.ShowWindow("affirm_panel");
    }
    void OnConfirmLeader()
    {
        if (m_SelectMember == null)
        {
            return;
        }
        LorvoNor.MsgGuild.SendGuildLeaderChangeRequest(m_SelectMember.char_id);
    }

    #region 点击工会成员
    /// <summary>
    /// Ignores events with no parameters; parameter 0 becomes the selection, and a null member
    /// there clears it.
    /// </summary>
    private void OnClickMemeberItem(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() < 1)
        {
            return;
        }
        PBGuildMember member = null;
        eve.GetParameter<PBGuildMember>(ref member, 0);
        m_SelectMember = member;
    }
    #endregion
    #region 工会成员增加
    /// <summary>
    /// Unlike leave and list-response events, the selection is kept, so UpdateMemberList reselects
    /// and scrolls to the same member.
    /// </summary>
    public void NewMemberAdd(ClientEvent eve)
    {
        UpdateMemberList(m_ShowOutLine);
        if (m_MemberList != null)
        {
            // Refreshes the items that UpdateMemberList has just created for the current list.
            m_MemberList.ChangeAllItem();
        }
    }
    #endregion
    #region 工会成员离开
    /// <summary>
    /// The selection is cleared before the rebuild, since the member who left may be the selected
    /// one.
    /// </summary>
    public void MemberLeave(ClientEvent eve)
    {
        m_IsRefresh = true;
        m_SelectMember = null;
        UpdateMemberList(m_ShowOutLine);
        if (m_MemberList != null)
        {
            m_MemberList.ChangeAllItem();
        }
    }
    #endregion
    #region 工会成员上线或者下线
    /// <summary>
    /// Online changes rebuild the list, so with offline members hidden the row count rises or
    /// falls.
    /// </summary>
    public void MemberOnLine(ClientEvent eve)
    {
        UpdateMemberList(m_ShowOutLine);
        if (m_MemberList != null)
        {
            m_MemberList.ChangeAllItem();
        }
    }
    #endregion
    #region 刷新工会成员
    /// <summary>
    /// Also runs on GEMemberPostChange; it clears the selection, so after any post change the
    /// player must click a member again.
    /// </summary>
    public void GuildMemberListResponse(ClientEvent eve)
    {
        m_IsRefresh = true;
        m_SelectMember = null;
        UpdateMemberList(m_ShowOutLine);
        if (m_MemberList != null)
        {
            m_MemberList.ChangeAllItem();
        }
    }
    #endregion
    #region 改变工会成员
    /// <summary>
    /// Runs the same filter, count label and sort as UpdateMemberList but does not clear the list
    /// view, change its item count, reselect or reset m_IsRefresh.
    /// </summary>
    void ChangeMemberList(bool showOutLine)
    {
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
            if (showOutLine)
            {
                m_PBGuildMemberList.Add(Singleton<GuildManager>.GetInstance().m_MyGuildMemberList[i]);
            }
            else
            {
                if (Singleton<GuildManager>.GetInstance().m_MyGuildMemberList[i].is_online == true)
                {
                    m_PBGuildMemberList.Add(Singleton<GuildManager>.GetInstance().m_MyGuildMemberList[i]);
                }
            }
        }

        if (m_LiLbl != null)
        {
            m_LiLbl.text = string.Format("{0}/{1}", m_PBGuildMemberList.Count, Singleton<GuildManager>.GetInstance().m_MyGuildMemberList.Count);
        }
        m_PBGuildMemberList = Singleton<GuildManager>.GetInstance().GuildMemberSorting(m_PBGuildMemberList);

        Singleton<GuildManager>.GetInstance().m_TempGuildMemberList = m_PBGuildMemberList;
    }
    #endregion
    #region 解散工会
    /// <summary>
    /// Dismissal and its cancellation both rerun PlushInfo, which restarts or stops the countdown
    /// and swaps the dismiss button text.
    /// </summary>
    public void GuildDismiss(ClientEvent eve)
    {
        PlushInfo();
    }
    #endregion
    #region 取消解散工会
    public void GuildCancelDismiss(ClientEvent eve)
    {
        PlushInfo();
    }
    #endregion
    #region 修改工会会长
    /// <summary>
    /// Keeps the selection and the list view's item count; only ChangeAllItem refreshes the rows
    /// after the list is rebuilt.
    /// </summary>
    public void ChangeChairMan(ClientEvent eve)
    {
        ChangeMemberList(m_ShowOutLine);
        if (m_MemberList != null)
        {
            m_MemberList.ChangeAllItem();
        }
    }
    #endregion
}
