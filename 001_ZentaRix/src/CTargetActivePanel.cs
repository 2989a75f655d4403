using System.Collections.Generic;
using BellaZo;
using LorvoNor;
using UnityEngine;

/// <summary>
/// Team target picker (target_active_panel), opened by the team window's modify button. It lists
/// the multi-player activities (ActivityManager's multi list), one CTargetActiveItem each; picking
/// one sends it as the team purpose (MsgTeam.CreateTargetActiveTeam) and closes the window. The
/// server's TeamPurpose notice then sets TeamManager's target.
/// </summary>
public class CTargetActivePanel : GameUIPanelBase
{
    private UIListView mListView = null;

    void Awake()
    {
        mListView = ObjectCommon.GetChildUIListView(gameObject, "Anchor/list/ListView");

        UIButton closeBtn = ObjectCommon.GetChildUIButton(gameObject, "Anchor/Btn0");
        if (closeBtn != null)
        {
            EventDelegate.Set(closeBtn.onClick, OnClickClose);
        }
    }

    public override void OnShow(object showParam = null)
    {
        if (mListView == null)
            return;
        mListView.Clear();
        // GetMultiActivitySheet builds the multi list on first use.
        ActivityManager.GetInstance().GetMultiActivitySheet(0);
        List<string> names = ActivityManager.GetInstance().m_MultiSheetNameList;
        mListView.AddItem<CTargetActiveItem>(names.Count);
    }

    public override void OnClose()
    {
    }

    public override void OnRemove()
    {
    }

    /// <summary>
    /// The activity's counter type and its dungeon of the nearest difficulty go as the purpose.
    /// </summary>
    public static void SelectTarget(ActivityEntrySheet entrySheet)
    {
        if (entrySheet == null)
            return;
        int diff = ActivityManager.GetInstance().GetNearDif(entrySheet);
        uint dungeonId = ActivityManager.GetInstance().GetDungeonSheetId(entrySheet, diff);
        MsgTeam.CreateTargetActiveTeam(entrySheet.GetCounterType(), dungeonId);
        GameUIManager.instance.CloseWindowToRollback("target_active_panel");
    }

    void OnClickClose()
    {
        GameUIManager.instance.CloseWindowToRollback("target_active_panel");
    }
}
