/*
 * Drives one row of a list of characters who either asked to be friends or are suggested as
 * friends. Init binds the row's child widgets and buttons. FlushDate fills the row from a
 * FriendDate and FlushReDate fills it from a RecommonFriend; both store charId, the id that the
 * agree and cancel buttons act on. SetRecommod switches the agree button from answering an
 * incoming request to sending a new add request. Release clears the icon helpers and references
 * before calling base.Release.
 */
using System;
using UnityEngine;

public class UIApplyItem : EXUIListItemTest
{
    UISlicedSprite mHead;
    UILabel mLevel;
    SimpleIcon mJob;
    UIButton AgreeBtn;
    UIButton CancleBtn;
    UILabel mName;
    /// <summary>
    /// Set by the last successful FlushDate or FlushReDate call. The agree and cancel handlers send
    /// it and also store it in FriendManager.mCurAddId.
    /// </summary>
    UInt64 charId;
    /// <summary>
    /// Set only by SetRecommod and never reset in this class.
    /// </summary>
    bool IsRecommond = false;
    UISprite mSBg = null;
    UILabel mPower = null;
    UILabel mDuty = null;
    UISprite m_camp = null;
    ExUIButton mOpBtn = null;
    /// <summary>
    /// OnClcikOpBtn checks mFriendDate first, so it wins when both fields have been set on the same
    /// row.
    /// </summary>
    T3GameClient.FriendDate mFriendDate = null;
    T3GameClient.RecommonFriend mRecommonFriend = null;
    /// <summary>
    /// Created with the row. Init hands it the sprite and texture, the flush methods pass gender,
    /// job and head icon, and Release clears and drops it.
    /// </summary>
    HeadIconBase mHeadIcon = new HeadIconBase();
    /// 初始化
    public override void Init(GameObject obj)
    {
        base.Init(obj);
        mHead = ObjectCommon.GetChildUISlicedSprite(obj, "it1/ss_icon");
	    UITexture customIcon = ObjectCommon.GetChildUITexture(obj, "it1/head_tex");
        if (mHeadIcon != null)
        {
            mHeadIcon.SetIcon(mHead, customIcon);
        }

        mLevel = ObjectCommon.GetChildUILabel(obj, "it1/l_lv");
        mJob = ObjectCommon.AddChildSimpleIcon(obj, "zhiyeimg");
        AgreeBtn = ObjectCommon.GetChildUIButton(obj, "btn0");
        if (null != AgreeBtn)
        {
            EventDelegate.Set(AgreeBtn.onClick, OnClickAgreeBtn);
        }
        CancleBtn = ObjectCommon.GetChildUIButton(obj, "btn1");
        if (null != CancleBtn)
        {
            EventDelegate.Set(CancleBtn.onClick, OnClickCancleBtn);
        }
        mName = ObjectCommon.GetChildUILabel(obj, "l0");

        mSBg = ObjectCommon.GetChildUISprite(obj, "ss0");
        if (null != mSBg)
        {
            // The row background starts with the Normal colour type.
            ClientCommon.SetBgColorByType(mSBg, Common.ItemBgColorType.IBCT_Normal);
        }

        mPower = ObjectCommon.GetChildUILabel(obj, "l_pwr");
        mDuty = ObjectCommon.GetChildUILabel(obj, "l_class");
        m_camp = ObjectCommon.GetChildUISprite(obj, "camp");

        mOpBtn = ObjectCommon.GetChildExUIButton(obj, "it1/b1");
        if (null != mOpBtn)
        {
            // The head button opens the other-character menu for this row.
            mOpBtn.OnButtonClick = OnClcikOpBtn;
        }
    }

    public override void Release()
    {
        this.mHead = null;
        this.mLevel = null;
        // The job icon is cleared before its reference is dropped, and base.Release runs last,
        // after the row's own state is gone.
        if(this.mJob != null)
        {
            mJob.ClearIcon();
            this.mJob = null;
        }

        this.AgreeBtn = null;
        this.CancleBtn = null;
        this.mName = null;
        this.mPower = null;
        this.mDuty = null;
        this.m_camp = null;
        this.mOpBtn = null;
        this.mFriendDate = null;
        this.mRecommonFriend = null;
        if (mHeadIcon != null)
        {
            mHeadIcon.Clear();
            mHeadIcon = null;
        }

        base.Release();
    }


    void OnClcikOpBtn()
    {
        // These defaults reach the menu for a recommended row or a row never flushed. That means
        // the id comes from mRecommonFriend (or stays 0), the name is empty, stats are zero, role
        // is unknown, there is no sex, and bCanFriend is true.
        bool bCanFriend = true;
        ulong char_id = 0;
        string name = string.Empty;
        ushort teamid = 0;
        int power = 0;
        string guildName = string.Empty;
        int camp = 0;
        Common.ERole role = Common.ERole.unknown;
        Common.ESex sex = Common.ESex.NoSex;
        int level = 0;
        string headName = string.Empty;

        if (null != this.mFriendDate && null != this.mFriendDate.char_base)
        {
            ZentaRix.PBCharFriendBase friend = this.mFriendDate.char_base;
            // A FriendDate row passes bCanFriend false along with its profile; team id stays 0 and
            // guild name stays empty.
            bCanFriend = false;
            char_id = friend.char_id;
            name = friend.char_name;
            teamid = 0;
            power = friend.char_battlescore;
            guildName = string.Empty;
            camp = friend.char_camp;
            role = (Common.ERole)friend.char_job;
            sex = (Common.ESex)friend.char_gender;
            level = friend.char_level;
            headName = friend.head_icon;
        }
        else if (null != this.mRecommonFriend)
        {
            bCanFriend = true;
            char_id = this.mRecommonFriend.char_id;
        }

        // The manager's info object is cleared before it is filled, then passed back with
        // bCanFriend to request the menu.
        OtherCharInfo optCharInfo = T3GameClient.Singleton<OtherCharManager>.GetInstance().GetOtherCharInfo();
        optCharInfo.Clear();
        optCharInfo.playerId = char_id;
        optCharInfo.name = name;
        optCharInfo.teamid = teamid;
        optCharInfo.power = power;
        optCharInfo.guildName = guildName;
        optCharInfo.camp = camp;
        optCharInfo.role = role;
        optCharInfo.sex = sex;
        optCharInfo.level = level;
        optCharInfo.headName = headName;
        T3GameClient.Singleton<OtherCharManager>.GetInstance().ShowOtherCharMenuRequest(optCharInfo, bCanFriend);
        return;
    }

    public void FlushDate(T3GameClient.FriendDate node)
    {
        // A node without char_base is ignored, so the row keeps whatever it showed before.
        if (null == node || null == node.char_base)
        {
            return;
        }

        mFriendDate = node;

        charId = node.char_base.char_id;

        if (null != mHeadIcon)
        {
            mHeadIcon.SetIconData(node.char_base.char_gender, node.char_base.char_job, node.char_base.head_icon);
        }

        if (null != mLevel)
        {
            // BuildLv is a format string with one slot for the level; for example, level 35 fills
            // it with "35".
            mLevel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("BuildLv"), node.char_base.char_level.ToString());
        }
        if (null != mName)
        {
            mName.text = node.char_base.char_name;
        }

        if (null != mPower)
        {
            mPower.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Pet_Tooltip_Score"), node.char_base.char_battlescore.ToString());
        }

        if (null != mDuty)
        {
            mDuty.text = T3GameClient.Singleton<CreatePlayerManager>.GetInstance().GetRoleName((byte)node.char_base.char_job); ;
        }

        // Camp values outside 1..3 hide the camp sprite, so a reused row does not keep an earlier
        // camp icon.
        if (null != m_camp && (null != node.char_base && node.char_base.char_camp >= 1 && node.char_base.char_camp <= 3))
        {
            m_camp.gameObject.SetActive(true);

            // Camp 2 gives the sprite name "zhenying2".
            string camp_icon = string.Format("zhenying{0}", node.char_base.char_camp);
            m_camp.spriteName = camp_icon;
        }
        else if (null != m_camp)
        {
            m_camp.gameObject.SetActive(false);
        }
    }

    public void SetRecommod()
    {

        // The agree button sends a new add request only after this call; otherwise it answers an
        // incoming request with Agree.
        IsRecommond = true;
    }


    public void FlushReDate(T3GameClient.RecommonFriend node)
    {
        if (null == node)
        {
            return;
        }
        mRecommonFriend = node;
        charId = node.char_id;

        if (null != mHeadIcon)
        {
            mHeadIcon.SetIconData(node.char_gender, node.char_job, node.headIcon);
        }

        if (null != mLevel)
        {
            mLevel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("BuildLv"), node.char_level.ToString());
        }

        if (null != mName)
        {
            mName.text = node.char_name;
        }

        if (null != mPower)
        {
            mPower.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Pet_Tooltip_Score"), node.power.ToString());
        }

        if (null != mDuty)
        {
            mDuty.text = T3GameClient.Singleton<CreatePlayerManager>.GetInstance().GetRoleName((byte)node.char_job); ;
        }

        // Uses the same 1..3 rule as FlushDate, read from camp_type: 3 gives "zhenying3", while 0
        // hides the sprite.
        if (null != m_camp && (node.camp_type >= 1 && node.camp_type <= 3))
        {
            m_camp.gameObject.SetActive(true);

            string camp_icon = string.Format("zhenying{0}", node.camp_type);
            m_camp.spriteName = camp_icon;
        }
        else if (null != m_camp)
        {
            m_camp.gameObject.SetActive(false);
        }
    }

    void OnClickAgreeBtn()
    {
        // A recommended row sends a fresh add request, and an applicant row answers with
        // enFriend_Agree. Both branches record charId in FriendManager.mCurAddId.
        if(IsRecommond == true)
        {
            LorvoNor.MsgFriend.SendAddFriendWithAck(charId);
            T3GameClient.Singleton<T3GameClient.FriendManager>.GetInstance().mCurAddId = charId;            
        }
        else{
            LorvoNor.MsgFriend.SendAddFriendAck(charId, Common.EFriendAck.enFriend_Agree);
            T3GameClient.Singleton<T3GameClient.FriendManager>.GetInstance().mCurAddId = charId;
        }
    }

    void OnClickCancleBtn()
    {
        // Rejects the request with enFriend_Cancle and records the id in the same way as the agree
        // button.
        LorvoNor.MsgFriend.SendAddFriendAck(charId,Common.EFriendAck.enFriend_Cancle);
        T3GameClient.Singleton<T3GameClient.FriendManager>.GetInstance().mCurAddId = charId;
    }
}
