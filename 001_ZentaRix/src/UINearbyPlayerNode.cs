/*
 * Fills one row of the nearby-player list from UINearbyPlayerNodeData at this item's mIndex.
 * OnInitItem shows team size, background shade, head icon, power, name, level, class text and camp
 * badge, then sets the invite button. Clicking the head fills the shared OtherCharInfo and asks
 * for the character menu. The invite handler and SetBtnStatus use the same test: if the local
 * player is in a team or the target has no team, it is a direct invite (JoinOther); otherwise it
 * is a join application (Apply).
 */
using UnityEngine;
using T3GameClient;
using LorvoNor;
using GalsaTix;

public class UINearbyPlayerNode : UIListItem
{
    private ExUIRichLabel mNameLabel = null;
    private UILabel mLevelLabel = null;
    private UILabel mPowerLabel = null;
    private UILabel mJobLabel = null;
    private UISprite mCampSprite = null;
    private UIButton mTeamInviteButton = null;
    private UILabel mTeamInviteButtonLabel = null;
    private UILabel mTeamNumLabel = null;
    private UISlicedSprite mBg = null;
    /// <summary>
    /// Row data; null until OnInitItem finds a valid index, and reset by Clear, so both click
    /// handlers return early while it is null.
    /// </summary>
    private TeamManager.ScreenPlayer mData = null;
    private UIButton mHeadBtn = null;

    /// <summary>
    /// Created with the item, bound to its widgets in Awake, cleared on each OnInitItem and
    /// released in OnDestroy.
    /// </summary>
    private HeadIconBase mHeadIcon = new HeadIconBase();

    void Awake()
    {
        mBg = ObjectCommon.GetChildUISlicedSprite(gameObject, "ss1n");
        mTeamNumLabel = ObjectCommon.GetChildUILabel(gameObject, "l2");
        if (mTeamNumLabel != null)
        {
            mTeamNumLabel.text = string.Empty;
        }
        mNameLabel = ObjectCommon.GetChildExUIRichLabel(gameObject, "l1");
        if (mNameLabel != null)
        {
            mNameLabel.text = string.Empty;
        }

        mCampSprite = ObjectCommon.GetChildUISprite(gameObject, "camp");

        mLevelLabel = ObjectCommon.GetChildUILabel(gameObject, "head/l");
        if (mLevelLabel != null)
        {
            mLevelLabel.text = string.Empty;
        }

        mPowerLabel = ObjectCommon.GetChildUILabel(gameObject, "l6");
        if (mPowerLabel != null)
        {
            mPowerLabel.text = string.Empty;
        }
	
        mJobLabel = ObjectCommon.GetChildUILabel(gameObject, "l4");
        if (mJobLabel != null)
        {
            mJobLabel.text = string.Empty;
        }

        // 头像
        UISprite back = ObjectCommon.GetChildUISlicedSprite(gameObject, "head/ss3");
        UITexture icon = ObjectCommon.GetChildUITexture(gameObject, "head/head_tex");
        if(mHeadIcon != null)
        {
            mHeadIcon.SetIcon(back, icon);
        }

        mTeamInviteButton = ObjectCommon.GetChildUIButton(gameObject, "btn0");
        if (mTeamInviteButton != null)
        {
            // Add appends to the click list, unlike the Set used for the head button below.
            EventDelegate.Add(mTeamInviteButton.onClick, OnBtnInviteClicked);
        }

        mTeamInviteButtonLabel = ObjectCommon.GetChildUILabel(gameObject, "btn0/$l1");
        if (mTeamInviteButtonLabel != null)
        {
            // Left null here; SetBtnStatus writes the real caption once a row is bound.
            mTeamInviteButtonLabel.text = null;
        }

        mHeadBtn = ObjectCommon.GetChildUIButton(gameObject, "btn_head");
        if (mHeadBtn != null)
        {
            EventDelegate.Set(mHeadBtn.onClick, this.OnHeadClick);
        }
    }

    /// <summary>
    /// 点击头像// 头像跳转查看人物信息
    /// </summary>
    private void OnHeadClick()
    {
        if (mData == null)
        {
            return;
        }

        OtherCharInfo info = OtherCharManager.GetInstance().GetOtherCharInfo();
        // The info object comes from the manager and is reused, so it is cleared before this
        // player's fields go in.
        info.Clear();
        info.playerId = (ulong)mData.mEntityID;
        info.name = mData.mRoleName;
        // The team id is set to 0 and the guild name left empty for nearby players.
        info.teamid = 0;
        info.power = mData.mPower;
        info.guildName = string.Empty;
        info.camp = mData.mCamp;
        info.role = mData.mRole;
        info.sex = mData.mSex;
        info.level = mData.mLevel;
        info.headName = mData.mCustomIcon;
        OtherCharManager.GetInstance().ShowOtherCharMenuRequest(info, true);
    }

    public override void OnInitItem()
    {
        if (mHeadIcon != null)
        {
            // Cleared before any early return, so a row that fails to bind shows no earlier head
            // image.
            mHeadIcon.Clear();
        }

        var nearbyPlayers = UINearbyPlayerNodeData.GetInstance().m_ListViewDataList;
        if (nearbyPlayers == null)
            return;

        if (mIndex > -1 && mIndex < nearbyPlayers.Count)
        {
            // The list is typed as ScreenPlayer; a null entry stops the fill after the head was
            // cleared.
            mData = nearbyPlayers[mIndex] as TeamManager.ScreenPlayer;
            if (mData == null)
                return;
        }
        else
            return;

        // 几个人的
        if (mData.mTeamMemberCount > 0)
        {
            if (mTeamNumLabel != null)
            {
                mTeamNumLabel.text = string.Format(StringManagerParser.instance().GetStaticStringVal("TeamNum"),
                    mData.mTeamMemberCount.ToString(), 4.ToString());
            }
        }
        else
        {
            if (mTeamNumLabel != null)
            {
                mTeamNumLabel.text = StringManagerParser.instance().GetStaticStringVal("NoTeam");
            }
        }

        // 处理背景色
        ClientCommon.SetBgColorByType(mBg, mIndex % 2 == 0 ? Common.ItemBgColorType.CIBT_Brown : Common.ItemBgColorType.CIBT_Shallow);

        // 头像
        if(mHeadIcon != null)
        {
            mHeadIcon.SetIconData(mData.mSex, mData.mRole, mData.mCustomIcon);
        }

        if (mPowerLabel != null)
        {
            mPowerLabel.text = string.Format(StringManagerParser.instance().GetStaticStringVal("TeamMemberPower"), mData.mPower);
        }
    
        if (mNameLabel != null)
        {
            mNameLabel.text = mData.mRoleName;
        }

        if (mLevelLabel != null)
        {
            mLevelLabel.text = mData.mLevel.ToString();
        }

        if (mJobLabel != null)
        {
            // Roles not listed here fall to the default and show the TianMen text.
            switch (mData.mRole)
            {
                case Common.ERole.MiaoYin:
                    mJobLabel.text = StringManagerParser.instance().GetStaticStringVal("MiaoYin");
                    break;
                case Common.ERole.BaiCao:
                    mJobLabel.text = StringManagerParser.instance().GetStaticStringVal("BaiCao");
                    break;
                case Common.ERole.LingYun:
                    mJobLabel.text = StringManagerParser.instance().GetStaticStringVal("LingYun");
                    break;
                case Common.ERole.TianMen:
                default:
                    mJobLabel.text = StringManagerParser.instance().GetStaticStringVal("TianMen");
                    break;
            }
        }

        // Only camps 1 to 3 have a badge; for example, camp 2 uses sprite "zhenying2", and any
        // other value hides the sprite.
        if (1 <= mData.mCamp && mData.mCamp <= 3)
        {
            if (mCampSprite != null)
            {
                mCampSprite.gameObject.SetActive(true);
            }
            string campSpriteName = string.Format("zhenying{0}", mData.mCamp);
            
            if (mCampSprite != null)
            {
                mCampSprite.spriteName = campSpriteName;
            }
        }
        else
        {
            if (mCampSprite != null)
            {
                mCampSprite.gameObject.SetActive(false);
            }
        }

        // Runs after mData is set, because the caption and enabled state depend on it.
        SetBtnStatus();
    }
    void OnDestroy()
    {
        if(mHeadIcon != null)
        {
            mHeadIcon.Clear();
            mHeadIcon = null;
        }
    }

    private void SetBtnStatus()
    {
        if (mData != null)
        {
            // Checked first: an existing teammate gets the already-in-team caption and a disabled
            // button.
            if (TeamManager.GetInstance().IsTeammate(mData.mEntityID))
            {
                mTeamInviteButtonLabel.text = StringManagerParser.instance().GetStaticStringVal("AllreadayInTeam");
                SetBtnEnabled(false);
            }
            else if (TeamManager.GetInstance().IsInTeam() 		// 玩家在队伍中 不用请求组队　直接邀请
                || (mData.mTeamMemberCount <= 0)) 			// 该玩家没有队伍
            {
                // Same condition as the direct-invite branch in OnBtnInviteClicked, so the caption
                // matches the message that is sent.
                mTeamInviteButtonLabel.text = StringManagerParser.instance().GetStaticStringVal("FriendInvitaRank");
                SetBtnEnabled(true);
            }
            else
            {
                // The target leads or belongs to another team while the local player has none, so
                // the button applies to join.
                mTeamInviteButtonLabel.text = StringManagerParser.instance().GetStaticStringVal("FriendApplyRank");
                SetBtnEnabled(true);
            }
        }
        else
        {
            // With no bound row the button stays disabled.
            SetBtnEnabled(false);
        }
    }

    private void SetBtnEnabled(bool boo)
    {
        if (mTeamInviteButton != null)
        {
            mTeamInviteButton.isEnabled = boo;
        }
    }

    private void OnBtnInviteClicked()
    {
        if (mData != null)
        {
            // 如果玩家在队伍中 不用请求组队，直接邀请
            // 如果玩家没有队伍
            if (TeamManager.GetInstance().IsInTeam() || mData.mTeamMemberCount <= 0)
            {
                // Direct invite by entity id; the else branch sends a join application with false
                // as its second argument.
                MsgTeam.JoinOther((ulong)mData.mEntityID);
            }
            else
            {
                MsgTeam.Apply((ulong)mData.mEntityID, false);
            }
        }	
    }


    public void Free()
    {
        // Only delegates to Clear.
        Clear();
    }

    public override void Clear()
    {
        // Dropping the data makes the head and invite handlers do nothing until the row is bound
        // again.
        mData = null;
    }
}
