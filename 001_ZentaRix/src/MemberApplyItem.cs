/*
 * One row of the guild application list. Awake caches the labels and head icon and binds the
 * approve, refuse and head buttons. When the list view initializes the row, OnInitItem takes the
 * entry at mIndex from CGuildMemberApplyPanel's static applicant list, fills the labels and stores
 * the entry in data. The buttons then act on data.char_id: approve and refuse send confirm
 * requests, and the head button opens the player info menu or the player's own property panel.
 */
using System;
using System.Collections.Generic;
using Common;
using ZentaRix;
using ProtoBuf;
using T3GameClient;
using LorvoNor;
using UnityEngine;


public class MemberApplyItem : UIListItem
{
    /// <summary>
    /// 申请玩家的名字
    /// </summary>
    UILabel m_Name = null;

    /// <summary>
    /// 玩家的职位
    /// </summary>
    UILabel m_Duty = null;

    /// <summary>
    /// 玩家的等级
    /// </summary>
    UILabel m_Level = null;

    /// <summary>
    /// 玩家的头像等级
    /// </summary>
    UILabel m_HeadLevel = null;

    /// <summary>
    /// 玩家的战功
    /// </summary>
    UILabel m_Battle = null;

    /// <summary>
    /// 玩家的信息
    /// </summary>
    PBGuildApplicant data = null;

    /// <summary>
    /// 玩家的头像icon
    /// </summary>
    HeadIconBase mHeadIcon = new HeadIconBase();
    /// <summary>
    /// Button over the head icon, which opens details of the applicant.
    /// </summary>
    UIButton m_HeadBtn = null;
    void Awake()
    {
		// 获取玩家头像
		UISprite thMemberHead = ObjectCommon.GetChildUISlicedSprite(gameObject, "it/ss_icon");
		UITexture thMemberIcon = ObjectCommon.GetChildUITexture(gameObject, "it/head_tex");
		// mHeadIcon is created by its field initializer, so it is non-null here and only becomes
		// null in OnDestroy.
		if (mHeadIcon != null)
		{
			mHeadIcon.SetIcon(thMemberHead, thMemberIcon);
		}
        

		// 获取玩家信息
		m_Name = ObjectCommon.GetChildUILabel(gameObject, "NameLabel");
		m_Duty = ObjectCommon.GetChildUILabel(gameObject, "DutyLabel");
		m_Level = ObjectCommon.GetChildUILabel(gameObject, "levelLabel");
		m_HeadLevel = ObjectCommon.GetChildUILabel(gameObject, "it/l_lv");
		m_Battle = ObjectCommon.GetChildUILabel(gameObject, "PowerLabel");

		// 获取批准按钮
		UIButton thOkButton = ObjectCommon.GetChildUIButton(gameObject, "btn0");
		if (thOkButton != null)
		{
			EventDelegate.Set(thOkButton.onClick, OnClickOkBtn);
		}

		// 获取拒绝按钮
		UIButton thRefuseButton = ObjectCommon.GetChildUIButton(gameObject, "btn1");
		if (thRefuseButton != null)
		{
			EventDelegate.Set(thRefuseButton.onClick, OnClickNoBtn);
		}

        m_HeadBtn = ObjectCommon.GetChildUIButton(gameObject, "it/b1");
        if (m_HeadBtn != null)
        {
            EventDelegate.Set(m_HeadBtn.onClick, OnClickHeadBtn);
        }
    }

    void OnDestroy()
    {
        // 清理数据
        m_Name = null;
        m_Duty = null;
        m_Level = null;
        m_HeadLevel = null;
        m_Battle = null;
        data = null;
        if (mHeadIcon != null)
        {
            mHeadIcon.Clear();
            mHeadIcon = null;
        }
        m_HeadBtn = null;
    }

	public override void OnInitItem()
	{
		// A row holds no applicant until this runs. mIndex is the row's position and selects the
		// entry in the panel's static list.
		List<PBGuildApplicant> thMemberApplyList = CGuildMemberApplyPanel.m_GuildApplicantList;

		if (thMemberApplyList == null)
			return;

		// An index outside the list hides the row. For example, if the list has 2 entries, the row
		// with index 2 is deactivated. A null entry returns early and leaves the row and its
		// previous data unchanged.
		if (mIndex > -1 && mIndex < thMemberApplyList.Count)
		{
		    if (thMemberApplyList[mIndex] == null)
		    {
		        return;
		    }

		    gameObject.SetActive(true);
		    data = thMemberApplyList[mIndex];
		    //玩家名字
		    if (m_Name != null)
		        m_Name.text = thMemberApplyList[mIndex].char_name;
		    //玩家等级
		    if (m_Level != null)
		        m_Level.text = thMemberApplyList[mIndex].char_level.ToString();

		    //头像等级
		    if (m_HeadLevel != null)
		        m_HeadLevel.text = thMemberApplyList[mIndex].char_level.ToString();

		    //玩家战力
		    if (m_Battle != null)
		        m_Battle.text = thMemberApplyList[mIndex].combat_power.ToString();

		    //头像
		    if (mHeadIcon != null)
		    {
		        mHeadIcon.SetIconData(thMemberApplyList[mIndex].sex, thMemberApplyList[mIndex].occupation,
		            thMemberApplyList[mIndex].icon);
		    }
		}
		else
		{
			gameObject.SetActive(false);
		}
	}

    //协议
    private void OnClickOkBtn()
    {
        // data is null until OnInitItem assigns it, so clicks before that do nothing.
        if (data == null)
            return;

        // Approve passes the applicant's char_id as the first argument and a null list.
        MsgGuild.SendGuildApplyConfirmRequest(data.char_id,null);
    }


    //协议
    private void OnClickNoBtn()
    {
        if (data == null)
            return;
        List<ulong> ulId = new List<ulong>();
        ulId.Add(data.char_id);
        // Refuse passes 0 as the first argument and a one-element list with this applicant's
        // char_id, the same shape the panel uses to refuse everyone.
        MsgGuild.SendGuildApplyConfirmRequest(0, ulId);
    }
    
    //点击看玩家详情

    private void OnClickHeadBtn()
    {
        if (data == null)
        {
            return;
        }
        // For the player's own entry the property panel opens. For anyone else, the shared
        // OtherCharInfo is cleared first so fields from a previously viewed player do not carry
        // over.
        if (!Singleton<FriendManager>.GetInstance().IsMySelf(data.char_id))
        {
            OtherCharInfo OtherInfo = Singleton<OtherCharManager>.GetInstance().GetOtherCharInfo();
            OtherInfo.Clear();
            OtherInfo.playerId = data.char_id;
            OtherInfo.name = data.char_name;
            // The applicant record supplies only id, name and icon, so the remaining fields are
            // set to zero, empty or unknown values before the menu request.
            OtherInfo.teamid = 0;
            OtherInfo.power = 0;
            OtherInfo.guildName = string.Empty;
            OtherInfo.camp = 0;
            OtherInfo.role = ERole.unknown;
            OtherInfo.sex = ESex.NoSex;
            OtherInfo.level = 0;
            OtherInfo.headName = data.icon;

            Singleton<OtherCharManager>.GetInstance().ShowOtherCharMenuRequest(OtherInfo, true);
        }
        else
        {
            GameUIManager.instance.ShowWindow("property_background_panel");
        }

    }
}
