/*
 * Shows one team from the team manager's activity team list as a list row and handles its two
 * buttons. Awake caches the child widgets and wires the clicks, and OnInitItem then fills them for
 * the team at mIndex. OnInitItem also stores m_ItemInfo and m_InMyTeam, which the click handlers
 * read later. Clicking the row body hands its team to CActivityMulTipPanel and asks the list view
 * to select it. Clicking the button either leaves the current team or applies to this one.
 */
using Common;
using UnityEngine;
using System.Text;

public class MulTeamItem : UIListItem
{
    UIRichLabel m_TeamNameLabel;
    UILabel m_CampLabel;
    UIButton m_ApplyBtn;
    UILabel m_TeamLevelLabel;
    UISlider m_TeamNumSlider;
    UILabel m_TeamNumLabel;
    UILabel m_ApplyLabel;
    // 队伍信息
    ZentaRix.PBMsgTeamInfo m_ItemInfo;
    GameObject m_SelectGo;
    UISprite m_BgSprite;

    bool m_InMyTeam;                    // 是否在自己小队中，true=退出状态，false=申请状态

    private void Awake()
    {
        // Children are found by name, so every widget may be missing; each later use checks for
        // null first.
        m_TeamNameLabel = ObjectCommon.GetChildUIRichLabel(gameObject, "team_name");
        m_CampLabel = ObjectCommon.GetChildUILabel(gameObject, "job");
        m_TeamLevelLabel = ObjectCommon.GetChildUILabel(gameObject, "lv");

        // 主按钮
        m_ApplyBtn = ObjectCommon.GetChildUIButton(gameObject, "btn");
        if (null != m_ApplyBtn)
        {
            m_ApplyLabel = ObjectCommon.GetChildUILabel(m_ApplyBtn.gameObject, "Label");
            // EventDelegate.Set replaces any existing handlers, so a second Awake cannot stack
            // duplicate callbacks.
            EventDelegate.Set(m_ApplyBtn.onClick, OnClickApplyBtn);
        }

        // listitem的自带按钮，用于选中
        if (null != gameObject)
        {
            // The row's own UIButton handles selection and is kept apart from the apply button.
            UIButton listItemBtn = gameObject.GetComponent<UIButton>();
            if (null != listItemBtn)
            {
                EventDelegate.Set(listItemBtn.onClick, OnClickSlect);
            }
        }

        m_TeamNumSlider = ObjectCommon.GetChildUISlider(gameObject, "Bar0");
        if (null != m_TeamNumSlider)
        {
            m_TeamNumLabel = ObjectCommon.GetChildUILabel(m_TeamNumSlider.gameObject, "Label");
        }

        m_SelectGo = ObjectCommon.GetChild(gameObject, "select", false);
        if (null != m_SelectGo)
        {
            // Stays hidden until OnInitItem finds that this row's leader is the player's own
            // leader.
            m_SelectGo.SetActive(false);
        }
        m_BgSprite = ObjectCommon.GetChildUISprite(gameObject, "bg");        
    }

    public override void OnInitItem()
    {
        T3GameClient.TeamManager.ActivityTeamInfo activityInfo = T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().mActivityTeamInfo;
        // On a missing list, an out-of-range index or a null entry, the item is left untouched and
        // keeps any team bound earlier.
        if (null == activityInfo ||null == activityInfo.mActivityTeamInfoList || mIndex >= activityInfo.mActivityTeamInfoList.Count || null == activityInfo.mActivityTeamInfoList[mIndex]) return;
        gameObject.SetActive(true);
        m_ItemInfo = activityInfo.mActivityTeamInfoList[mIndex];
		if (m_ItemInfo == null) 
		{
			return;
		}
        if (null != m_TeamNameLabel)
        {
            StringBuilder campSB = new StringBuilder();
            // The icon format string from the string table gets the camp number as text and is
            // prefixed to the leader's name.
            campSB.AppendFormat(GalsaTix.StringManagerParser.instance().GetStaticStringVal("SSCampIconSize28"), m_ItemInfo.leader_camp.ToString());
			m_TeamNameLabel.text = string.Format("{0}{1}", campSB, m_ItemInfo.leader_name);
        }
        if (null != m_CampLabel)
        {
            // The camp number is cast to ESSCampType, and the enum member's name is the
            // string-table key.
            m_CampLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(((Common.ESSCampType)m_ItemInfo.leader_camp).ToString());
        }

        if (null != m_TeamLevelLabel)
        {
            m_TeamLevelLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("BuildLv"), m_ItemInfo.leader_level);            
        }

        if(null != m_TeamNumSlider && null != m_TeamNumLabel)
        {
            int maxTeamNum = 4;     // 队伍人数是4个
            int curTeamNum = m_ItemInfo.member_num;
            // The fill is the member count over a fixed four, so 3 members gives 0.75 and "3/4".
            m_TeamNumSlider.value = (float)curTeamNum / (float)maxTeamNum;          
            m_TeamNumLabel.text = string.Format("{0}/{1}", curTeamNum, maxTeamNum);
        }

        if(null != m_ApplyLabel)
        {
            // The row counts as the player's team when its leader id equals the current team
            // leader id, and this switches the button between leave and apply.
            if (T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().getLeaderId() == m_ItemInfo.leader_full_id)
            {
                m_InMyTeam = true;
                if (null != m_SelectGo)
                {
                    m_SelectGo.SetActive(true);
                }
                m_ApplyLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("QuestLevel");
            }
            else
            {
                m_InMyTeam = false;
                if (null != m_SelectGo)
                {
                    m_SelectGo.SetActive(false);
                }
                m_ApplyLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Friend_Apply");             // 加入
            }
        }
        // The highlight is recomputed from the list's selected index, so a reused item does not
        // keep a stale background.
        if (mIndex == mSelectIndex)
        {
            SetSelect(true);
        }
        else
        {
            SetSelect(false);
        }        
    }

    void OnClickSlect()
    {
        // The static panel field is set before the selection call, so the panel sees this row's
        // team.
        CActivityMulTipPanel.m_CurItemInfo = m_ItemInfo;
        base.listView.SetSelectByIndex(mIndex);
    }

    void OnClickApplyBtn()
    {
        if (null == m_ItemInfo) return;
        if (m_InMyTeam)
        {
            T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().LeaveTeam();
        }
        else
        {
            // A player already in a team must first confirm in a dialog, and the confirmed apply
            // passes true. Otherwise the apply passes false with no dialog.
            if(T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().IsInTeam())
            {
                // 是否退出当前队伍，参加新的队伍
                T3GameClient.Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ActiveTeamTip"), () => { T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().ApplyTeam(m_ItemInfo.leader_full_id, true); }, null, Common.TConsumeFunction.None);
            }
            else
            {
                T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().ApplyTeam(m_ItemInfo.leader_full_id, false);
            }            
        }
    }

    public override void SetSelect(bool state)
    {
        if (null != m_BgSprite)
        {
            // Selection only swaps the background sprite between two named sprites.
            m_BgSprite.spriteName = state ? "xuanzhong" : "weixuanzhong";
        }        
    }
}
