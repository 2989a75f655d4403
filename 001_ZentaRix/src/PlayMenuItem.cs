/*
 * One row of the player click menu. Fill stores a PlayMenuInfo, sets the row's label from its
 * FunctionStr string key or from a key chosen by state, and binds the button to the handler for
 * its TClickMenu type. Each handler reads the target player from PlayerMenuManager, then sends a
 * request or opens a confirm window or panel, and most close the function menu through HideMenu.
 * Blacklist, friend and team rows pick both their label and their action from the current
 * relationship state.
 */
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;
using Common;
using ZentaRix;

//////////////////////////////////////////////////////////////////////////////////////
//@用来表示’菜单列表panel‘上的菜单节点列表项,注意不是’菜单列表panel‘;
//////////////////////////////////////////////////////////////////////////////////////
public class PlayMenuItem : EXUIListItemTest
{
    private UIButton mButton;

	/// <summary>
	/// Label found under the child "rl"; Init clears it, so a row shows nothing until it is filled.
	/// </summary>
	public ExUIRichLabel mFunctionStr;
    private PlayMenuInfo mPlayMenuInfo;

    /////////////////////////////////////////////////////////
    public override void Init(GameObject obj)
    {
        base.Init(obj);
		mFunctionStr = ObjectCommon.GetChildRichLabel(obj, "rl");
		if (null != mFunctionStr)
		{
			mFunctionStr.text = string.Empty;
		}
        mButton = obj.GetComponent<UIButton>();
    }

    /// <summary>
    /// Returns the info last passed to Fill, or null before any fill.
    /// </summary>
    public PlayMenuInfo GetPlayMenuInfo( )
    {
        return mPlayMenuInfo;
    }

    public void Fill(PlayMenuInfo playMenuInfo)
    {
        // A null info leaves the row's previous text and handler untouched.
        if(playMenuInfo == null){ return; }
        mPlayMenuInfo = playMenuInfo;

        // Text is set first so that the three state-dependent setters below overwrite it; with no
        // button, only the SetEventStr text is applied.
        SetEventStr(playMenuInfo);
        if (mButton != null)
        {
            SetEvent(playMenuInfo.Type);

            if (playMenuInfo.Type == TClickMenu.Blacklist)
            {
                SetBlacklistButtonText();
            }
            else if( playMenuInfo.Type == TClickMenu.Friend )
            {
                SetFriendButtonText();
            }
            else if (playMenuInfo.Type == TClickMenu.TeamInvite)
            {
                SetTeamButtonText();
            }
        }
    }

    public void SetEventStr(PlayMenuInfo type)
    {
		if (null == type || null == mFunctionStr)
		{
			return;
		}

		// Each case resolves a string key through StringManagerParser. Friend and TeamInvite swap
		// in a fixed key depending on state, and types not listed leave the text unchanged.
		switch (type.Type)
		{
			case TClickMenu.PrivateChat:
				string _chat = GalsaTix.StringManagerParser.instance().GetStaticStringVal(type.FunctionStr);
				mFunctionStr.text = _chat;
				break;
			case TClickMenu.Friend:
				string _friend = string.Empty;
				if (PlayerMenuManager.Instance.IsFriend)
				{
					_friend = GalsaTix.StringManagerParser.instance().GetStaticStringVal("del_friend");
				}
				else
				{
					_friend = GalsaTix.StringManagerParser.instance().GetStaticStringVal(type.FunctionStr);
				}
				mFunctionStr.text = _friend;
				break;
			case TClickMenu.LookInfo:
				string _Info = GalsaTix.StringManagerParser.instance().GetStaticStringVal(type.FunctionStr);
				mFunctionStr.text = _Info;
				break;
			case TClickMenu.Challenge:
				string _challenge = GalsaTix.StringManagerParser.instance().GetStaticStringVal(type.FunctionStr);
				mFunctionStr.text = _challenge;
				break;
			case TClickMenu.GiveFlower:
				string _flower = GalsaTix.StringManagerParser.instance().GetStaticStringVal(type.FunctionStr);
				mFunctionStr.text = _flower;
				break;
			case TClickMenu.VisitFriend:
				string _visit = GalsaTix.StringManagerParser.instance().GetStaticStringVal(type.FunctionStr);
				mFunctionStr.text = _visit;
				break;
			case TClickMenu.TeamInvite:
				string _team = string.Empty;
				// In a team the row shows FunctionStr's text, otherwise "TeamApply"; rows with a
				// button then get SetTeamButtonText's label instead.
				if (TeamManager.Instance.IsInTeam())
				{
					_team = GalsaTix.StringManagerParser.instance().GetStaticStringVal(type.FunctionStr);
				}
				else
				{
					_team = GalsaTix.StringManagerParser.instance().GetStaticStringVal("TeamApply");
				}
				mFunctionStr.text = _team;
				break;
			case TClickMenu.Blacklist:
				string _black = GalsaTix.StringManagerParser.instance().GetStaticStringVal(type.FunctionStr);
				mFunctionStr.text = _black;
				break;
			case TClickMenu.ClearChatInfo:
				string _clearChat = GalsaTix.StringManagerParser.instance().GetStaticStringVal(type.FunctionStr);
				mFunctionStr.text = _clearChat;
				break;
			case TClickMenu.LookPetInfo:
				string _Pet = GalsaTix.StringManagerParser.instance().GetStaticStringVal(type.FunctionStr);
				mFunctionStr.text = _Pet;
				break;
            case TClickMenu.GroupInvite:
                string _invite = GalsaTix.StringManagerParser.instance().GetStaticStringVal(type.FunctionStr);
                mFunctionStr.text = _invite;
                break;
		}
    }

    public void SetEvent(TClickMenu type)
    {
        if (null == mButton)
		{
			return;
		}
        // Re-enabled on every call so that a disable from an earlier fill does not stay in effect
        // when the same row is filled again.
        mButton.isEnabled = true;
        switch (type)
        {
            case TClickMenu.PrivateChat:
                // EventDelegate.Set replaces the onClick list, so a refilled row does not also
                // fire the previous type's handler.
                EventDelegate.Set(mButton.onClick, OnPrivateChat);
                break;
            case TClickMenu.Friend:
				// Friend type 2 greys the button out, but the handler is still bound.
				if (PlayerMenuManager.Instance.mFriendType == 2)
				{
					mButton.isEnabled = false;
				}
                EventDelegate.Set(mButton.onClick, OnFriend);
                break;
            case TClickMenu.LookInfo:
                EventDelegate.Set(mButton.onClick, OnLookInfo);
                break;
            case TClickMenu.Challenge:
                EventDelegate.Set(mButton.onClick, OnChallenge);
                break;
            case TClickMenu.GiveFlower:
                EventDelegate.Set(mButton.onClick, OnGiveFlower);
                break;
            case TClickMenu.VisitFriend:
                EventDelegate.Set(mButton.onClick, OnVisitFriend);
                break;
            case TClickMenu.TeamInvite:
                EventDelegate.Set(mButton.onClick, OnTeamInvite);
                break;
            case TClickMenu.Blacklist:
                EventDelegate.Set(mButton.onClick, OnBlacklist);
                break;
            case TClickMenu.ClearChatInfo:
                EventDelegate.Set(mButton.onClick, OnClearChatInfo);
                break;
            case TClickMenu.LookPetInfo:
                EventDelegate.Set(mButton.onClick, OnLookPetInfo);
                break;
            case TClickMenu.GroupInvite:
                EventDelegate.Set(mButton.onClick, OnJoinGroup);
                break;
            default:
                break;
        }
    }

    #region Callback

    private void OnClearChatInfo()
    {
        // Clears the local chat log for the target; the menu stays open.
        ulong CharId = PlayerMenuManager.Instance.PlayerId;
        CChatLog.ClearChatInfo(CharId);
    }

    private void OnLookPetInfo()
    {
        // Pet info only shows a service-not-open message; the menu stays open.
        MessageCodeMgr.Instance.ShowMessage("SERVICE_NOT_OPEN");//宠物暂时没有功能
    }

    private void OnJoinGroup()
    {
        ulong CharId = PlayerMenuManager.Instance.PlayerId;
        LorvoNor.MsgGuild.SendGuildInviteRequest(CharId);
        HideMenu();
    }
    /// <summary>
    /// Each path ends in exactly one confirm window. A target that is not a friend gets
    /// ConfirmAddToBlacklist here, and OnAddToBlacklist then sends directly. A friend or an
    /// already-blacklisted target goes straight to OnAddToBlacklist, which asks its own
    /// confirmation.
    /// </summary>
    private void OnBlacklist()
    {
        ulong CharId = PlayerMenuManager.Instance.PlayerId;
        if (!FriendManager.Instance.IsInBlackList(CharId))
        {
            if (PlayerMenuManager.Instance.IsFriend)
            {
                OnAddToBlacklist();
            }
            else
            {
                AffrimManager.Instance.ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ConfirmAddToBlacklist"), OnAddToBlacklist, null, TConsumeFunction.None);
            }
        }
        else
        {
            OnAddToBlacklist();
        }
    }


    /// <summary>
    /// Shows add_friend for non-friends and del_friend for friends, replacing SetEventStr's text.
    /// </summary>
    private void SetFriendButtonText()
    {
        if (mFunctionStr == null) { return; }
        // 添加/删除好友
        if (!PlayerMenuManager.Instance.IsFriend)
        {
            mFunctionStr.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("add_friend");
        }
        else
        {
            mFunctionStr.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("del_friend");
        }
    }

    /// <summary>
    /// Toggles the label: RemoveFromBlacklist when the target is already listed, AddToBlacklist
    /// otherwise.
    /// </summary>
    private void SetBlacklistButtonText()
    {
        if (mFunctionStr == null) { return; }
        // 加入黑名单/移除黑名单
        ulong CharId = PlayerMenuManager.Instance.PlayerId;
        if (FriendManager.Instance.IsInBlackList(CharId))
        {
            mFunctionStr.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("RemoveFromBlacklist");
        }
        else
        {
            mFunctionStr.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("AddToBlacklist");
        }
    }

    /// <summary>
    /// Whether the target player is in a team. Online targets are checked by OtherCharManager's
    /// member count being above 0, offline ones by a non-zero TeamId from the menu data.
    /// </summary>
    private bool IsHaveTeam()
    {
        bool isOnline = PlayerMenuManager.Instance.IsOnLine;
        if (isOnline)
        {
            return OtherCharManager.Instance.GetTeamMemberCount() > 0;
        }
        else
        {
            ushort teamInfo= PlayerMenuManager.Instance.TeamId;
            return !( 0 == teamInfo);
        }
    }

    /// <summary>
    /// Uses the same three-way choice as OnTeamInvite. It shows join_proposale when the local
    /// player is in a team or the target has none, and apply_team only when the local player is
    /// teamless and the target has a team.
    /// </summary>
    public void SetTeamButtonText()
    {
        if (mFunctionStr == null) { return; }
        // 加入/邀请组队
        if (TeamManager.Instance.IsInTeam())
        {
            mFunctionStr.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("join_proposale");
        }
        else if (!IsHaveTeam())
        {
            mFunctionStr.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("join_proposale");
        }
        else
        {
            mFunctionStr.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("apply_team");
        }
    }

    private void OnAddToBlacklist()
    {
        ulong CharId = PlayerMenuManager.Instance.PlayerId;
        // There are four cases. A blacklisted non-friend is confirmed, then removed by
        // AffrimDelFriend. A non-blacklisted non-friend is added to the black list at once. A
        // blacklisted friend gets the same removal confirm. A non-blacklisted friend is confirmed,
        // then moved by MyFriendsIsBk.
        if (!PlayerMenuManager.Instance.IsFriend)
        {
            // 加入/移除黑名单
            if (FriendManager.Instance.IsInBlackList(CharId))
            {
                AffrimManager.Instance.ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("affirm_del_Blackfriend"), AffrimDelFriend, null, TConsumeFunction.None);
            }
            else
            {
                LorvoNor.MsgFriend.SendAddFriend(EFriendAddType.EFriendAddType_Black, CharId);
            }
        }
        else
        {
            // 加入/移除黑名单
            if (FriendManager.Instance.IsInBlackList(CharId))
            {
                AffrimManager.Instance.ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("affirm_del_Blackfriend"), AffrimDelFriend, null, TConsumeFunction.None);
            }
            else
            {
                AffrimManager.Instance.ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ConfirmFriendToBlacklist"), MyFriendsIsBk, null, TConsumeFunction.None);
            }
        }
        // The menu closes immediately; the confirm callbacks run later and read
        // PlayerMenuManager's PlayerId at that time.
        HideMenu();
    }


    /// <summary>
    /// Moves an existing friend into the black list by id.
    /// </summary>
    private void MyFriendsIsBk()
    {
        ulong CharId = PlayerMenuManager.Instance.PlayerId;
        LorvoNor.MsgFriend.SendMoveBlack(CharId);
    }

    private void OnTeamInvite()
    {
        // 加入/邀请组队
        ulong CharId = PlayerMenuManager.Instance.PlayerId;
        // Sends JoinProposal when the local player is in a team or the target has none; otherwise
        // sends ApplyTeam with false. The branches match SetTeamButtonText's labels.
        if (TeamManager.Instance.IsInTeam())
        {
            TeamManager.Instance.JoinProposal(CharId);
        }
        else if (!IsHaveTeam())
        {
            TeamManager.Instance.JoinProposal(CharId);
        }
        else
        {
            TeamManager.Instance.ApplyTeam(CharId, false);
        }
        HideMenu();
    }

    private void OnVisitFriend()
    {
	}

    private void OnChallenge()
    {
        // Starts a challenge with the target's id and name, then closes the menu.
        PvPManager.Instance.Challenge(PlayerMenuManager.Instance.PlayerId, PlayerMenuManager.Instance.PlayerName);
        HideMenu();
    }

    private void OnFriend()
    {
        // Adding is sent at once; removal needs a confirmation first, and AffrimDelFriend sends
        // it.
        if (!PlayerMenuManager.Instance.IsFriend)
        {
            LorvoNor.MsgFriend.SendAddFriendWithAck(PlayerMenuManager.Instance.PlayerId);
        }
        else
        {
            AffrimManager.Instance.ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("affirm_del_friend"), AffrimDelFriend, null, TConsumeFunction.None);
        }
        HideMenu();
    }

    /// <summary>
    /// Shared by the unfriend and blacklist-removal confirms; both send SendRemoveFriendWith for
    /// the current target.
    /// </summary>
    private void AffrimDelFriend()
    {
        LorvoNor.MsgFriend.SendRemoveFriendWith(PlayerMenuManager.Instance.PlayerId);
    }

    private void OnPrivateChat()
	{
		FriendManager.Instance.mPrivate = true;
		// When CheckIsLast is false for the target, SendAddContach is sent. Otherwise the ELately
		// tab is selected and friends_panel is opened with "Friend" unless it is already visible.
		// mLastCharId is updated in both cases.
		if (!FriendManager.Instance.CheckIsLast(PlayerMenuManager.Instance.PlayerId))
		{
			LorvoNor.MsgFriend.SendAddContach(PlayerMenuManager.Instance.PlayerId);
		}
		else
		{
			FriendManager.Instance.mFriendTab = EFriendTab.ELately;
			if(!GameUIManager.instance.IsPanelVisible("friends_panel"))
			{
                List<string> _list = new List<string>();
				_list.Add("Friend");
				GameUIManager.instance.ShowWindow("friends_panel", true, _list, null);
			}
		}
		FriendManager.Instance.mLastCharId = PlayerMenuManager.Instance.PlayerId;
		HideMenu();
    }

    //查看个人信息
    private void OnLookInfo()
    {
        // Viewing oneself shows a message and returns before HideMenu, so the menu stays open.
        if (PlayerMenuManager.Instance.GetShortId() == PlayerMenuManager.Instance.CharSummary.RoleID)
        { //查看自己的情况
            MessageCodeMgr.Instance.ShowMessage("CHARACER_OTHER_WATCHSELF");
            return;
        }
        LorvoNor.MsgEntity.SendCharInfoGet(PlayerMenuManager.Instance.PlayerId, null);
		HideMenu();
	}

    private void OnGiveFlower()
    {
		PlayerInvManager.CItemFilterParam filterParam = PlayerInvManager.Instance.GetFormulaFilterParam(TItemSelectType.Flower);
		List<INVENTORY.TInvLocation> sorted = PlayerInvManager.Instance.GetSortedList(filterParam, TItemAssemble.enBag, null);
		// With no flower in the bag, the menu closes and a confirm offers the mall via
		// OnFlowerBuy. Otherwise the menu stays open while the item picker runs, and Flower closes
		// it.
		if (sorted == null || sorted.Count <= 0)
		{
			HideMenu();
			AffrimManager.Instance.ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("FlowerNotEnough"), OnFlowerBuy, null, TConsumeFunction.None);
			return;
		}
		CommonSelectManager.Instance.ShowItemSelect(CommonSelectType.CST_InvLocation, Flower, sorted, string.Empty);
    }

	private void Flower(object param1)
	{
        INVENTORY.TInvLocation invLoc = param1 as INVENTORY.TInvLocation;
		// A bad selection or an empty slot returns with the menu still open.
		if (invLoc == null)
		{
			return;
		}
		GameItemSlot mBagitem = PlayerInvManager.Instance.GetItem(invLoc);
		if (mBagitem == null)
		{
			return;
		}
		HideMenu();
		FlowerManager.Instance.IsGiveFriend = false;
		// The quantity panel is capped at the chosen stack's size and raises GESendUseFlower for
		// that slot.
		ConsignNBInputPanel.ItemNBInputParam _param = new ConsignNBInputPanel.ItemNBInputParam();
		_param.mEventId = GameEventID.GESendUseFlower;
		_param.mMaxCount = mBagitem.GetQuantity();
		_param.mInvLoc = invLoc;
		GameUIManager.instance.ShowWindow("input_num_panel", true, _param, null);
	}

	private void OnFlowerBuy()
	{
        GameUIManager.instance.ShowWindow("mall_panel", true, new List<string> { 0.ToString(), "0" }, null);
    }

    private void HideMenu()
    {
        // Closes function_menu_panel by rollback; most handlers call it after acting.
        GameUIManager.instance.CloseWindowToRollback("function_menu_panel");
    }

    #endregion

    #region IDisposable
    public override void Release()
    {
		// References are dropped before the base release; mPlayMenuInfo is kept.
		mButton = null;
		mFunctionStr = null;
        base.Release();
    }
    #endregion

    public override void Select()
    {
    }
}
