using T3GameClient;
using UnityEngine;

/// <summary>
/// The teams the player can apply to join (team_join_panel): opening it asks the server for the
/// match teams, and the answer (TeamManager.RefreshMathTeam, then GERefreshMatchTeamList) redraws
/// one TeamItem row each, whose button applies to that team.
/// </summary>
public class CTeamJoinPanel : GameUIPanelBase
{
    private UIListView mTeamListView = null;
    private bool mIsRegistered = false;

    void Awake()
    {
        mTeamListView = ObjectCommon.GetChildComponent<UIListView>(gameObject, "Anchor/Window/join/ListView");
        UIButton closeBtn = ObjectCommon.GetChildUIButton(gameObject, "trAnchor/Btn0");
        if (closeBtn != null)
        {
            EventDelegate.Set(closeBtn.onClick, OnClickClose);
        }
    }

    public override void OnShow(System.Object showParam = null)
    {
        RegisterEvent(true);
        TeamManager.GetInstance().SendRequireMatchTeam();
        FlushTeamList();
    }

    public override void OnClose()
    {
        RegisterEvent(false);
    }

    public override void OnRemove()
    {
        RegisterEvent(false);
        mTeamListView = null;
    }

    private void RegisterEvent(bool register)
    {
        if (register == mIsRegistered)
        {
            return;
        }
        if (register)
        {
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GERefreshMatchTeamList, OnMatchTeamListChanged);
        }
        else
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GERefreshMatchTeamList, OnMatchTeamListChanged);
        }
        mIsRegistered = register;
    }

    private void OnMatchTeamListChanged(ClientEvent eve)
    {
        FlushTeamList();
    }

    // TeamItem reads its team from TeamManager's match team list by its index.
    private void FlushTeamList()
    {
        if (mTeamListView == null)
        {
            return;
        }
        mTeamListView.Clear();
        var teams = TeamManager.GetInstance().GetMatchTeamList();
        if (teams == null || teams.Count == 0)
        {
            return;
        }
        mTeamListView.AddItem<TeamItem>(teams.Count, false);
    }

    private void OnClickClose()
    {
        GameUIManager.instance.CloseWindowToRollback("team_join_panel");
    }
}
