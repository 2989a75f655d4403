/*
 * Fills one row of the guild member list from the static CGuildMembersPanel.m_PBGuildMemberList at
 * mIndex: head icon, name, level, contribution, power, post, occupation, and online state or
 * last-offline time. It also owns a checkbox that officers can tick to pick a member. Ticking or
 * unticking updates the list view's selection and raises GEGMemebeItemChanged with the member or
 * with null. Clicking the head opens another player's menu, or the player's own property panel on
 * their own row. What the row shows depends on GuildManager.m_MyGuildMember and on
 * CGuildMembersPanel.m_IsRefresh.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
using ZentaRix;
using T3GameClient;

public class MemberItem : UIListItem
{
    

    private HeadIconBase mHeadIcon = new HeadIconBase();          //头像
    private UILabel m_Level = null;                              //等级
    private UILabel m_Name = null;                               //名字
    private UILabel m_Time = null;                               //在线时间
    private UILabel m_Contribution = null;                       //捐献
    private UILabel m_Battle = null;                             //战斗力
    private UILabel m_Post = null;                               //职务
    private UILabel m_Distance = null;                           //距离
    private UILabel m_Duty = null;                               //职业
    /// <summary>
    /// Checkbox button, shown only when the local player is not a normal member and the row belongs
    /// to someone else.
    /// </summary>
    private UIButton m_Cb = null;                                //复选框
    private UIButton MmerBtn = null;            //点击好友信息
    private UISprite m_check = null;
    /// <summary>
    /// Whether this row's checkbox is ticked; SetSelect shows the tick mark only while this is
    /// true.
    /// </summary>
    private bool m_CheckFlag;
    /// <summary>
    /// Member shown in this row; the head click uses it, and the checkbox event sends it.
    /// </summary>
    private PBGuildMember m_Data;

    private void Awake()
    {   
        UISprite headBox = ObjectCommon.GetChildUISlicedSprite(gameObject, "it/ss_icon");                              //添加头像
        UITexture headIconTexture = ObjectCommon.GetChildUITexture(gameObject, "it/head_tex");
        if (mHeadIcon != null)
        {
            mHeadIcon.SetIcon(headBox, headIconTexture);
        }
        m_Level = ObjectCommon.GetChildUILabel(gameObject, "it/l_lv");                                                          //等级
        m_Name = ObjectCommon.GetChildUILabel(gameObject, "NameLabel");                                                         //名字
        m_Time = ObjectCommon.GetChildUILabel(gameObject, "OnlinetimeLabel");                                                   //在线时间
        m_Contribution = ObjectCommon.GetChildUILabel(gameObject, "ContributionLabel");                                         //捐献
        m_Battle = ObjectCommon.GetChildUILabel(gameObject, "PowerLabel");                                                      //战斗力
        m_Post = ObjectCommon.GetChildUILabel(gameObject, "PositionLabel");                                                     //职务
        m_Distance = ObjectCommon.GetChildUILabel(gameObject, "distance");
        if (null != m_Distance)
        {
            // Distance is blanked here and not written anywhere else in this class.
            m_Distance.text = string.Empty;
        }
        m_Duty = ObjectCommon.GetChildUILabel(gameObject, "DutyLabel");                                                         //职业
        m_Cb = ObjectCommon.GetChildUIButton(gameObject, "cb");                                                                 //复选框
        if (m_Cb != null)
        {
            EventDelegate.Set(m_Cb.onClick, OnCheckBox);
        }

        m_check = ObjectCommon.GetChildUISprite(gameObject, "cb/check");                                                        //复选框
        if (m_check != null)
        {
            // Rows start unticked, so the mark and m_CheckFlag agree from the start.
            m_check.gameObject.SetActive(false);
            m_CheckFlag = false;
        }

        MmerBtn = ObjectCommon.GetChildUIButton(gameObject, "it/b1");                                          //好友的信息
        if (null != MmerBtn)
        {
            EventDelegate.Set(MmerBtn.onClick, OnClichMember);
        }
    }


    /// <summary>
    /// The head icon is cleared before it is dropped; the widget fields are only set to null.
    /// </summary>
    void OnDestroy()
    {
        m_Level = null;                  //等级
        m_Name = null;                   //名字
        m_Time = null;                   //在线时间
        m_Contribution = null;           //捐献
        m_Battle = null;                 //战斗力
        m_Post = null;                   //职务
        m_Distance = null;               //距离
        m_Duty = null;                   //职业
        m_Cb = null;
        MmerBtn = null;
        m_check = null;
        if (mHeadIcon != null)
        {
            mHeadIcon.Clear();
            mHeadIcon = null;
        } 
    }

    public override void OnInitItem()
    {
        List<PBGuildMember> mPBGuildMemberList = CGuildMembersPanel.m_PBGuildMemberList;
        // A null or empty member list returns before the visibility branch, so the row's active
        // state is left as it was.
        if (mPBGuildMemberList == null || mPBGuildMemberList.Count == 0)
        {
            return;
        }
        if (mIndex > -1 && mIndex < mPBGuildMemberList.Count)               //当前帮会队员
        {
            if (mPBGuildMemberList[mIndex] == null)
            {
                return;
            }

            // A row whose index is in range is reactivated, since an earlier pass may have hidden
            // it.
            gameObject.SetActive(true);

            // m_Data is stored before the local-member check, so the head and checkbox clicks have
            // a member even when the labels below are not filled.
            m_Data = mPBGuildMemberList[mIndex];

            // Without the local player's own member record the method stops here, and none of the
            // labels or the tick are written.
            if (Singleton<GuildManager>.GetInstance().m_MyGuildMember == null)
            {
                return;
            }
            // The checkbox is hidden for a normal member viewing any row and hidden on the local
            // player's own row; in every other case it is shown. For example, a vice leader sees
            // it on every row except their own.
            if (Singleton<GuildManager>.GetInstance().m_MyGuildMember.post == PBEGuildMemberPost.eGMP_Normal)
            {
                if (m_Cb != null)
                {
                    m_Cb.gameObject.SetActive(false);
                }
            }        
            else if (Singleton<GuildManager>.GetInstance().m_MyGuildMember.char_id == m_Data.char_id)
            {
                if (m_Cb != null)
                {
                    m_Cb.gameObject.SetActive(false);
                }
            }
            else
            {
                if (m_Cb != null)
                {
                    m_Cb.gameObject.SetActive(true);
                }
            }

            if (m_Name != null)                                              //名字
            {
                m_Name.text = mPBGuildMemberList[mIndex].char_name;
            }
            if (m_Level != null)                                            //等级
            {
                m_Level.text = mPBGuildMemberList[mIndex].char_level.ToString();
            }
            if (m_Contribution != null)                                           //捐献
            {
                m_Contribution.text = mPBGuildMemberList[mIndex].own_contribution.ToString();
            }
            if (m_Battle != null)                                                   //战斗力
            {
                m_Battle.text = mPBGuildMemberList[mIndex].combat_power.ToString();
            }
            if (m_Post != null)                                                     //职务
            {
                // A post other than the three listed leaves the label's previous text.
                switch (mPBGuildMemberList[mIndex].post)
                {
                    case PBEGuildMemberPost.eGMP_Normal:                           		//(成员)
                        m_Post.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("GMP_Normal");
                        break;
                    case PBEGuildMemberPost.eGMP_ViceLeader:                          //副帮会长
                        m_Post.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("GMP_ViceChairman");
                        break;
                    case PBEGuildMemberPost.eGMP_Leader:                           	//帮会长
                        m_Post.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("GMP_Chairman");
                        break;
                    default:
                        break;

                }
            }
            if (mHeadIcon != null)
            {
                // Icon data comes from the member's sex, occupation and icon fields.
                mHeadIcon.SetIconData(mPBGuildMemberList[mIndex].sex, mPBGuildMemberList[mIndex].occupation, mPBGuildMemberList[mIndex].icon);
            }
            if (m_Duty != null)                                                         //职业
            {
                // occupation is compared with ECareer values cast to ushort, plus the literal 6;
                // any value not listed clears the label.
                switch (mPBGuildMemberList[mIndex].occupation)
                {
                    case (ushort)ECareer.Career_TianMen:
                        m_Duty.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("TianMen");
                        break;
                    case (ushort)ECareer.Career_BaiCao:
                        m_Duty.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("BaiCao");
                        break;
                    case (ushort)ECareer.Career_MiaoYin:
                        m_Duty.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("MiaoYin");
                        break;
                    case (ushort)ECareer.Career_LingYun:
                        m_Duty.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("LingYun");
                        break;
                    case (ushort)ECareer.Career_DianCang:
                        m_Duty.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("DianCang");
                        break;
                    case 6:
                        m_Duty.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("QiXia");
                        break;
                    default:
                        m_Duty.text = string.Empty;
                        break;
                }
            }
            if (m_Time != null)                                                 //在线时间
            {
                // Online members show a fixed localized word; the others show offline_time
                // formatted in the date style.
                if (mPBGuildMemberList[mIndex].is_online == true)
                {
                    m_Time.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("online");
                }
                else
                {
                    string timestr = string.Empty;
                    //显示离线时间
                    ClientRTextSupport.GetLocalTimeRTextEx(mPBGuildMemberList[mIndex].offline_time, ClientRTextSupport.TDateTimeType.enDate, ref timestr);
                    m_Time.text = timestr;
                }
            }

            // While the members panel flags a refresh, every tick is cleared. Otherwise only the
            // row at the list's selected index is ticked, so at most one row shows a tick after a
            // redraw.
            if (CGuildMembersPanel.m_IsRefresh)
            {
                m_CheckFlag = false;
                m_check.gameObject.SetActive(false);
            }
            else
            {
                if (mSelectIndex == mIndex)
                {
                    m_CheckFlag = true;
                    m_check.gameObject.SetActive(true);
                }
                else
                {
                    m_CheckFlag = false;
                    m_check.gameObject.SetActive(false);
                }
            }

        }
        else
        {
            // An index outside the list hides the row.
            gameObject.SetActive(false);                                                 //隐藏
        }
    }

    /// <summary>
    /// Selecting reveals the tick only if this row's flag is set; deselecting always hides it.
    /// Neither branch changes the flag.
    /// </summary>
    public override void SetSelect(bool state)
    {
        if (state)
        {
            if (m_check != null)
            {
                m_check.gameObject.SetActive(m_CheckFlag);
            }
        }
        else
        {
            if (m_check != null)
            {
                m_check.gameObject.SetActive(false);
            }
        }
    }

    private void OnClichMember()
    {
        if(m_Data == null)
        {
            return;
        }
        // The local player's own row opens the property panel instead of the other-character menu.
        if (!Singleton<FriendManager>.GetInstance().IsMySelf(m_Data.char_id))
        {
            OtherCharInfo tempOtherCharInfo = Singleton<OtherCharManager>.GetInstance().GetOtherCharInfo();
            // The shared OtherCharInfo is cleared and refilled with only the id, name and icon;
            // every other field is set to zero, unknown or empty before the menu request.
            tempOtherCharInfo.Clear();
            tempOtherCharInfo.playerId = m_Data.char_id;
            tempOtherCharInfo.name = m_Data.char_name;
            tempOtherCharInfo.teamid = 0;
            tempOtherCharInfo.power = 0;
            tempOtherCharInfo.guildName = string.Empty;
            tempOtherCharInfo.camp = 0;
            tempOtherCharInfo.role = ERole.unknown;
            tempOtherCharInfo.sex = Common.ESex.NoSex;
            tempOtherCharInfo.level = 0;
            tempOtherCharInfo.headName = m_Data.icon;
            Singleton<OtherCharManager>.GetInstance().ShowOtherCharMenuRequest(tempOtherCharInfo, true);
        }
        else
        {
            GameUIManager.instance.ShowWindow("property_background_panel", true, null, null);
        }
    }

    private void OnCheckBox()
    {
        // Toggles the flag first, then shows or hides the tick to match it.
        m_CheckFlag = !m_CheckFlag;
        SetSelect(m_CheckFlag);
        if (m_CheckFlag)
        {
            // Ticking makes this row the list selection and sends the member with the event.
            // Unticking sets the selection to -1 and sends null, which marks that no member is
            // picked.
            listView.SetSelectByIndex(index);
            ClientEvent e = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGMemebeItemChanged);
            // If AddEvent returns null, no parameter is attached.
            if (e != null)
            {
            	e.AddParameter(m_Data);
            }
        }
        else
        {
           listView.SetSelectByIndex(-1);
           ClientEvent e = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGMemebeItemChanged);
            if (e != null)
            {
            	e.AddParameter(null);
            }
        }
    }
}
