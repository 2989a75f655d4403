/*
 * Shows a popup for one team member with name, level, guild, profession and head icon, plus
 * buttons for chat, friending and team actions. Awake finds the widgets under "Anchor/Window" and
 * wires each button to a handler. OnShow takes the member's team index, loads that member from
 * TeamManager and fills the labels. It then calls ShowMenu, which picks the visible team buttons
 * by whether the local player leads the team and whether the target is the local player. Most
 * handlers send their request and close the panel through OnCloseWindow. OnShow changes the main
 * mask's special Z, and OnClose and OnRemove reset it.
 */
using UnityEngine;
using LorvoNor;
using T3GameClient;
using BellaZo;
using Common;

class CUITeamPlayerMenu : GameUIPanelBase
{
    private UILabel m_NameLabel;
    private UILabel m_LevelLabel;
    private UILabel m_GroupLabel;
    private ExUIRichLabel m_ProfRichLabel;

    private UIButton mBtnChat;                  // 密语
    private UIButton mBtnAddFriend;             // 加好友

    private UIButton mBtnDismiss;               // 解散队伍
    private UIButton mBtnLeaderLeave;           // 队长离开
    private UIButton mBtnChangeLeader;          // 移交队长
    private UIButton mBtnKickMember;            // 踢出队伍
    private UIButton mBtnMemberLeave;           // 退出队伍

    private ExUIRichLabel mFriendBtnLabel;

    /// <summary>
    /// Member record loaded in OnShow; most handlers return early while it is null.
    /// </summary>
    private CTeamMemberDataEx mData;

    private HeadIconBase mHeadIcon = new HeadIconBase();

    /// <summary>
    /// Stays -1 until OnShow sets it; ShowMenu compares it with the local player's index to tell
    /// "viewing myself" from "viewing another member".
    /// </summary>
    private int mTeamMemberIndex = -1;          // 目标玩家index

    void Awake()
    {
        // Without "Anchor/Window", Awake returns early and every widget field stays null, so later
        // code null-checks each field before use.
        GameObject windowObj = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (windowObj == null)
            return;

        mBtnChat = ObjectCommon.GetChildUIButton(windowObj, "b_help/btns/b1");
        if (null != mBtnChat)
        {
            EventDelegate.Add(mBtnChat.onClick, OnChat);
        }

        mBtnAddFriend = ObjectCommon.GetChildUIButton(windowObj, "b_help/btns/b2");
        if (null != mBtnAddFriend)
        {
            mFriendBtnLabel = ObjectCommon.GetChildExUIRichLabel(mBtnAddFriend.gameObject, "r1");
            EventDelegate.Add(mBtnAddFriend.onClick, OnAddOrDeleteFriend);
        }

        mBtnDismiss = ObjectCommon.GetChildUIButton(windowObj, "b_help/btns/b3");
        if (null != mBtnDismiss)
        {
            EventDelegate.Add(mBtnDismiss.onClick, OnDismiss);
        }

        // Shares OnLeave with the member-leave button. ShowMenu shows this one only to a leader
        // viewing themselves, and b7 only to non-leaders.
        mBtnLeaderLeave = ObjectCommon.GetChildUIButton(windowObj, "b_help/btns/b4");
        if (null != mBtnLeaderLeave)
        {
            EventDelegate.Add(mBtnLeaderLeave.onClick, OnLeave);
        }

        mBtnChangeLeader = ObjectCommon.GetChildUIButton(windowObj, "b_help/btns/b5");
        if (null != mBtnChangeLeader)
        {
            EventDelegate.Add(mBtnChangeLeader.onClick, OnChangeLeader);
        }

        mBtnKickMember = ObjectCommon.GetChildUIButton(windowObj, "b_help/btns/b6");
        if (null != mBtnKickMember)
        {
            EventDelegate.Add(mBtnKickMember.onClick, OnKickMember);
        }

        mBtnMemberLeave = ObjectCommon.GetChildUIButton(windowObj, "b_help/btns/b7");
        if (null != mBtnMemberLeave)
        {
            EventDelegate.Add(mBtnMemberLeave.onClick, OnLeave);
        }

        // Both the quit button and ss0 close the window.
        ExUIButton bq = ObjectCommon.GetChildExUIButton(windowObj, "lv0/bquit");
        if (null != bq)
            bq.OnButtonClick = OnCloseWindow;

        ExUIButton ss = ObjectCommon.GetChildExUIButton(windowObj, "lv0/ss0");
        if (null != ss)
            ss.OnButtonClick = OnCloseWindow;
        
        UISprite iconImg = ObjectCommon.GetChildUISlicedSprite(windowObj, "lv0/it1/ss_icon");
        UITexture tex = ObjectCommon.GetChildUITexture(windowObj, "lv0/it1/head_tex");
        // mHeadIcon is created at field initialization, so this branch runs. It gets its sprite
        // and texture here, and OnShow later supplies the member's sex, role and custom icon.
        if (mHeadIcon != null)
        {
            mHeadIcon.SetIcon(iconImg, tex);
        }

        m_NameLabel = ObjectCommon.GetChildUILabel(windowObj, "lv0/l_name");
        m_LevelLabel = ObjectCommon.GetChildUILabel(windowObj, "lv0/l_lv");
        m_GroupLabel = ObjectCommon.GetChildUILabel(windowObj, "lv0/l_group");
        m_ProfRichLabel = ObjectCommon.GetChildRichLabel(windowObj, "lv0/l_prof");
    }

    private void OnCloseWindow()
    {
        GameUIManager.instance.CloseWindowToRollback("team_detail_panel");
    }

    public override void OnShow(object showParam = null)
    {
        if (CUIMainMask.Instance != null)
        {
            // Restored by ResetSpecialZ in OnClose and OnRemove.
            CUIMainMask.Instance.SetSpecialZ(-CUIMainMask.Instance.maskZ);
        }

        if (mHeadIcon != null)
        {
            // Cleared first so an earlier member's image doesn't stay up while the new member is
            // looked up.
            mHeadIcon.Clear();
        }

        // With no index there is nothing to show, so the panel closes itself.
        if (showParam == null)
        {
            OnCloseWindow();
            return; 
        }

        // showParam must be a boxed int; unboxing any other type throws InvalidCastException.
        mTeamMemberIndex = (int)showParam;

        mData = TeamManager.GetInstance().GetTeamMember(mTeamMemberIndex);
        // An unknown index returns here without running ShowMenu or touching the labels.
        if (mData == null) return;        

        ShowMenu();

        if (mHeadIcon != null)
        {
            mHeadIcon.SetIconData(mData.Sex, mData.Role, mData.CustomIcon);
        }

        if (m_LevelLabel != null)
        {
            m_LevelLabel.text = mData.Level.ToString();
        }

        if (m_GroupLabel != null)
        {
            // An empty or null guild name shows the "NoGuild" string instead.
            m_GroupLabel.text = !string.IsNullOrEmpty(mData.GuildName)?mData.GuildName:GalsaTix.StringManagerParser.instance().GetStaticStringVal("NoGuild");
        }

        if (m_NameLabel != null)
        {
            m_NameLabel.text = mData.Name;
        }

        if (m_ProfRichLabel != null)
        {
            // Roles other than these four leave the label's earlier text unchanged.
            switch(mData.Role)
            {
            case ERole.MiaoYin:
                m_ProfRichLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("MiaoYin");
                break;
            case ERole.TianMen:
                m_ProfRichLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("TianMen");
                break;
            case ERole.BaiCao:
                m_ProfRichLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("BaiCao");
                break;
            case ERole.LingYun:
                m_ProfRichLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("LingYun");
                break;
            default:
                break;
            }
        }
    }

    public override void OnRemove()
    {
        if (CUIMainMask.Instance != null)
        {
            CUIMainMask.Instance.ResetSpecialZ();
        }

        // Clear nulls the label fields, which only Awake assigns, so OnShow skips those labels
        // after a removal.
        Clear();
    }

    /// <summary>
    /// Unlike OnRemove, this keeps the widget references, so the panel can be shown again with its
    /// labels intact.
    /// </summary>
    public override void OnClose()
    {
        if (CUIMainMask.Instance != null)
        {
            CUIMainMask.Instance.ResetSpecialZ();
        }
    }

    void ShowMenu()
    {
        // Resets every button first: chat and friend become visible, and all five team buttons are
        // hidden, so only the cases below turn them back on.
        UnVisibleBtn();
        ChangeFriendBtnStatus();

        if(mData == null) return;

        int myIndex = TeamManager.GetInstance().GetMIndex();
        var mCtd = TeamManager.GetInstance().GetTeamMember(myIndex);

        int leaderIndex = TeamManager.GetInstance().GetLeaderIndex();
        // If the local player's own record is missing, no team button is shown.
        if (mData != null && mCtd != null)
        {
            // Example: my index 0, leader 0, target 0 gives dismiss and leader-leave; target 2
            // gives change-leader and kick. My index 1 with leader 0 gives only member-leave,
            // whoever the target is.
            if (myIndex == leaderIndex)
            {
                if (myIndex == mTeamMemberIndex)
                {
                    if (mBtnDismiss != null) mBtnDismiss.gameObject.SetActive(true);
                    if (mBtnLeaderLeave != null) mBtnLeaderLeave.gameObject.SetActive(true);
                }
                else
                {
                    if (mBtnChangeLeader != null) mBtnChangeLeader.gameObject.SetActive(true);
                    if (mBtnKickMember != null) mBtnKickMember.gameObject.SetActive(true);
                }
            }
            else if (mBtnMemberLeave != null) mBtnMemberLeave.gameObject.SetActive(true);
        }
    }   

    void ChangeFriendBtnStatus()
    {
        if (mData != null && mFriendBtnLabel != null)
        {
            // Uses the same IsFriend test as OnAddOrDeleteFriend, so the label matches the action
            // a click will send.
            mFriendBtnLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(FriendManager.GetInstance().IsFriend(mData.FullId) == true ? "DeleteFriend" :"FriendAdd");
        }
    }

    void Clear()
    {
        m_NameLabel = null;
        m_LevelLabel = null;
        m_GroupLabel = null;
        m_ProfRichLabel = null;

        if (mHeadIcon != null)
        {
            mHeadIcon.Clear();
        }
    }

    void OnChat()    // 密语
    {
        if (mData == null) return;

        FriendChatManager.GetInstance().ShowFriendChatPanel(FriendChatOpenType.PrivateBtnClick, mData.FullId, mData.Name);

        // AddEvent can return null; the title name from PlayerMenuManager is only attached when an
        // event comes back.
        ClientEvent evt = ClientEventManager.GetInstance().AddEvent(GameEventID.GEFreshChatTitle);
        if (evt != null)
        {
            evt.SetID(GameEventID.GEFreshChatTitle);
            evt.AddParameter(PlayerMenuManager.GetInstance().PlayerName);
        }
        OnCloseWindow();
    }

    void OnAddOrDeleteFriend()
    {
        if (mData == null) return;
        // Decides by the friend state at click time, not by the label shown when the panel opened.
        if (FriendManager.GetInstance().IsFriend(mData.FullId))
        {
            MsgFriend.SendRemoveFriendWith(mData.FullId);
        }
        else
        {
            MsgFriend.SendAddFriendWithAck(mData.FullId);
        }
        OnCloseWindow();
    }

    /// <summary>
    /// Doesn't check mData; ShowMenu shows this button only to a leader viewing their own entry.
    /// </summary>
    void OnDismiss()
    {
        TeamManager.GetInstance().DisMissTeam();
        OnCloseWindow();
    }

    void OnLeave()
    {
        if (mData == null) return;
        // Team AI is stopped before the leave request is sent.
        TeamAIController.GetInstance().BreakTeamAI(true);
        TeamManager.GetInstance().LeaveTeam();
        OnCloseWindow();
    }

    void OnChangeLeader()
    {
        if (mData == null) return;

        TeamManager.GetInstance().SetLeader(mData.FullId);

        OnCloseWindow();
    }

    void OnKickMember()
    {
        if (mData == null) return;

        TeamManager.GetInstance().KickMember(mData.FullId);

        OnCloseWindow();
    }

    /// <summary>
    /// Chat and add-friend stay visible but are disabled when the target's FullId equals the local
    /// user entity's ID, so a player can't message or friend themselves.
    /// </summary>
    private void UnVisibleBtn()
    {
        if (mBtnChat != null)
        {
            mBtnChat.gameObject.SetActive(true);
            var entiy = EntityManager.GetInstance().GetUserEntity();
            if (mData != null && entiy != null && mData.FullId == (ulong)entiy.mEntityID)
            {
                mBtnChat.isEnabled = false;
            }
            else
            {
                mBtnChat.isEnabled = true;
            }
        }

        if (mBtnAddFriend != null)
        {
            mBtnAddFriend.gameObject.SetActive(true);
            var entiy = EntityManager.GetInstance().GetUserEntity();
            if (mData != null && entiy != null && mData.FullId == (ulong)entiy.mEntityID)
            {
                mBtnAddFriend.isEnabled = false;
            }
            else
            {
                mBtnAddFriend.isEnabled = true;
            }
        }

        if (mBtnDismiss != null) mBtnDismiss.gameObject.SetActive(false);
        if (mBtnLeaderLeave != null) mBtnLeaderLeave.gameObject.SetActive(false);
        if (mBtnChangeLeader != null) mBtnChangeLeader.gameObject.SetActive(false);
        if (mBtnKickMember != null) mBtnKickMember.gameObject.SetActive(false);
        if (mBtnMemberLeave != null) mBtnMemberLeave.gameObject.SetActive(false);
    }
}
