using UnityEngine;

/// <summary>
/// The team's matching (team_match_panel): opening it asks the server for the list of plays to
/// match (MatchList_Request, whose answer MsgTeam.OnMatchListResponse checks); the matching state
/// itself comes in by MatchList_Notice to TeamManager.
/// </summary>
public class CTeamMatchPanel : GameUIPanelBase
{
    void Awake()
    {
        UIButton closeBtn = ObjectCommon.GetChildUIButton(gameObject, "trAnchor/Btn0");
        if (closeBtn != null)
        {
            EventDelegate.Set(closeBtn.onClick, OnClickClose);
        }
    }

    public override void OnShow(System.Object showParam = null)
    {
        LorvoNor.MsgTeam.SendMatchListRequest();
    }

    public override void OnClose()
    {
    }

    public override void OnRemove()
    {
    }

    private void OnClickClose()
    {
        GameUIManager.instance.CloseWindowToRollback("team_match_panel");
    }
}
