/*
 * Client-side handling of one-on-one PvP, arena entry and player challenges. Outgoing requests go
 * through MsgPvP, and server notices are turned into changes of mPersonPVPState that are announced
 * with GEPVPStateChanged. Init must run first: it clears state, registers the event handlers and
 * the arena config loader, and hands Free over as that loader's release callback. A settle-up
 * notice fills the winner and loser statistics and two reward lists, which SetExtraAward and
 * SetFixAward later write into UI labels. OnUpdate counts down the confirmation timer that
 * ResetLeftTime starts.
 */
using System;
using System.Collections.Generic;
using T3GameClient;
using System.Xml;
using UnityEngine;
using Common;
using LorvoNor;
using ZenraLix;
using GalsaTix;

public class PvPManager : T3GameClient.Singleton<PvPManager>
{
	/// <summary>
	/// Negative means no confirmation is pending; -2 is the idle value. ResetLeftTime sets 30 and
	/// OnUpdate subtracts only while it is positive, so the value can end slightly below zero, e.g.
	/// 0.01 - 0.02 = -0.01.
	/// </summary>
	public float mConfirmLeftTime = -2.0f;
	public EPVPState mPersonPVPState;
	public EPVPState mTeamPVPState;
	public EPVPState mTeamPVPPracticeState;
	/// <summary>
	/// Slot 0 holds the winner and slot 1 the loser, both written by SetPvPScore; entries stay null
	/// until the first settle-up.
	/// </summary>
	public T3GameClient.DungeonPvPStatics[] mPvPStatics = new T3GameClient.DungeonPvPStatics[2];
	private bool mIsPvPDraw = false;
	public string mEnemyName = string.Empty;
	public int mEnemyLevel;
	/// <summary>
	/// Updated in place from the network stream by PvPWaitStateChange and read back through
	/// GetWaitTipState.
	/// </summary>
	private bool mWaitTipState = false;
	public bool mIsLeftSide = true;
	public uint mPvPTimes = 0;
	public int c_MatchResult = 0;
	public int c_Kills = 0;

	// 奖励
	private List<T3GameClient.RewarBoxItem> m_PvPExtraList = new List<T3GameClient.RewarBoxItem>();
	private List<T3GameClient.RewarBoxItem> m_PvPFixList = new List<T3GameClient.RewarBoxItem>();

	public string m_EntryArenaName = string.Empty;
    //决斗场
	public ClientEvent m_ArenaEvent = null;

	// 玩家切磋
	public string pkPlayerName;
	/// <summary>
	/// Result of the last challenge, stored by OnPkPlayerResult just before the result panel opens.
	/// </summary>
	public int pkResult = 0;

	public void Init()
	{
		// Resets state before handlers are registered, so a repeated Init starts from the idle
		// values.
		Clear();
        // The scene-end event that is used depends on this flag, and Free checks the same flag to
        // remove the matching handler, so the flag must not change between Init and Free.
        if (HardWareQuality.mSplitSceneLoaded)
        {
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GELoadSceneEnd2, LoadSceneOk);
        }
        else
        {
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GELoadSceneEnd, LoadSceneOk);
        }
        ClientEventManager.Instance.AddProcessFunction(GameEventID.GEPvPCountDown, OnCountDown);
		ClientEventManager.Instance.AddProcessFunction(GameEventID.GEEnterWild, OnEnterWild);
		// Clicking OK and running out of time both go to OnCancelPKReqest, which cancels only when
		// the event's first int parameter is 0.
		ClientEventManager.Instance.AddProcessFunction(GameEventID.GEMessageBoxClickOK, OnCancelPKReqest);
		ClientEventManager.Instance.AddProcessFunction(GameEventID.GEMessageBoxTimeEndUp, OnCancelPKReqest);
		// LoadArenaCfg receives the text of arena_config, and Free is passed in as the release
		// callback for that config.
		ConfigLoaderManager.Instance.AddLoadConfigFunction(EConfigID.eArena, "arena_config", LoadArenaCfg, Free);
	}
	public void Free()
	{
		if (HardWareQuality.mSplitSceneLoaded)
		{
			ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GELoadSceneEnd2, LoadSceneOk);
		}
		else
		{
			ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GELoadSceneEnd, LoadSceneOk);
		}
		ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEPvPCountDown, OnCountDown);
		ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEEnterWild, OnEnterWild);

		ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEMessageBoxClickOK, OnCancelPKReqest);
		ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEMessageBoxTimeEndUp, OnCancelPKReqest);
	}
	public void Clear()
	{
		// Only the personal PvP state is reset here; the team state fields keep their values.
		mConfirmLeftTime = -2.0f;
		mIsPvPDraw = false;
		mPersonPVPState = EPVPState.EFree;
		mPvPStatics.Initialize();
		mWaitTipState = false;
		pkPlayerName = string.Empty;
		pkResult = 0;
		
	}

	/// <summary>
	/// Expected to be called every frame with the elapsed seconds; it only advances the timer while
	/// a confirmation is pending.
	/// </summary>
	public void OnUpdate(float deltaTime)
	{
		if (mConfirmLeftTime > 0.0f)
		{
			mConfirmLeftTime -= deltaTime;
		}
	}

	public void ResetLeftTime()
	{
		mConfirmLeftTime = 30;
	}

	/// <summary>
	/// The first event parameter is parsed as a number of seconds. Negative values are ignored, but
	/// a string that fails to parse leaves result at 0, so "abc" still calls CountDown(0) while
	/// "15" calls CountDown(15).
	/// </summary>
	void OnCountDown(ClientEvent eve)
	{
		string str = string.Empty;
		eve.GetParameterString(ref str, 0);
		int result = 0;
		int.TryParse(str, out result);
		if (result < 0)
		{
			return;
		}
		ClockManager.Instance.CountDown(result);
	}

    /// <summary>
    /// Reads the dungeon_name attribute of arena_config/sheet_name. Malformed XML or a missing node
    /// leaves m_EntryArenaName unchanged.
    /// </summary>
    void LoadArenaCfg(string xmlText)
    {
		XmlDocument doc = new XmlDocument();
		try
		{
			doc.LoadXml(xmlText);
		}
		catch (Exception)
		{
			return;
		}
		XmlNode nameNode = doc.SelectSingleNode("arena_config/sheet_name");
		XmlElement nodeEle = nameNode as XmlElement;
		if (nodeEle != null)
		{
			m_EntryArenaName = nodeEle.GetAttribute("dungeon_name");
		}
	}

	void LoadSceneOk(ClientEvent eve)
	{
		// Acts only when the dungeon manager reports a PvP scene: it tells the server that loading
		// has finished, announces entry, and returns the personal state to EFree.
		if (T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().GetPvP())
		{
			MsgPvP.SendLoadPvPSceneEnd();
			ClientEventManager.Instance.AddEvent(GameEventID.GEPlayEnterPVP);
			mPersonPVPState = EPVPState.EFree;
			ClientEventManager.Instance.AddEvent(GameEventID.GEPVPStateChanged);
		}
	}

	// 个人PVP，开始匹配，匹配对手
	public void AskMatchPVP(int type = 0)
	{
		MsgPvP.AskForMatchPvP(type);
	}

	// 取消匹配
	public void CancelMatchPVP()
	{
		// Unlike CancelMatchPVPEx, this also tells the server; both leave the local state at
		// EFree.
		MsgPvP.CancleMatchPvP();
		mPersonPVPState = EPVPState.EFree;
		ClientEventManager.Instance.AddEvent(GameEventID.GEPVPStateChanged);
	}

	// 取消匹配 不发消息
	public void CancelMatchPVPEx()
	{
		mPersonPVPState = EPVPState.EFree;
		ClientEventManager.Instance.AddEvent(GameEventID.GEPVPStateChanged);
	}

	// 确认进入PVP
	public void ConfirmEnterPVP()
	{
		MsgPvP.OkInPvP();
		MessageCodeMgr.Instance.ShowMessage("PVP_WAIT_OTHER");
		// Setting the timer back to -2 stops OnUpdate from counting once the player has confirmed.
		PvPManager.Instance.mConfirmLeftTime = -2;
		mPersonPVPState = EPVPState.EConfirmed;
		ClientEventManager.Instance.AddEvent(GameEventID.GEPVPStateChanged);
	}

	// 取消进入PVP
	public void CancelEnterPVP()
	{
		MsgPvP.CancleInPvP();
		// Declining the match returns the player to the queue (EMatching), not to EFree.
		mPersonPVPState = EPVPState.EMatching;
		ClientEventManager.Instance.AddEvent(GameEventID.GEPVPStateChanged);
	}

	// 进入野外
	void OnEnterWild(ClientEvent eve)
	{
		// A missing event or missing parameter, a parameter that is not a number, and any type
		// other than HighLevel all lead to the normal wild area; only HighLevel chooses
		// EnterHLWild.
		if (eve != null && eve.GetParametersCout() > 0)
		{
			WildType type = WildType.Normal;
			string strType = string.Empty;
			eve.GetParameterString(ref strType, 0);
			int tmpType = 0;
			if (!int.TryParse(strType, out tmpType))
			{
				DebugLog.Log("OnEnterWild----err");
				EnterWild();
				return;
			}
			type = (WildType)tmpType;
			if (type == WildType.Normal)
			{
                EnterWild();
            }
			else if (type == WildType.HighLevel)
			{
                EnterHLWild();
            }
			else
			{
                EnterWild();
			}
		}
        else
        {
            EnterWild();
        }
	}

    //进入野外
    public void EnterWild()
    {
        MsgPvP.EnterWild();
    }

    //进入高级野外
    public void EnterHLWild()
    {
        MsgPvP.EnterHLWild();
    }

    public void Challenge(ulong id,string name)
    {
        // The name is stored before the request is sent, so the result panel can show who was
        // challenged.
        pkPlayerName = name;
        MsgPvP.Challenge(id);
    }

    public void AcceptChallenge(bool bAccept)
    {
        MsgPvP.AcceptChallenge(bAccept);
    }

    // 被挑战
    public void OnSBChallengeYou(string name,int level,int profession)
    {
        pkPlayerName = name;
        // Level, profession name and challenger name fill placeholders 0, 1 and 2 of the
        // challenge_you format string in that order.
        string professionstr = CreatePlayerManager.Instance.GetRoleName((byte)profession);
        string strFormat = StringManagerParser.instance().GetStaticStringVal("challenge_you");
        string tips = string.Format(strFormat, level.ToString(), professionstr, name);

        // The two answer callbacks send the accept or decline reply directly to the server.
        AffrimManager.Instance.ShowAffrimWindow(tips, OnChallengeYes, OnChallengeNo, TConsumeFunction.None);
    }

    private void OnChallengeYes()
    {
        MsgPvP.AcceptChallenge(true);
    }

    private void OnChallengeNo()
    {
        MsgPvP.AcceptChallenge(false);
    }

    // 相互匹配好
	public void OnMatchOk()
	{
		// Both sides have matched; the player must now confirm or cancel with ConfirmEnterPVP or
		// CancelEnterPVP.
		mPersonPVPState = EPVPState.EConfirming;
		ClientEventManager.Instance.AddEvent(GameEventID.GEPVPStateChanged);
	}

	// 别人取消匹配
	public void OnOtherMatchCanceled()
	{
		mPersonPVPState = EPVPState.EMatching;
		ClientEventManager.Instance.AddEvent(GameEventID.GEPVPStateChanged);
		MessageCodeMgr.Instance.ShowMessage("PVP_OTHER_PLAYER_DENY_IN");
	}

	public void OnAskOk()
	{
		mPersonPVPState = EPVPState.EMatching;
		ClientEventManager.Instance.AddEvent(GameEventID.GEPVPStateChanged);
	}

	// 相互匹配成功,并且提前进了一段时间的pvp
	public void OnAskOkSpan()
	{
		// EMatchingSpan marks a match that succeeded while the player had already entered ahead of
		// time.
		mPersonPVPState = EPVPState.EMatchingSpan;
		ClientEventManager.Instance.AddEvent(GameEventID.GEPVPStateChanged);
		MessageCodeMgr.Instance.ShowMessage("PVP_ASK_MATCH_OK");
	}

	// 只有自己提前进,别人没有进入场景的时候
	public void OnOtherLateIn()
	{
		mPersonPVPState = EPVPState.EMatching;
		ClientEventManager.Instance.AddEvent(GameEventID.GEPVPStateChanged);
		MessageCodeMgr.Instance.ShowMessage("PVP_OTHER_PLAYER_LATE_IN");
	}

	// 自己进入场景后,提示没人确认了
	public void OnLateIn()
	{
		mPersonPVPState = EPVPState.EFree;
		ClientEventManager.Instance.AddEvent(GameEventID.GEPVPStateChanged);
	}

	public void OnReMatching()
	{
		mPersonPVPState = EPVPState.EMatching;
		ClientEventManager.Instance.AddEvent(GameEventID.GEPVPStateChanged);
		MessageCodeMgr.Instance.ShowMessage("PVP_ASK_MATCH_AGAIN");
	}

	public void SetPvPIsDraw(bool flag)
	{
		mIsPvPDraw = flag;
	}

	public bool PvPIsDraw()
	{
		return mIsPvPDraw;
	}

	public void SetPvPScore(ZentaRix.PBMsgArenaSettleUpNotice response)
	{
		// A null notice leaves all previous results and rewards untouched.
		if(response == null)
		{
			return;
		}
		// The length checks keep a shorter array from being indexed; existing entries are cleared
		// and reused rather than replaced.
		if( 0 < mPvPStatics.Length)
		{
			if(mPvPStatics[0] == null)
			{
				mPvPStatics[0] = new T3GameClient.DungeonPvPStatics();
			}
			else
			{
				mPvPStatics[0].Clear();
			}
			mPvPStatics[0].mIsVictor = true;
			mPvPStatics[0].mPlayerBattleScore = response.winner_battle_score;
			mPvPStatics[0].mPlayerDataSetId = response.winner_row_id;
			mPvPStatics[0].mPvPHonor = response.winner_get_horn;
			mPvPStatics[0].mPvPScore = response.winner_get_pvp_score;
			mPvPStatics[0].mPlayerLevel = response.winner_level;
			mPvPStatics[0].mPlayerName = response.winner_name;
			mPvPStatics[0].mPlayerCamp = response.winner_camp;
		}

		if( 1 < mPvPStatics.Length)
		{
			if(mPvPStatics[1] == null)
			{
				mPvPStatics[1] = new T3GameClient.DungeonPvPStatics();
			}
			else
			{
				mPvPStatics[1].Clear();
			}
			mPvPStatics[1].mIsVictor = false;
			mPvPStatics[1].mPlayerBattleScore = response.loser_battle_score;
			mPvPStatics[1].mPlayerDataSetId = response.loser_row_id;
			mPvPStatics[1].mPvPHonor = response.loser_get_horn;
			mPvPStatics[1].mPvPScore = response.loser_get_pvp_score;
			mPvPStatics[1].mPlayerLevel = response.loser_level;
			mPvPStatics[1].mPlayerName = response.loser_name;
			mPvPStatics[1].mPlayerCamp = response.loser_camp;
		}


				//额外奖励
		m_PvPExtraList.Clear();
		for (int index = 0; index < response.ext_rewards.Count; ++index)
		{
			if (response.ext_rewards[index] == null)
			{
				continue;
			}
			T3GameClient.RewarBoxItem extraAward = new T3GameClient.RewarBoxItem();
			extraAward.m_sheetId = response.ext_rewards[index].reward_sheed_id;
			extraAward.m_Count = response.ext_rewards[index].num;
			m_PvPExtraList.Add(extraAward);
		}

		//固定胜利奖励
		m_PvPFixList.Clear();
		for (int index = 0; index < response.participate_rewards.Count; ++index)
		{
			if (response.participate_rewards[index] == null)
			{
				continue;
			}
			T3GameClient.RewarBoxItem extraAward = new T3GameClient.RewarBoxItem();
			extraAward.m_sheetId = response.participate_rewards[index].reward_sheed_id;
			extraAward.m_Count = response.participate_rewards[index].num;
			m_PvPFixList.Add(extraAward);
		}

		c_Kills = response.kills;

		// Instance is this same singleton, so this simply stores the draw flag.
		PvPManager.Instance.SetPvPIsDraw(response.is_draw);
	}

	// 额外奖励设置
	public void SetExtraAward(ref UILabel title, ref UILabel info ,ref UILabel otherinfo)
	{
		// Labels are emptied first, so a list with no usable items leaves them blank instead of
		// showing old text.
		if (null != info)
		{
			info.text = string.Empty;
		}
		if (null != otherinfo)
		{
			otherinfo.text = string.Empty;
		}

		// The title is hidden only when the list is empty; a list whose items are all unknown
		// keeps the title visible with empty info.
		if (m_PvPExtraList == null || m_PvPExtraList.Count == 0)
		{
			if (null != title)
			{
				title.gameObject.SetActive(false);
			}
		}
		else
		{
			if (null != title)
			{
				title.gameObject.SetActive(true);
			}
			// Each recognised reward overwrites info.text, so only the last one is shown. For
			// money 100 followed by exp 50, info shows 50 with the experience icon. Item types
			// other than Nothing, UnboundMoney, Exp and ZhenQi are skipped, and otherinfo is only
			// cleared.
			for (int i = 0; i < m_PvPExtraList.Count; ++i)
			{
				BellaZo.ItemSheet itemSheet = SheetManager.Instance.GetItemSheet(m_PvPExtraList[i].m_sheetId);
				if (itemSheet == null)
				{
					continue;
				}

				if (itemSheet.m_ItemType == TItemType.Nothing || itemSheet.m_ItemType == TItemType.UnboundMoney)
				{
					if (info != null)
					{
						info.text = m_PvPExtraList[i].m_Count.ToString() + "<I=1,34,34>#ui_icon_1:tongqian</I>";
					}
				}
				else if (itemSheet.m_ItemType == TItemType.Exp)
				{
					if (info != null)
					{
						info.text = m_PvPExtraList[i].m_Count.ToString() + "<I=1,34,34>#ui_icon_1:jingyan</I>";
					}
				}
				else if (itemSheet.m_ItemType == TItemType.ZhenQi)
				{
					if (info != null)
					{
						info.text = m_PvPExtraList[i].m_Count.ToString() + "<I=1,34,34>#ui_icon_1:zhenqi</I>";
					}
				}
			}
		}
	}

	// 固定奖励设置
	public void SetFixAward(ref UILabel title, ref UILabel info)
	{
		// Uses the same display rules as SetExtraAward but reads the fixed reward list and has no
		// second info label.
		if (null != info)
		{
			info.text = string.Empty;
		}

		if (m_PvPFixList == null || m_PvPFixList.Count == 0)
		{
			if (null != title)
			{
				title.gameObject.SetActive(false);
			}
		}
		else
		{
			if (null != title)
			{
				title.gameObject.SetActive(true);
			}
			// As with the extra rewards, a later matching item replaces the text written for an
			// earlier one.
			for (int i = 0; i < m_PvPFixList.Count; ++i)
			{				
                BellaZo.ItemSheet itemSheet = SheetManager.Instance.GetItemSheet(m_PvPFixList[i].m_sheetId);
				if (itemSheet == null)
				{
					continue;
				}

				if (itemSheet.m_ItemType == TItemType.Nothing || itemSheet.m_ItemType == TItemType.UnboundMoney)
				{
					if (info != null)
					{
						info.text = m_PvPFixList[i].m_Count.ToString() + "<I=1,34,34>#ui_icon_1:tongqian</I>";
					}
				}
				else if (itemSheet.m_ItemType == TItemType.Exp)
				{
					if (info != null)
					{
						info.text = m_PvPFixList[i].m_Count.ToString() + "<I=1,34,34>#ui_icon_1:jingyan</I>";
					}
				}
				else if (itemSheet.m_ItemType == TItemType.ZhenQi)
				{
					if (info != null)
					{
						info.text = m_PvPFixList[i].m_Count.ToString() + "<I=1,34,34>#ui_icon_1:zhenqi</I>";
					}
				}
			}
		}
	}

	// 获取PVP身份信息
	public void GetEnemyInfo(ref BitMemStream bms)
	{
		// other_name arrives as UTF-8 bytes. The ready event is raised only after all enemy fields
		// are set, so listeners read complete data.
		ZentaRix.PBMsgSinglePvPEnterNotice response = bms.ReadPB<ZentaRix.PBMsgSinglePvPEnterNotice>();
		mIsLeftSide = response.is_left;
		mEnemyLevel = response.other_level;
		mEnemyName = System.Text.Encoding.UTF8.GetString(response.other_name);
		T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(GameEventID.GEPVPEnemyInfoReady);
	}

	public bool GetWaitTipState()
	{
		return mWaitTipState;
	}

	public void PvPWaitStateChange(ref BitMemStream bms)
	{
		if (bms == null)
		{
			return;
		}
		// The field is passed by ref to the stream's Serial call, so it is updated in place; a
		// null stream leaves it unchanged.
		bms.Serial(ref mWaitTipState);
	}

	public void SetPvPTimes(uint times)
	{
		mPvPTimes = times;
		// Listeners are told about the change after the new count is stored.
		T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(GameEventID.GEPvPTimesChange);
	}
    //竞技场匹配结果
	public void OnArenaMatchResult(int result)
    {
        c_MatchResult = result;
    }

    public void SendApply()
    {
        MsgPvP.SendPvPApply();
    }

    public void SendCancleApply()
    {
        MsgPvP.SendCancleApply();
    }

    public void SendGetPvPKills()
    {
        MsgPvP.SendGetPvPKills();
    }
    /// <summary>
    /// 切磋玩家返回
    /// </summary>
    public void OnPkPlayerResult(int isWin)
    {
        // The result is stored before the panel opens so the panel can read it.
        pkResult = isWin;
        GameUIManager.instance.ShowWindow("player_pk_panel", true, null, null);
    }
    // 发送切磋请求成功的回调
    public void OnPkRequestSucces()
    {
        // Sets up a one-button message box with a time parameter of 10 and the request_pk type,
        // showing the wait text while the challenge is pending.
        var paramDic = new Dictionary<string, string>();
        paramDic.Add("buttonCount", "1");
        paramDic.Add("time", "10");
        paramDic.Add("desc", StringManagerParser.instance().GetStaticStringVal("challenge_wait"));
        string type = ((int)TypeRequest.request_pk).ToString();
        paramDic.Add("type",type);
        GameUIManager.instance.ShowWindow("message_box_panel",true,paramDic,null);
    }

    void OnCancelPKReqest(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }
        // The type defaults to 0 if no parameter is read; only 0 sends the cancel request, and any
        // other value is ignored.
        int type = 0;
        eve.GetParameterInt32(ref type, 0);
        if (type == 0)
        {
            MsgPvP.CancelPKRequest();
        }
    }


}
