/*
 * Shows one team from TeamManager's match team list at the row's index. OnInitItem reads that list
 * and passes the entry to Flush, which fills the labels from the team data and its activity sheet.
 * A missing entry blanks every label. The button either leaves the player's own team or sends a
 * request to join the listed team.
 */
using ZentaRix;
using System.Collections.Generic;
using GalsaTix;
using UnityEngine;
using Common;
using T3GameClient;
using System;
using LorvoNor;
using BellaZo;

class TeamItem : UIListItem
{
    UILabel m_LabDunName;
    UILabel m_LabReward;
    UIIconBaseEx m_ActivityIcon;
    UIButton m_BtnApplyTeam;
    UILabel m_LabApplyTeam;

    UILabel m_LabDunLevel;
    UILabel m_LabLeader;
    UILabel m_LabMemCount;

    /// <summary>
    /// Wires the apply label and click handler only when the btn child exists; the icon wrapper is
    /// always created.
    /// </summary>
    void Awake()
    {
        m_LabDunName = ObjectCommon.GetChildUILabel(gameObject, "name");
        m_LabReward = ObjectCommon.GetChildUILabel(gameObject, "reward");
        m_LabDunLevel = ObjectCommon.GetChildUILabel(gameObject, "lv");
        m_LabLeader = ObjectCommon.GetChildUILabel(gameObject, "team_name");
        m_LabMemCount = ObjectCommon.GetChildUILabel(gameObject, "team_num");
        m_BtnApplyTeam = ObjectCommon.GetChildUIButton(gameObject, "btn");
        if (m_BtnApplyTeam != null)
        {
            m_LabApplyTeam = ObjectCommon.GetChildUILabel(m_BtnApplyTeam.gameObject, "Label");
            EventDelegate.Set(m_BtnApplyTeam.onClick, OnApplyButtonClicked);
        }
        m_ActivityIcon = new UIIconBaseEx();
        UISprite iconSprite = ObjectCommon.GetChildUISprite(gameObject, "icon");
        m_ActivityIcon.SetSprite(iconSprite);
    }

    /// <summary>
    /// Re-reads the list at click time, so an index past its end is ignored. For example, with
    /// mIndex 3 and a list shrunk to 2 entries, nothing is sent.
    /// </summary>
    void OnApplyButtonClicked()
    {
        List<PBActivityTeam> matchTeamsData = TeamManager.GetInstance().GetMatchTeamList();
        if (matchTeamsData == null || matchTeamsData.Count <= mIndex)
        {
            return;
        }
        PBActivityTeam pbData = matchTeamsData[mIndex];
        if (pbData == null) return;
        // Leaves only when the row is the player's team and the manager reports a match team; in
        // every other case it sends a join request with the row's team_id.
        if (pbData.my_team && TeamManager.GetInstance().InMatchTeam())
        {
            TeamManager.GetInstance().LeaveTeam();
        }
        else
        {
            MsgActivity.SendApplyTeamRequest(pbData.team_id);
        }
    }
    /// <summary>
    /// Fills every label from pbData; with null it writes empty texts and looks up the open level
    /// of sheet id 0.
    /// </summary>
    private void Flush(PBActivityTeam pbData)
    {
        ActivityEntrySheet activeSheet = null;
        uint dungeonSheetId = 0;
        if (pbData != null)
        {
            int diffVal = 0;
            // The team's sheet_id is looked up as a dungeon id; the difficulty it returns is not
            // used.
            activeSheet = ActivityManager.GetInstance().GetActivitySheetContainDungeon(pbData.sheet_id, out diffVal);
            // Holds the activity sheet's own ID, which is what GetActiveOpenLevel is given below.
            dungeonSheetId = activeSheet == null ? 0 : activeSheet.sheetID.ID;
        }
        if (m_LabDunName != null)
        {
            m_LabDunName.text = activeSheet == null ? string.Empty : activeSheet.GetName();
        }
        if (m_LabDunLevel != null)
        {
            int levelNum =  ActivityManager.GetInstance().GetActiveOpenLevel(dungeonSheetId);
            ActivityManager.GetInstance().SetLevelLabel(m_LabDunLevel, levelNum, CMultipPlayerActivityPanel.m_NormalColor);
        }
        if (m_LabReward != null)
        {
            m_LabReward.text = activeSheet == null ? string.Empty : activeSheet.GetAwardName();
        }
        if (m_LabLeader != null)
        {
            m_LabLeader.text = pbData == null ? string.Empty : pbData.leader_name;
        }
        if (m_LabMemCount != null)
        {
            // Member count is shown against a fixed capacity of 4, e.g. 3 members gives "3/4".
            m_LabMemCount.text = pbData == null ? string.Empty : string.Format("{0}/{1}", pbData.member_number, 4);
        }
        if (m_LabApplyTeam != null)
        {
            // The caption follows my_team alone, while the click handler also checks InMatchTeam.
            if (pbData != null && pbData.my_team)
            {
                m_LabApplyTeam.text = StringManagerParser.instance().GetStaticStringVal("LeaveTeam"); 
            }
            else
            {
                m_LabApplyTeam.text = StringManagerParser.instance().GetStaticStringVal("apply_team"); 
            }
        }
        if (m_ActivityIcon != null)
        {
            SetActivityIcon(m_ActivityIcon, activeSheet);
        }
    }
    /// <summary>
    /// 设置icon图标
    /// </summary>
    void SetActivityIcon(UIIconBaseEx icon, ActivityEntrySheet entrySheet)
    {
        if (icon == null || entrySheet == null) return;
        string atlasName = string.Empty;
        string spriteName = string.Empty;
        entrySheet.GetTipIcon(ref atlasName, ref spriteName);
        icon.SetIcon(atlasName, spriteName, DefaultIconType.DIT_Item);
    }
    /// <summary>
    /// An index outside the current list blanks the row through Flush(null) instead of leaving old
    /// text.
    /// </summary>
    public override void OnInitItem()
    {
        List<PBActivityTeam> matchTeamsData = TeamManager.GetInstance().GetMatchTeamList();
        if (matchTeamsData == null || matchTeamsData.Count <= mIndex)
        {
            Flush(null);
            return;
        }
        PBActivityTeam pbData = matchTeamsData[mIndex];
        Flush(pbData);
    }
    /// <summary>
    /// Releases the icon wrapper and drops the reference.
    /// </summary>
    void OnDestroy()
    {
        if (m_ActivityIcon != null)
        {
            m_ActivityIcon.Clear();
            m_ActivityIcon = null;
        }
    }
}
