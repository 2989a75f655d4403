/*
 * Drives one row of the friend list, reading its entry from FriendManager.mCurList at mIndex each
 * time OnInitItem runs. Awake binds the row's widgets and two click targets. The whole row
 * (OnBtnClick) selects the friend as the chat target, and the head button (OnClcikOpBtn) opens the
 * other-character menu. An entry whose char_sign is "mishu" is drawn as a fixed helper entry and
 * opens the guidance note panel instead. OnInitItem also sets the unread dot and, when
 * FriendManager flags ask for it, selects the row itself through OnBtnClick before resetting those
 * flags.
 */
using System.Collections.Generic;
using UnityEngine;

class UIFriendItem : UIListItem
{
    /// <summary>
    /// Background sprite names for an unselected row (WEIXUAN) and a selected one (XUAN). SetSelect
    /// swaps them, and Awake and OnInitItem reset to WEIXUAN.
    /// </summary>
    private const string WEIXUAN = "weixuanzhong";
    private const string XUAN = "xuanzhong";
    UILabel mLevel;
    UILabel mStatus;
    UILabel mJob;
    GameObject mSelect;
    UILabel mName;
    UIButton mBtn;
    ExUIButton mOpBtn = null;
    /// <summary>
    /// Cached from FriendManager.mCurList in OnInitItem. The click handlers index it with
    /// base.index, so they rely on OnInitItem having run first.
    /// </summary>
    List<T3GameClient.FriendDate> mlist;
    GameObject mDot;
    UISprite m_Bg;
    UISprite m_camp = null;
    HeadIconBase mHeadIcon = new HeadIconBase();
    void Awake()
    {
        UISprite customIconSprite = ObjectCommon.GetChildUISlicedSprite(gameObject, "it1/ss_icon");
        UITexture customIcon = ObjectCommon.GetChildUITexture(gameObject, "it1/head_tex");
        if (mHeadIcon != null)
        {
            mHeadIcon.SetIcon(customIconSprite, customIcon);
        }
        mLevel = ObjectCommon.GetChildUILabel(gameObject, "it1/l_lv");
        mStatus = ObjectCommon.GetChildUILabel(gameObject, "l2");
        mJob = ObjectCommon.GetChildUILabel(gameObject, "l_class");
        // The selection marker and the dot start hidden; OnInitItem and SetSelect change them
        // later.
        mSelect = ObjectCommon.GetChild(gameObject, "select");
        if (null != mSelect)
        {
            mSelect.SetActive(false);
        }

        m_Bg = ObjectCommon.GetChildUISprite(gameObject, "bg1");
        if (m_Bg != null)
        {
            m_Bg.spriteName = WEIXUAN;
        }
        // The row's own UIButton receives the row click.
        mBtn = gameObject.GetComponent<UIButton>();
        if(mBtn != null)
        {
            EventDelegate.Set(mBtn.onClick, OnBtnClick);
        }
        mOpBtn = ObjectCommon.GetChildExUIButton(gameObject, "it1/b1");
        if (null != mOpBtn)
        {
            mOpBtn.OnButtonClick = OnClcikOpBtn;
        }
        
        mName = ObjectCommon.GetChildUILabel(gameObject, "l0");
        mDot = ObjectCommon.GetChild(gameObject, "Dot");
        if (mDot != null)
        {
            mDot.SetActive(false);
        }

        m_camp = ObjectCommon.GetChildUISprite(gameObject, "camp");
    }

    void OnDestroy()
    {
        mLevel = null;
        mStatus = null;
        mJob = null;
        mSelect = null;
        mName = null;
        mBtn = null;
        mOpBtn = null;
        mDot = null;
        m_Bg = null;
        m_camp = null;

        if (mHeadIcon != null)
        {
            mHeadIcon.Clear();
            mHeadIcon = null;
        }
    }

    public override void OnInitItem()
    {
        // Re-read on every refresh, so the row follows whatever list the manager currently holds.
        mlist = T3GameClient.Singleton<T3GameClient.FriendManager>.GetInstance().mCurList;
        if (null == mlist)
        {
            return;
        }

        if (mHeadIcon != null)
        {
            // Clear runs before the index checks, so the icon is cleared even when mIndex is out
            // of range or the entry is null and the method returns early.
            mHeadIcon.Clear();
        }

        if (mIndex > -1 && mIndex < mlist.Count)
        {
            if (null == mlist[mIndex])
            {
                return;
            }
            // Each refresh starts the row unselected. The auto-select further down may select it
            // again, so this reset must stay before it.
            if (null != mSelect)
            {
                mSelect.SetActive(false);
            }
            if (m_Bg != null)
            {
                m_Bg.spriteName = WEIXUAN;
            }
            
            // The "mishu" entry gets its icon from Setting.FriendHelpIcon, a fixed name string,
            // and empty level, job and status, with camp and dot hidden. It needs no char_base.
            if (mlist[mIndex].char_sign.Equals("mishu"))
            {
                if (mHeadIcon != null)
                {
                    mHeadIcon.SetSpriteIcon("activity_icon", xyjClient.Setting.FriendHelpIcon, DefaultIconType.DIT_Item);
                    mHeadIcon.ShieldCustomIcon();
                }
                if (null != mLevel)
                {
                    mLevel.text = string.Empty;
                }
                if (null != mName)
                {
                    mName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("ShuShanShenXian");
                }
                if (null != mJob)
                {
                    mJob.text = string.Empty;
                }
                if (null != mStatus)
                {
                    mStatus.text = string.Empty;
                }
                if (null != m_camp)
                {
                    m_camp.gameObject.SetActive(false);
                }
                if (null != mDot)
                {
                    mDot.SetActive(false);
                }
            }
            else
            {
                // Other entries need char_base. Without it the row keeps its earlier text, with
                // only the icon cleared and the selection reset.
                if (null == mlist[mIndex].char_base)
                {
                    return;
                }

                if (mHeadIcon != null)
                {
                    mHeadIcon.SetIconData(mlist[mIndex].char_base.char_gender, mlist[mIndex].char_base.char_job, mlist[mIndex].char_base.head_icon);
                }
                if (null != mLevel)
                {
                    mLevel.text = "Lv." + mlist[mIndex].char_base.char_level.ToString();
                }

                if (null != mName)
                {
                    mName.text = mlist[mIndex].char_base.char_name;
                }

                if (null != mJob)
                {
                    mJob.text = T3GameClient.Singleton<CreatePlayerManager>.GetInstance().GetRoleName((byte)mlist[mIndex].char_base.char_job);
                }

                if (null != mStatus)
                {
                    // Only bit 0 of char_state is tested. For example, state 5 (binary 101) shows
                    // "online" and state 4 shows "nologin".
                    if ((mlist[mIndex].char_base.char_state & 1u) != 0)
                    {
                        mStatus.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("online");
                        mStatus.color = new Color(0.0f, 0.53333336f, 0.0627451f);
                    }
                    else
                    {
                        mStatus.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("nologin");
                        mStatus.color = new Color(0.101960786f, 0.12941177f, 0.0392156877f);
                    }
                }

                // An unread chat shows this row's dot and also the shared
                // CFriendPanel.mLastRedObj; the else branch hides only this row's dot.
                if (mlist[mIndex].IsChat)
                {
                    if (null != mDot)
                    {
                        mDot.SetActive(true);
                    }
                    if (null != CFriendPanel.mLastRedObj)
                    {
                        CFriendPanel.mLastRedObj.SetActive(true);
                    }
                }
                else
                {
                    if (null != mDot)
                    {
                        mDot.SetActive(false);
                    }
                }

                // On the Lately tab with mPrivate set, the row whose char id matches mLastCharId
                // through IsShortIdEqual selects itself. Both flags are then reset so that other
                // rows and later refreshes do not repeat it.
                if (T3GameClient.Singleton<T3GameClient.FriendManager>.GetInstance().mFriendTab == T3GameClient.EFriendTab.ELately
                    && T3GameClient.Singleton<T3GameClient.FriendManager>.GetInstance().mPrivate
                    && T3GameClient.FriendManager.IsShortIdEqual(T3GameClient.Singleton<T3GameClient.FriendManager>.GetInstance().mLastCharId
                    , mlist[mIndex].char_base.char_id))
                {
                    OnBtnClick();
                    T3GameClient.Singleton<T3GameClient.FriendManager>.GetInstance().mPrivate = false;
                    T3GameClient.Singleton<T3GameClient.FriendManager>.GetInstance().mLastCharId = 0;
                }

                // mPrivateRed selects row 0 once and is then cleared. A "mishu" entry or an entry
                // without char_base at index 0 never reaches this check, so in that case the flag
                // stays set.
                if (T3GameClient.Singleton<T3GameClient.FriendManager>.GetInstance().mPrivateRed && mIndex == 0)
                {
                    OnBtnClick();
                    T3GameClient.Singleton<T3GameClient.FriendManager>.GetInstance().mPrivateRed = false;
                }

                // Camp values 1 to 3 pick the sprite, e.g. 1 gives "zhenying1"; any other value
                // hides it, so a reused row does not show an earlier camp.
                if (null != m_camp && (null != mlist[mIndex].char_base && mlist[mIndex].char_base.char_camp >= 1 && mlist[mIndex].char_base.char_camp <= 3))
                {
                    m_camp.gameObject.SetActive(true);

                    string camp_icon = string.Format("zhenying{0}", mlist[mIndex].char_base.char_camp);
                    m_camp.spriteName = camp_icon;
                }
                else if (null != m_camp)
                {
                    m_camp.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Without the select object nothing changes, including the background sprite.
    /// </summary>
    public override void SetSelect(bool state)
    {
        if (mSelect != null)
        {
            if (state)
            { 
                mSelect.SetActive(true);
                if (m_Bg != null)
                {
                    m_Bg.spriteName = XUAN;
                }
            }
            else
            {
                mSelect.SetActive(false);

                if (m_Bg != null)
                {
                    m_Bg.spriteName = WEIXUAN;
                }
            }
        }
    }

    void OnBtnClick()
    {
        // Selection goes through the list view first, for both kinds of entry.
        base.listView.SetSelectByIndex(base.index);
        int tIndex = base.index;
        if (tIndex < mlist.Count && null != mlist[tIndex])
        {
            if (!mlist[tIndex].char_sign.Equals("mishu"))
            {
                // Opening the chat clears the entry's unread flag only on the Lately tab.
                if (T3GameClient.Singleton<T3GameClient.FriendManager>.GetInstance().mFriendTab == T3GameClient.EFriendTab.ELately)
                {
                    mlist[tIndex].IsChat = false;
                }
                // Hands the entry to FriendManager as the chat target, zeroes the friend message
                // count, and raises GERefreshFriendChat and GEFriendAdd for listeners.
                T3GameClient.Singleton<T3GameClient.FriendManager>.GetInstance().mFriendInfo = mlist[tIndex];
                if (null != mDot)
                {
                    mDot.SetActive(false);
                }
                T3GameClient.Singleton<RedIconManger>.Instance.FriendMsgCount = 0;
                T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GERefreshFriendChat); 
                T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEFriendAdd);
            }
            else
            {
                GameUIManager.instance.ShowWindow("guidance_note_panel");
            }
        }
    }

    void OnClcikOpBtn()
    {
        base.listView.SetSelectByIndex(base.index);
        int tIndex = base.index;
        // Unlike OnBtnClick, this handler also rejects a negative index before reading the list.
        if (tIndex < 0 || tIndex >= mlist.Count || null == mlist[tIndex])
        {
            return;
        }

        if (!mlist[tIndex].char_sign.Equals("mishu"))
        {
            if (null == mlist[tIndex].char_base)
            {
                return;
            }
            
            ZentaRix.PBCharFriendBase friend = mlist[tIndex].char_base;
            // bCanFriend is false for every friend entry, and unlike UIApplyItem the guild name is
            // filled in from guild_name.
            bool bCanFriend = false;

            OtherCharInfo optCharInfo = T3GameClient.Singleton<OtherCharManager>.GetInstance().GetOtherCharInfo();
            optCharInfo.Clear();
            optCharInfo.playerId = friend.char_id;
            optCharInfo.name = friend.char_name;
            optCharInfo.teamid = 0;
            optCharInfo.power = friend.char_battlescore;
            optCharInfo.guildName = friend.guild_name;
            optCharInfo.camp = friend.char_camp;
            optCharInfo.role = (Common.ERole)friend.char_job;
            optCharInfo.sex = (Common.ESex)friend.char_gender;
            optCharInfo.level = friend.char_level;
            optCharInfo.headName = friend.head_icon;

            T3GameClient.Singleton<OtherCharManager>.GetInstance().ShowOtherCharMenuRequest(optCharInfo, bCanFriend);
        }
        else
        {
            // The helper entry opens the guidance note panel instead of the character menu.
            GameUIManager.instance.ShowWindow("guidance_note_panel");
        }
    }
}
