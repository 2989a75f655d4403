/*
 * One row in the list used to hand guild leadership to another member. Init must run first to find
 * the row's labels, icon and button. SetMemberApplyItem fills in the member's name, level, power,
 * head icon, contribution and online status, and keeps the member for later. The row's button
 * shows a confirm dialog through the shared AffrimManager. Confirming sends a leader change
 * request for the stored member's char_id.
 */
using UnityEngine;

//管理工会成员

public class PresidentChangeItem:EXUIListItemTest
{
    private UILabel m_Name = null;
    private UILabel m_Level = null;
    private UILabel m_Battle = null;
    private UISlicedSprite m_Icon = null;
    /// <summary>
    /// Helper that sets the head icon; Release clears it and sets it to null.
    /// </summary>
    private UIIconBaseEx iconBase = new UIIconBaseEx();
    private UILabel m_Contribution = null;
    private UILabel m_Time = null;

    /// <summary>
    /// The member shown in this row, kept so the confirm callback knows whom to promote.
    /// </summary>
    private ZentaRix.PBGuildMember m_PBGuildMember = null;

    public delegate void OnClickDelegate();

    public OnClickDelegate OnClick = null;

    /// <summary>
    /// 初始化董事长项
    /// </summary>
    /// <param name="obj"></param>
    public override void Init(GameObject obj)
    {
        base.Init(obj);
        // Keeps the row's root object, as the other list items here also do.
        mObj = obj;
        m_Name = ObjectCommon.GetChildUILabel(obj, "NameLabel");
        m_Level = ObjectCommon.GetChildUILabel(obj, "LevelLabel");
        m_Battle = ObjectCommon.GetChildUILabel(obj, "PowerLabel");
        m_Icon = ObjectCommon.GetChildUISlicedSprite(obj, "ss_icon");
        m_Contribution = ObjectCommon.GetChildUILabel(obj, "ContributionLabel");
        m_Time = ObjectCommon.GetChildUILabel(obj, "OnlinetimeLabel");

        UIButton onlyApplyBtn = ObjectCommon.GetChildUIButton(obj, "btn");
        if (onlyApplyBtn != null)
        {
            // Only the OK button is wired; the rest of the row is display only.
            EventDelegate.Set(onlyApplyBtn.onClick, OnClickOkBtn);
        }
    }
    /// <summary>
    /// 重置董事长项
    /// </summary>
    /// <param name="parent"></param>
    public override void Reset(GameObject parent)
    {
        base.Reset(parent);
    }
    /// <summary>
    /// 释放董事长项
    /// </summary>
    public override void Release()
    {
        base.Release();
        m_Name = null;
        m_Level = null;
        m_Battle = null;
        m_Icon = null;
        
        m_Contribution = null;
        m_Time = null;

        // Clears the icon helper before dropping it, so its sprite is not left set.
        if (iconBase != null)
        {
            iconBase.Clear();
            iconBase = null;
        }
    }
    /// <summary>
    /// 设置董事长申请项
    /// </summary>
    /// <param name="member"></param>
    public void SetMemberApplyItem(ZentaRix.PBGuildMember member)
    {
        // A null member leaves the row and the stored member unchanged.
        if(member == null)
        {
            return;
        }
        m_PBGuildMember = member;
        if(m_Name != null)
        {
            m_Name.text = member.char_name;
        }
        if(m_Level != null)
        {
            // Formats the level, so char_level 35 shows as "Lv.35".
            m_Level.text = string.Format("Lv.{0}", member.char_level);
        }
        if(m_Battle != null)
        {
            m_Battle.text = member.combat_power.ToString();
        }
        if(m_Icon != null)
        {
            // Binds the sprite each time the row is filled, before setting the icon.
            iconBase.SetSprite(m_Icon);
            string m_AtlasName = string.Empty;
            string m_SpriteName = string.Empty;
            // The first argument follows the occupation: WARRIOR, BOW and INVALID pass 0, while
            // HAWKEYE, MAGE and CONVOKER pass 1. Any other value looks nothing up, and SetIcon
            // then receives empty atlas and sprite names.
            switch ((RoleJobEnum)member.occupation)
            {
                case RoleJobEnum.RJ_WARRIOR:
                    T3GameClient.Singleton<CreatePlayerManager>.GetInstance().GetRoleHeadIconInfo(0, member.occupation, ref m_AtlasName, ref m_SpriteName);
                    break;

                case RoleJobEnum.RJ_HAWKEYE:
                    T3GameClient.Singleton<CreatePlayerManager>.GetInstance().GetRoleHeadIconInfo(1, member.occupation, ref m_AtlasName, ref m_SpriteName);
                    break;

                case RoleJobEnum.RJ_MAGE:
                    T3GameClient.Singleton<CreatePlayerManager>.GetInstance().GetRoleHeadIconInfo(1, member.occupation, ref m_AtlasName, ref m_SpriteName);
                    break;

                case RoleJobEnum.RJ_BOW:
                    T3GameClient.Singleton<CreatePlayerManager>.GetInstance().GetRoleHeadIconInfo(0, member.occupation, ref m_AtlasName, ref m_SpriteName);
                    break;

                case RoleJobEnum.RJ_INVALID:
                    T3GameClient.Singleton<CreatePlayerManager>.GetInstance().GetRoleHeadIconInfo(0, member.occupation, ref m_AtlasName, ref m_SpriteName);
                    break;

                case RoleJobEnum.RJ_CONVOKER:
                    T3GameClient.Singleton<CreatePlayerManager>.GetInstance().GetRoleHeadIconInfo(1, member.occupation, ref m_AtlasName, ref m_SpriteName);
                    break;
                default:
                    break;
            }
            iconBase.SetIcon(m_AtlasName, m_SpriteName, DefaultIconType.DIT_Item);
        }
        if(m_Contribution != null)
        {
            m_Contribution.text = member.own_contribution.ToString();
        }
        if(m_Time != null)
        {
            // Online members show the localized online text; offline members show their offline
            // time.
            if(member.is_online)
            {
                m_Time.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("online");
            }
            else
            {
                string rTimeStr = string.Empty;
                // If the offline time cannot be turned into text, the label is blanked rather than
                // left stale.
                bool control = ClientRTextSupport.GetLocalTimeRTextEx1(member.offline_time, ref rTimeStr);
                if(control)
                {
                    m_Time.text = rTimeStr;
                }
                else
                {
                    m_Time.text = string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// 点击OK按钮
    /// </summary>
    private void OnClickOkBtn()
    {
        // The warning text and callback go into a shared manager, so they replace whatever the
        // last caller set.
        T3GameClient.Singleton<AffrimManager>.GetInstance().WarningWords = GalsaTix.StringManagerParser.instance().GetStaticStringVal("ConfirmPresidentChange");
        T3GameClient.Singleton<AffrimManager>.GetInstance().OnAffirmed = OnConfirmQuit;
        // The dialog opens only after its text and callback are set, so it reads this row's
        // values.
        GameUIManager.instance.ShowWindow("affirm_panel");
    }

    /// <summary>
    /// 确认转让责权
    /// </summary>
    private void OnConfirmQuit()
    {
        // Does nothing if the row was never filled with a member.
        if(m_PBGuildMember == null)
        {
            return;
        }
        LorvoNor.MsgGuild.SendGuildLeaderChangeRequest(m_PBGuildMember.char_id);
    }

}
