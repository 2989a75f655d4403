/*
 * Drives one teammate portrait slot. Load binds child widgets under a root by path, and FlushData
 * reads the member record for mTeamMateIndex from TeamManager. It fills in the name, level, HP/MP
 * bars, leader flag, camp label, head icon, offline marker and first buff icon, or calls Clear
 * when no member is present. FlushChatInfo shows a mini chat bubble, and the owner must call
 * Update every frame so a countdown can hide it. The constructor subscribes to the portrait
 * refresh event, and Release unsubscribes, so every instance needs Release once it is discarded.
 */
using System;
using System.Collections.Generic;
using System.Text;

using UnityEngine;
using Common;
using T3GameClient;
using GalsaTix;
using BattleModule;

public class CUITeamMateHead
{
    public GameObject mObjTeamMateRoot = null;
    public UILabel mLabName = null;
    public UILabel mLabLevel = null;
    public UILabel mLabHP = null;
    public UILabel mLabMP = null;
    public ExUIProgressBar mProHP = null;
    public ExUIProgressBar mProMP = null;
    public GameObject mObjHead = null;
    /// <summary>
    /// Team slot index used for all TeamManager lookups and returned by GetServerIndex; 255 is the
    /// value it is given on construction, Clear and Release.
    /// </summary>
    public int mTeamMateIndex = 255;
    private HeadIconBase mHeadIcon = new HeadIconBase();
    private UIEventListener mLisHead = null;
    private GameObject mObjLeaderSign = null;
    private GameObject mChatObj = null;
    private UISprite mChatSprite = null;
    private ExUIRichLabel mTalk = null;
    private GameObject mHead = null;
    private GameObject mLabelTeam = null;
    private GameObject mLevelbg = null;
    private UIIconBaseEx mBuffIcon = null;
    private ExUIRichLabel mCampLabel = null;
    private UIButton mShowPlayerBtn = null;

    private GameObject mOnlineGo = null;
    private GameObject mBg1 = null;
    private GameObject mBg2 = null;

    /// <summary>
    /// Last member record read by FlushData, kept so the next flush can tell whether a different
    /// member now fills this slot.
    /// </summary>
    private CTeamMemberDataEx mData = null;

    /// <summary>
    /// Seconds left before the chat bubble hides; Update counts it down.
    /// </summary>
    public float mRemainTime = 0f;
    public bool isPoping = false;
    /// <summary>
    /// Static, so one bubble lifetime (5 seconds by default) is shared by every portrait.
    /// </summary>
    public static float mViewMiniChatTime = 5f;

    /// <summary>
    /// The event subscription made here stays until Release removes it, so constructing without
    /// releasing leaves a live handler.
    /// </summary>
    public CUITeamMateHead()
    {
        mTeamMateIndex = 255;
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEFlushPortraitInfo, OnFlushPlayerHead);
    }

    /// <summary>
    /// A null root leaves every widget unbound. The call ends with FlushData, so the slot shows its
    /// current index right after binding.
    /// </summary>
    public void Load(GameObject root)
    {
        if (root == null)
            return;

        mObjTeamMateRoot = root;
        mOnlineGo = ObjectCommon.GetChild(mObjTeamMateRoot, "l1", false);
        if (mOnlineGo != null)
        {
            mOnlineGo.SetActive(false);
        }
        mLabName = ObjectCommon.GetChildUILabel(mObjTeamMateRoot, "l_name");
        mLabLevel = ObjectCommon.GetChildUILabel(mObjTeamMateRoot, "l_lv");
        // The HP and MP number labels are hidden at load; FlushHP and FlushMP still write their
        // text, but only the bars are visible.
        mLabHP = ObjectCommon.GetChildUILabel(mObjTeamMateRoot, "pb1/l1");
        if (mLabHP != null)
        {
            mLabHP.gameObject.SetActive(false);
        }

        mProHP = ObjectCommon.GetChildComponent<ExUIProgressBar>(mObjTeamMateRoot, "pb1");
        mLabMP = ObjectCommon.GetChildUILabel(mObjTeamMateRoot, "pb3/l1");
        if (mLabMP != null)
        {
            mLabMP.gameObject.SetActive(false);
        }
        mProMP = ObjectCommon.GetChildComponent<ExUIProgressBar>(mObjTeamMateRoot, "pb3");
        mObjHead = ObjectCommon.GetChild(mObjTeamMateRoot, "s0", false);

        // The "button" child opens the team control panel for this slot through OnMateClick.
        UIButton btn = ObjectCommon.GetChildComponent<UIButton>(mObjTeamMateRoot, "button");
		if(btn!= null)
		{
            EventDelegate.Add(btn.onClick, new EventDelegate.Callback(OnMateClick));
		}

        mBg1 = ObjectCommon.GetChild(mObjTeamMateRoot, "img", false);
        if (mBg1 != null)
        {
            mBg1.SetActive(false);
        }
        mBg2 = ObjectCommon.GetChild(mObjTeamMateRoot, "bg0", false);
        if (mBg2 != null)
        {
            mBg2.SetActive(false);
        }
        mObjLeaderSign = ObjectCommon.GetChild(mObjTeamMateRoot, "i_flag", false);
        mHead = ObjectCommon.GetChild(mObjTeamMateRoot, "ss2", false);

		// The same "ss2" child is both the head sprite handed to mHeadIcon and, below, the button
		// that opens player info.
		UISprite headIconSprite = ObjectCommon.GetChildUISlicedSprite(mObjTeamMateRoot, "ss2");
        UITexture headIconTexture = ObjectCommon.GetChildUITexture(mObjTeamMateRoot, "head_tex");

		if(mHeadIcon != null)
		{
			mHeadIcon.SetIcon(headIconSprite, headIconTexture);
		}

        mCampLabel = ObjectCommon.GetChildExUIRichLabel(mObjTeamMateRoot, "camp");
        if (mCampLabel != null)
        {
            mCampLabel.text = string.Empty;
        }

        if (null != mHead)
        {
            mShowPlayerBtn = mHead.GetComponent<UIButton>();
            if (mShowPlayerBtn != null)
            {
                EventDelegate.Add(mShowPlayerBtn.onClick, new EventDelegate.Callback(ShowPalyerInfo));
            }
        }

        mChatObj = ObjectCommon.GetChild(mObjTeamMateRoot, "mini_chat", false);
        mChatSprite = ObjectCommon.GetChildUISprite(mObjTeamMateRoot, "mini_chat/bg_0");
        mTalk = ObjectCommon.GetChildRichLabel(mObjTeamMateRoot, "mini_chat/r1");
        if (mChatObj != null)
        {
            mChatObj.SetActive(false);
            if (mTalk != null)
            {
                mTalk.text = string.Empty;
            }
        }
        mLabelTeam = ObjectCommon.GetChild(mObjTeamMateRoot, "Label", false);
        mLevelbg = ObjectCommon.GetChild(mObjTeamMateRoot, "bg1", false);
        // Only one buff icon exists per portrait; FlushBuffInfo decides which buff it shows.
        UISprite buffIconAtlas = ObjectCommon.GetChildUISprite(mObjTeamMateRoot, "ss3");
        mBuffIcon = new UIIconBaseEx();
        mBuffIcon.SetSprite(buffIconAtlas);

        FlushData();
    }

    /// <summary>
    /// Reacts only when TeamManager.GetMIndex() equals this slot's index and a member is loaded,
    /// swapping the head texture for the local player's own file ID.
    /// </summary>
    private void OnFlushPlayerHead(ClientEvent eve)
    {
        if (mData != null)
        {
            if (Singleton<TeamManager>.GetInstance().GetMIndex() == mTeamMateIndex)
            {
                if (mHeadIcon != null)
                {
                    mHeadIcon.SetTextrueIcon(Singleton<NewCharInfoManager>.GetInstance().GetSelfFileID());
                }
            }
        }
    }

    /// <summary>
    /// If the member is the local player, this opens "team_panel". Otherwise it fills the shared
    /// OtherCharInfo and asks for the other-character menu.
    /// </summary>
    private void ShowPalyerInfo()
    {
        CTeamMemberDataEx teamMember = Singleton<TeamManager>.GetInstance().GetTeamMember(mTeamMateIndex);
        PlayerEntity player = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (teamMember == null)
            return;

        if (player != null && player.mEntityID == (long)teamMember.FullId)
        {
            GameUIManager.instance.ShowWindow("team_panel", true, null);
        }
        else
        {
            OtherCharInfo otherCharInfo = Singleton<OtherCharManager>.GetInstance().GetOtherCharInfo();
            // The shared info object is cleared first so that fields left from a previous target
            // are not sent with this request.
            otherCharInfo.Clear();
            otherCharInfo.playerId = teamMember.FullId;
            otherCharInfo.name = teamMember.Name;
            Singleton<OtherCharManager>.GetInstance().ShowOtherCharMenuRequest(otherCharInfo, true);
        }

    }

    /// <summary>
    /// Puts the slot into its empty look: the "Label" placeholder is shown, and the level
    /// background, bars, head, leader flag and backgrounds are hidden. It also blanks the texts and
    /// resets the index to 255. It does not touch mData.
    /// </summary>
    public void Clear()
    {
        if (mOnlineGo != null)
        {
            mOnlineGo.SetActive(false);
        }
        // Stopping the chat here also zeroes the countdown, so a later Update cannot reopen the
        // bubble.
        StopViewMiniChat();
        if (mLabelTeam != null)
        {
            mLabelTeam.SetActive(true);
        }

        if (mLevelbg != null)
        {
            mLevelbg.SetActive(false);
        }
        if (mLabHP != null)
        {
            mLabHP.text = string.Empty;
        }
        if (mLabLevel != null)
        {
            mLabLevel.text = string.Empty;
        }
        if (mLabMP != null)
        {
            mLabMP.text = string.Empty;
        }
        if (mLabName != null)
        {
            mLabName.text = string.Empty;
        }
        if (mProHP != null)
        {
            mProHP.sliderValue = 0;
            mProHP.gameObject.SetActive(false);
        }
        if (mProMP != null)
        {
            mProMP.sliderValue = 0;
            mProMP.gameObject.SetActive(false);
        }

        if (mObjHead != null)
        {
            mObjHead.SetActive(false);
        }
        mTeamMateIndex = 255;
        if (mObjLeaderSign != null)
        {
            mObjLeaderSign.SetActive(false);
        }

        if (mHead != null)
        {
            mHead.SetActive(false);
        }

        if (mBuffIcon != null)
        {
            mBuffIcon.Clear();
        }
        if (mBg1 != null)
        {
            mBg1.SetActive(false);
        }
        if (mBg2 != null)
        {
            mBg2.SetActive(false);
        }
        if (mHeadIcon != null)
        {
            mHeadIcon.Clear();
        }
        if (mCampLabel != null)
        {
            mCampLabel.text = string.Empty;
        }
    }

    /// <summary>
    /// Undoes the constructor's subscription and drops widget references. The null checks in the
    /// flush methods let later calls do nothing instead of touching old widgets.
    /// </summary>
    public void Release()
    {

        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEFlushPortraitInfo, OnFlushPlayerHead);
        mObjTeamMateRoot = null;
        mLabHP = null;
        mLabLevel = null;
        mLabMP = null;
        mLabName = null;
        mProHP = null;
        mProMP = null;
        mObjHead = null;
        mHead = null;
        if (mHeadIcon != null)
        {
            mHeadIcon.Clear();
            mHeadIcon = null;
        }
        mLevelbg = null;
        mLabelTeam = null;
        if (mLisHead != null)
            mLisHead.onClick = null;
        mLisHead = null;
        mTeamMateIndex = 255;

    }

    /// <summary>
    /// Pass flush=false to change the index without redrawing, for example before a batch of
    /// updates followed by one FlushData.
    /// </summary>
    public void SetMateIndex(int index, bool flush = true)
    {
        mTeamMateIndex = index;
        if (flush)
            FlushData();
    }

    public int GetServerIndex()
    {
        return mTeamMateIndex;
    }

    /// <summary>
    /// Re-reads the member for the current index and redraws every part of the portrait from it.
    /// </summary>
    public void FlushData()
    {
        CTeamMemberDataEx memberData = Singleton<TeamManager>.GetInstance().GetTeamMember(mTeamMateIndex);
        // When a different member (a different FullId) now occupies the slot, the old member's
        // chat bubble is cut off so it does not appear under the new name.
        if (mData != null && memberData != null && mData.FullId != memberData.FullId)
        {
            StopViewMiniChat();
        }

        mData = memberData;
        // A missing record or a member marked not Present both fall back to the empty look.
        if (mData == null || mData.Present == false)
        {
            Clear();
            return;
        }

        if (mLabelTeam != null)
        {
            mLabelTeam.SetActive(false);
        }
        if (mLevelbg != null)
        {
            mLevelbg.SetActive(true);
        }
        if (mObjTeamMateRoot != null)
        {
            mObjTeamMateRoot.SetActive(true);
        }
        if (mObjHead != null)
        {
            mObjHead.SetActive(true);
        }
        if (mHead != null)
        {
            mHead.SetActive(true);
        }

        if (mLabLevel != null)
        {
            mLabLevel.text = mData.Level.ToString();
        }
        if (mLabName != null)
        {
            mLabName.text = mData.Name;
        }
        if (mProHP != null)
        {
            mProHP.gameObject.SetActive(true);
        }
        if (mProMP != null)
        {
            mProMP.sliderValue = 0;
            mProMP.gameObject.SetActive(true);
        }

        FlushHP(mData.CurHp, mData.MaxHp);
        FlushMP(mData.CurMp, mData.MaxMp);
        FlushLeaderFlag();


        if (mBg1 != null)
        {
            mBg1.SetActive(true);
        }

        if (mBg2 != null)
        {
            mBg2.SetActive(true);
        }

        if (mCampLabel != null)
        {
            StringBuilder str = new StringBuilder();
            // The format string is looked up by key from the string manager, and the camp ID is
            // substituted as its first argument.
            str.AppendFormat(StringManagerParser.instance().GetStaticStringVal("SSCampIconSize28"), mData.CampID.ToString());
            mCampLabel.text = str.ToString();

        }

        string spritename = string.Empty;
        string headiconbgsrpite = string.Empty;
        CreatePlayerManager createPlayerManager = Singleton<CreatePlayerManager>.GetInstance();
        // The role and sex lookup fills two names by reference; only the background sprite name is
        // used here, for the head button.
        createPlayerManager.GetRoleHeadIconInfo(mData.Sex, (int)mData.Role, ref spritename, ref headiconbgsrpite); 
		if(mHeadIcon != null)
		{
			mHeadIcon.SetIconData(mData.Sex, mData.Role, mData.CustomIcon);

            mHeadIcon.SetOnLine(mData.IsOnLine);
		}

        if (mOnlineGo != null)
        {
            // The "l1" marker is shown when the member is offline and hidden when online.
            mOnlineGo.SetActive(!mData.IsOnLine);
        }
        if (mShowPlayerBtn != null)
        {
            // All four button states get the same sprite, so the head looks the same when hovered,
            // pressed or disabled.
            mShowPlayerBtn.normalSprite = headiconbgsrpite;
            mShowPlayerBtn.hoverSprite = headiconbgsrpite;
            mShowPlayerBtn.pressedSprite = headiconbgsrpite;
            mShowPlayerBtn.disabledSprite = headiconbgsrpite;
        }
        FlushBuffInfo(mData);
    }

    /// <summary>
    /// Shows only the first buff in the member's list. The buff ID is looked up in the battle
    /// config, and the icon is cleared when the list is empty, the buff config is missing or it has
    /// no UI info.
    /// </summary>
    public void FlushBuffInfo(CTeamMemberDataEx data)
    {
        if (mBuffIcon == null)
            return;

        if (data == null)
            return;

        List<int> buffList = data.BuffInfo;
        if (buffList == null || buffList.Count == 0)
        {
            mBuffIcon.Clear();
            return;
        }

        BUFFData buffData = Singleton<BattleDataManager>.GetInstance().GetConfigData(BattleCfgType.BC_BUFF_DATA, buffList[0]) as BUFFData;
        if (buffData == null)
        {
            mBuffIcon.Clear();
            return;
        }
        SkillUIInfoData skillData = buffData.m_SkillUIInfoData;
        if (skillData == null)
        {
            mBuffIcon.Clear();
            return;
        }

        // The icon is cleared before the new atlas and icon are set, the same reset the failure
        // paths use.
        mBuffIcon.Clear();
        mBuffIcon.SetIcon(skillData.m_sAtlas, skillData.m_sIcon, DefaultIconType.DIT_Item);
    }

    /// <summary>
    /// An empty string hides the bubble and stops the countdown. Any other text shows the bubble,
    /// resizes it and restarts the countdown.
    /// </summary>
    public void FlushChatInfo(string str)
    {
        if (str != string.Empty)
        {
            string strContent = str;
            if (mChatObj != null)
            {
                mChatObj.SetActive(true);
                if (mTalk != null)
                {
                    // Voice messages are shown by their third colon-separated field. For
                    // "A:Voice$$B:C:D", the split gives four parts and the bubble shows "C"; with
                    // fewer than four parts, the full text is shown.
                    int nIndex = str.IndexOf("Voice$$");
                    if (nIndex >= 0)
                    {
                        string[] sSplitStrArray = str.Split(new char[] { ':' });
                        if (sSplitStrArray.Length >= 4)
                        {
                            strContent = sSplitStrArray[2];
                        }
                    }        

                    mTalk.text = strContent;
                }

                if (mChatSprite != null && mTalk != null)
                {
                    ExUIRichLineList lines = mTalk.GetRichLineList();
                    mTalk.transform.localPosition = new Vector3(xyjClient.Setting.MiniTeamChatLabelX, xyjClient.Setting.MiniTeamChatLabelY, 0f);
                    mChatSprite.width = mTalk.GetShowWidth() + ((int)xyjClient.Setting.MiniTeamOffsetWidth);
                    int lineCount = lines.GetLineCount() > (int)xyjClient.Setting.MiniTeamChatLabelMaxLine ? (int)xyjClient.Setting.MiniTeamChatLabelMaxLine : lines.GetLineCount();
                    mChatSprite.height = lines.GetHeight(0, lineCount - 1) + ((int)xyjClient.Setting.MiniTeamOffsetHeight);
                }
            }
            // Every new message resets the countdown to the full time, even if a bubble is already
            // showing.
            StartViewMiniChat();
        }
        else
        {
            StopViewMiniChat();
            if (mChatObj != null)
            {
                mChatObj.SetActive(false);
                if (mTalk != null)
                {
                    mTalk.text = string.Empty;
                }
            }
        }

    }

    /// <summary>
    /// The leader flag is hidden outside a team and on every slot whose index differs from
    /// TeamManager's leader index.
    /// </summary>
    public void FlushLeaderFlag()
    {
        if (mObjLeaderSign == null || mData == null)
            return;
        if (Singleton<TeamManager>.GetInstance().IsInTeam() == false)
        {
            mObjLeaderSign.SetActive(false);
            return;
        }
        if (Singleton<TeamManager>.GetInstance().GetLeaderIndex() != mTeamMateIndex)
        {
            mObjLeaderSign.SetActive(false);
        }
        else
        {
            mObjLeaderSign.SetActive(true);
        }
    }

    /// <summary>
    /// Negative current values are clamped to 0 before both the text and the bar. The maximum is
    /// used as given.
    /// </summary>
    public void FlushHP(int cur, int max)
    {
        if (cur < 0)
            cur = 0;
        if (mLabHP != null)
        {
            mLabHP.text = string.Format("{0}/{1}", cur, max);
        }
        if (mProHP != null)
        {
            mProHP.sliderValue = this.GetShowSliderValue(cur, max);
        }
    }

    public void FlushMP(int cur, int max)
    {
        if (cur < 0)
            cur = 0;
        if (mLabMP != null)
        {
            mLabMP.text = string.Format("{0}/{1}", cur, max);
        }
        if (mProMP != null)
        {
            mProMP.sliderValue = GetShowSliderValue(cur, max);
        }
    }

    /// <summary>
    /// Returns the bar fill from 0 to 1. A non-positive max gives a full bar, current at or above
    /// max gives 1, and otherwise cur 30 of max 120 gives 0.25.
    /// </summary>
    private float GetShowSliderValue(int cur, int max)
    {
        if (max <= 0)
            return 1;
        if (cur <= 0)
            return 0;
        if (cur >= max)
            return 1;
        return (float)cur / (float)max;
    }
    /// <summary>
    /// Empty slots (no data, a FullId of 0 or less, or not Present) ignore the click; otherwise the
    /// slot index is passed as the show parameter of "team_control_panel".
    /// </summary>
    private void OnMateClick()
    {
        if (mData == null || mData.FullId <= 0 || mData.Present == false)
        {
            return;
        }
        GameUIManager.instance.ShowWindow("team_control_panel", true, mTeamMateIndex);
    }

    private void StartViewMiniChat()
    {
        // isPoping is a public flag mirroring whether the bubble countdown is running.
        isPoping = true;
        mRemainTime = mViewMiniChatTime;
        SetMiniChatVisible();
    }

    private void StopViewMiniChat()
    {
        isPoping = false;
        mRemainTime = 0;
        SetMiniChatVisible();
    }

    /// <summary>
    /// The bubble is active exactly while time remains, so Start shows it and Stop hides it.
    /// </summary>
    private void SetMiniChatVisible()
    {
        if (mChatObj != null)
        {
            mChatObj.SetActive(mRemainTime > 0);
        }
    }
    /// <summary>
    /// After expiry, every call runs StopViewMiniChat again, which resets the time to 0 and keeps
    /// the bubble hidden until the next message.
    /// </summary>
    public void Update()
    {
        mRemainTime -= Time.deltaTime;
        if (mRemainTime <= 0)
        {
            StopViewMiniChat();
        }
    }

}
