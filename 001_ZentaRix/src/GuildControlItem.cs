/*
 * Implements one row of the guild management list and turns a click on that row into opening a
 * guild window. The row's ExUITab click runs OnClichTab. OnClichTab first reports the row's
 * GuildControl to the owner through OnClick, then closes every guild sub-window with CloseAll, and
 * then opens the window chosen by m_ID. Before opening, each window handler checks the player's
 * guild post from GuildManager. Handlers for IDs 0 to 6 refuse only eGMP_Normal members. The
 * handler for ID 7 admits only eGMP_Chairman. The handler for ID 8 always shows SERVICE_NOT_OPEN.
 * The panel's SetItem/SetSelect calls keep the tab and the highlight in step.
 */
using UnityEngine;
using Common;
using LorvoNor;

public class GuildControlItem : EXUIListItemTest
{
    public delegate void OnClickDelegate(GuildControl info);

    private UILabel m_Name;
    private UISprite m_Select;

    private ExUITab m_Tab;

    /// <summary>
    /// Public so the owning panel can match rows by m_ID; set only through SetItem.
    /// </summary>
    public GuildControl m_GuildControl;

    /// <summary>
    /// Kept across SetItem calls that pass a null handler, so a row reused from a pool keeps its
    /// previous callback.
    /// </summary>
    public OnClickDelegate OnClick;

    public override void Init(GameObject obj)
    {
        base.Init(obj);
        this.mObj = obj;

        m_Name = ObjectCommon.GetChildUILabel(obj, "Label1");
        m_Select = ObjectCommon.GetChildUISprite(obj, "select");

        // Without an ExUITab on the root object the row never reacts to clicks, though it still
        // shows its name.
        m_Tab = obj.GetComponent<ExUITab>();
        if (m_Tab != null)
        {
            m_Tab.OnClickHandler = this.OnClichTab;
        }
    }

    public override void Reset(GameObject parent)
    {
        base.Reset(parent);
    }

    public override void Release()
    {
        base.Release();

        m_Name = null;
        m_Select = null;

        m_Tab = null;
    }

    public void SetItem(GuildControl item, bool flag, OnClickDelegate handler)
    {
        // A null entry leaves the row completely unchanged, including its name, tab state and
        // highlight.
        if (item == null)
        {
            return;
        }

        if (handler != null)
        {
            this.OnClick = handler;
        }

        m_GuildControl = item;

        if (m_Name != null)
        {
            m_Name.text = item.m_Name;
        }

        // The flag sets both the tab state and the highlight sprite, so a row is either fully
        // selected or fully unselected after this call.
        if (flag)
        {
            if (m_Tab != null)
            {
                m_Tab.OnTab();
            }
        }
        else
        {
            if (m_Tab != null)
            {
                m_Tab.UnTab();
            }
        }

        SetSelect(flag);
    }

    public void SetSelect(bool flag)
    {
        if (m_Select != null)
        {
            m_Select.gameObject.SetActive(flag);
        }
    }

    /// <summary>
    /// Order matters. The owner is notified before windows change, so the highlight moves even when
    /// the permission check later refuses. CloseAll runs before the switch, so a refused or unknown
    /// ID still leaves all guild windows closed.
    /// </summary>
    void OnClichTab(ExUIWidget sender)
    {
        if (m_GuildControl == null)
        {
            return;
        }

        if (this.OnClick != null)
        {
            OnClick(m_GuildControl);
        }

        CloseAll();

        // IDs 0 to 8 map to fixed windows. Any other ID only closes windows. For example, ID 4
        // asks the server for applicants and then shows the apply panel.
        switch (m_GuildControl.m_ID)
        {
            case 0:
                {
                    //用户行会升级界面
                    OnClickGuildUpBtn();
                }
                break;

            case 1:
                {
                    //行会建筑升级
                    OnClickBuildUpBtn();
                }
                break;

            case 2:
                {
                    //行会技能天赋
                    OnClickSkillUpBtn();
                }
                break;

            case 3:
                {
                    //行会活动开启
                    OnClickOpenBtn();
                }
                break;

            case 4:
                {
                    //行会申请列表
                    OnClickApplyBtn();
                }
                break;

            case 5:
                {
                    //行会成员管理
                    OnClickSetMemberBtn();
                }
                break;

            case 6:
                {
                    //行会设置、解散
                    OnClickSetGuildBtn();
                }
                break;
            case 7:
                {
                    //会长变更
                    OnClickTrsformBtn();
                }
                break;
            case 8:
                {
                    //行会捐献
                    OnClickPayBtn();
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Each of the nine windows that the switch can open is listed here, so a newly clicked entry
    /// never stacks on top of another guild window.
    /// </summary>
    void CloseAll()
    {
        GameUIManager.instance.CloseWindowToRollback("guild_levelup_panel");
        GameUIManager.instance.CloseWindowToRollback("guild_building_levelup_panel");
        GameUIManager.instance.CloseWindowToRollback("guild_skill_research_panel");
        GameUIManager.instance.CloseWindowToRollback("guild_member_apply_panel");
        GameUIManager.instance.CloseWindowToRollback("guild_members_control_panel");
        GameUIManager.instance.CloseWindowToRollback("guild_setup_panel");
        GameUIManager.instance.CloseWindowToRollback("guild_president_change_panel");
        GameUIManager.instance.CloseWindowToRollback("guild_pay_panel");
        GameUIManager.instance.CloseWindowToRollback("guild_active_open_panel");
    }

    void OnClickGuildUpBtn()
    {
        // With no membership record the click is silently ignored; the windows have already been
        // closed.
        if (GuildManager.GetInstance().m_MyGuildMember == null)
        {
            return;
        }

        if (GuildManager.GetInstance().m_MyGuildMember.post == ZentaRix.PBEGuildMemberPost.eGMP_Normal)
        {
            MessageCodeMgr.GetInstance().ShowMessage("donthaveextentofpower");
        }
        else
        {
            GameUIManager.instance.ShowWindow("guild_levelup_panel", true);
        }
    }

    void OnClickBuildUpBtn()
    {
        if (GuildManager.GetInstance().m_MyGuildMember == null)
        {
            return;
        }

        if (GuildManager.GetInstance().m_MyGuildMember.post == ZentaRix.PBEGuildMemberPost.eGMP_Normal)
        {
            MessageCodeMgr.GetInstance().ShowMessage("donthaveextentofpower");
        }
        else
        {
            GameUIManager.instance.ShowWindow("guild_building_levelup_panel", true);
        }
    }

    void OnClickSkillUpBtn()
    {
        if (GuildManager.GetInstance().m_MyGuildMember == null)
        {
            return;
        }

        if (GuildManager.GetInstance().m_MyGuildMember.post == ZentaRix.PBEGuildMemberPost.eGMP_Normal)
        {
            MessageCodeMgr.GetInstance().ShowMessage("donthaveextentofpower");
        }
        else
        {
            // The study-info request is sent before the window opens, so the window can show the
            // server's reply once it arrives.
            MsgGuild.SendGuildSkillStudyInfoRequest();
            GameUIManager.instance.ShowWindow("guild_skill_research_panel", true);
        }
    }

    void OnClickOpenBtn()
    {
        if (GuildManager.GetInstance().m_MyGuildMember == null)
        {
            return;
        }

        if (GuildManager.GetInstance().m_MyGuildMember.post == ZentaRix.PBEGuildMemberPost.eGMP_Normal)
        {
            MessageCodeMgr.GetInstance().ShowMessage("donthaveextentofpower");
        }
        else
        {
            GameUIManager.instance.ShowWindow("guild_active_open_panel", true);
        }
    }

    void OnClickSetMemberBtn()
    {
        if (GuildManager.GetInstance().m_MyGuildMember == null)
        {
            return;
        }

        if (GuildManager.GetInstance().m_MyGuildMember.post == ZentaRix.PBEGuildMemberPost.eGMP_Normal)
        {
            MessageCodeMgr.GetInstance().ShowMessage("donthaveextentofpower");
        }
        else
        {
            GameUIManager.instance.ShowWindow("guild_members_control_panel", true);
        }
    }

    void OnClickApplyBtn()
    {
        if (GuildManager.GetInstance().m_MyGuildMember == null)
        {
            return;
        }

        if (GuildManager.GetInstance().m_MyGuildMember.post == ZentaRix.PBEGuildMemberPost.eGMP_Normal)
        {
            MessageCodeMgr.GetInstance().ShowMessage("donthaveextentofpower");
        }
        else
        {
            MsgGuild.SendGuildApplicantsRequest();
            GameUIManager.instance.ShowWindow("guild_member_apply_panel", true);
        }
    }

    void OnClickSetGuildBtn()
    {
        if (GuildManager.GetInstance().m_MyGuildMember == null)
        {
            return;
        }

        if (GuildManager.GetInstance().m_MyGuildMember.post == ZentaRix.PBEGuildMemberPost.eGMP_Normal)
        {
            MessageCodeMgr.GetInstance().ShowMessage("donthaveextentofpower");
        }
        else
        {
            GameUIManager.instance.ShowWindow("guild_setup_panel", true);
        }
    }

    void OnClickNewMemberBtn()
    {
        MessageCodeMgr.GetInstance().ShowMessage("SERVICE_NOT_OPEN");
    }

    void OnClickTrsformBtn()
    {
        if (GuildManager.GetInstance().m_MyGuildMember == null)
        {
            return;
        }
        // This check is stricter than the others: only the chairman passes, and every other post
        // gets the no-power message.
        if (GuildManager.GetInstance().m_MyGuildMember.post == ZentaRix.PBEGuildMemberPost.eGMP_Chairman)
        {
            GameUIManager.instance.ShowWindow("guild_president_change_panel", true);
        }
        else
        {
            MessageCodeMgr.GetInstance().ShowMessage("donthaveextentofpower");
        }
    }

    void OnClickPayBtn()
    {
        // Case 8 always ends here, whatever the member's post.
        MessageCodeMgr.GetInstance().ShowMessage("SERVICE_NOT_OPEN");
    }
}
