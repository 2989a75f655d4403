/*
 * One row of the guild member management list. Init caches the row's controls and routes checkbox
 * clicks to OnClichMember. SetMemberItem fills the labels and icon from a PBGuildMember, unticks
 * the checkbox and stores the panel's selection callback. Each click flips m_CheckBoxFlag and
 * reports the member with the new state, so the panel can add it to or remove it from its
 * selection.
 */
using Common;
using ZentaRix;
using ProtoBuf;
using T3GameClient;
using LorvoNor;
using GalsaTix;
using UnityEngine;


public class MemberControlItem : EXUIListItemTest
{
	/// <summary>
	/// 玩家名字
	/// </summary>
	UILabel m_Name = null;

    /// <summary>
    /// 玩家等级
    /// </summary>
    UILabel m_Level = null;

	/// <summary>
	/// 玩家职位
	/// </summary>
	UILabel m_Post = null;

	/// <summary>
	/// 玩家战功
	/// </summary>
	UILabel m_Battle = null;

	/// <summary>
	/// 玩家贡献
	/// </summary>
	UILabel m_Contribution = null;

	/// <summary>
	/// 玩家头像icon
	/// </summary>
	UISlicedSprite m_Icon = null;

	/// <summary>
	/// 玩家在线时间
	/// </summary>
	UILabel m_Time = null;

	/// <summary>
	/// 选择框选择框
	/// </summary>
    ExUICheckbox m_Box = null;

    /// <summary>
    /// The member this row currently shows. It is passed back through the callback whenever the
    /// checkbox changes.
    /// </summary>
    PBGuildMember m_PBGuildMember = null;
    /// <summary>
    /// 选择框
    /// </summary>
    private bool m_CheckBoxFlag = false;
    /// <summary>
    /// Callback signature: the row's member, plus true when it was just ticked and false when
    /// unticked.
    /// </summary>
    public delegate void OnClickDelegate(PBGuildMember member,bool flag);
    /// <summary>
    /// Assigned by SetMemberItem. It must be set before the checkbox can be clicked, because
    /// OnClichMember calls it directly.
    /// </summary>
    public OnClickDelegate OnClick;

    /// <summary>
    /// Created by its field initializer. Release clears it and sets it to null, after which
    /// SetMemberItem skips the icon calls.
    /// </summary>
    private UIIconBaseEx iconBase = new UIIconBaseEx();

	#region 继承方法
	public override void Init(GameObject obj)
	{
		base.Init(obj);

		mObj = obj;

		// 获取控件
		m_Name = ObjectCommon.GetChildUILabel(obj, "NameLabel");

        m_Level = ObjectCommon.GetChildUILabel(obj, "LevelLabel");

		m_Post = ObjectCommon.GetChildUILabel(obj, "PositionLabel");

		m_Battle = ObjectCommon.GetChildUILabel(obj, "PowerLabel");

		m_Contribution = ObjectCommon.GetChildUILabel(obj, "ContributionLabel");

		m_Time = ObjectCommon.GetChildUILabel(obj, "OnlinetimeLabel");

		m_Icon = ObjectCommon.GetChildUISlicedSprite(obj, "it/ss_icon");

		m_Box = ObjectCommon.GetChildCheckBox(obj, "cb");
        if (m_Box != null)
        {
            // Rows start unticked, matching the panel, which empties its selection on every
            // refresh.
            m_Box.startsChecked = false;
            m_Box.onClickEvent = OnClichMember;
        }
	}

	public override void Reset(GameObject parent)
	{
		base.Reset(parent);
	}

	public override void Release()
	{
		base.Release();
        // 清理数据
        m_Name = null;
        m_Level = null;
        m_Post = null;
        m_Battle = null;
        m_Contribution = null;
        m_Time = null;
        m_Icon = null;
        if (iconBase != null)
        {
            iconBase.Clear();
            iconBase = null;
        }
	}
	#endregion

	/// <summary>
	/// 设置管理界面的人员信息
	/// </summary>
	/// <param name="member"></param>
	/// <param name="onClick"></param>
	public void SetMemberItem(PBGuildMember member,OnClickDelegate onClick)
	{
		if (member == null)
			return;
        if (m_Box != null)
        {
            // Resets both the internal flag and the visible tick when the row is filled, so they
            // agree and the row starts unselected.
            m_CheckBoxFlag = false;
            m_Box.isChecked = false;
        }
		OnClick = onClick;
        m_PBGuildMember = member;
		if (m_Name != null)
		{
			m_Name.text = member.char_name;
		}

        if (m_Level != null)
        {
            // For example, char_level 35 is shown as "Lv.35".
            m_Level.text = string.Format("Lv.{0}",member.char_level);
        }

		if (m_Contribution != null)
		{
			m_Contribution.text = member.own_contribution.ToString();
		}

		if (m_Battle != null)
		{
			m_Battle.text = member.combat_power.ToString();
		}

		// Only the three listed posts set text. Any other post value leaves the label's previous
		// text in place.
		if (m_Post != null)
		{
			if (member.post == PBEGuildMemberPost.eGMP_Normal)
			{
				m_Post.text = StringManagerParser.instance().GetStaticStringVal("GMP_Normal");
			}
			else if (member.post == PBEGuildMemberPost.eGMP_ViceLeader)
			{
				m_Post.text = StringManagerParser.instance().GetStaticStringVal("GMP_ViceChairman");
			}
			else if (member.post == PBEGuildMemberPost.eGMP_Leader)
			{
				m_Post.text = StringManagerParser.instance().GetStaticStringVal("GMP_Chairman");
			}
		}

		if (m_Icon != null)
		{
            if (iconBase != null)
            {
                iconBase.SetSprite(m_Icon);
            }
            string iconName = string.Empty;
            string atlasPath = string.Empty;
            // Occupations 1, 4 and 5 pass 0 as the first argument, and 2, 3 and 6 pass 1. Any
            // other value leaves both names empty, and SetIcon is then called with empty strings.
            switch (member.occupation)
            {
                case 1:
                    Singleton<CreatePlayerManager>.GetInstance().GetRoleHeadIconInfo(0, member.occupation, ref iconName, ref atlasPath);
                    break;

                case 2:
                    Singleton<CreatePlayerManager>.GetInstance().GetRoleHeadIconInfo(1, member.occupation, ref iconName, ref atlasPath);
                    break;

                case 3:
                    Singleton<CreatePlayerManager>.GetInstance().GetRoleHeadIconInfo(1, member.occupation, ref iconName, ref atlasPath);
                    break;

                case 4:
                    Singleton<CreatePlayerManager>.GetInstance().GetRoleHeadIconInfo(0, member.occupation, ref iconName, ref atlasPath);
                    break;
                case 5:
                    Singleton<CreatePlayerManager>.GetInstance().GetRoleHeadIconInfo(0, member.occupation, ref iconName, ref atlasPath);
                    break;

                case 6:
                    Singleton<CreatePlayerManager>.GetInstance().GetRoleHeadIconInfo(1, member.occupation, ref iconName, ref atlasPath);
                    break;
            }
            if (iconBase != null)
            {
                iconBase.SetIcon(iconName, atlasPath, DefaultIconType.DIT_Item);
            }
		}

		if (m_Time != null)
		{
            // Online members show the static "online" text. Offline members show offline_time as
            // formatted by GetLocalTimeRTextEx1, or an empty string if the formatting fails.
            if (member.is_online)
            {
                m_Time.text = StringManagerParser.instance().GetStaticStringVal("online");
            }
            else
            {
                string time = string.Empty;
                if (ClientRTextSupport.GetLocalTimeRTextEx1(member.offline_time, ref time))
                {
                    m_Time.text = time;
                }
                else
                {
                    m_Time.text = string.Empty;
                }
            }


		}
        if (m_CheckBoxFlag)
        {
            OnClichMember();
        }
	}

	#region 点击方法

	
	/// <summary>
	/// 选中当前成员
	/// </summary>
	void OnClichMember()
	{
        // The flag is toggled locally rather than read from m_Box, so it relies on each click
        // reaching this method exactly once. The callback receives the new state.
        m_CheckBoxFlag =! m_CheckBoxFlag;
        OnClick(m_PBGuildMember,m_CheckBoxFlag);
	}
	#endregion
}
