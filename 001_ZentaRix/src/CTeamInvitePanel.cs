using T3GameClient;
using UnityEngine;

/// <summary>
/// The players nearby to invite into the team (team_invite_panel): opening it asks the server for
/// them, and TeamManager's answer (OnOpenInvitUI) redraws one UINearbyPlayerNode row each, whose
/// button invites the player or applies to the player's team.
/// </summary>
public class CTeamInvitePanel : GameUIPanelBase
{
    private UIListView mNearbyMemberListView = null;
    private UILabel mNearByTip1Label = null;
    private bool mIsRegistered = false;

    void Awake()
    {
        mNearbyMemberListView = ObjectCommon.GetChildComponent<UIListView>(gameObject, "Anchor/Window/nearby/ListView");
        mNearByTip1Label = ObjectCommon.GetChildUILabel(gameObject, "Anchor/Window/nearby/tip1");
        if (mNearByTip1Label != null)
        {
            mNearByTip1Label.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("NearByTip1Label");
            mNearByTip1Label.gameObject.SetActive(false);
        }
        UIButton closeBtn = ObjectCommon.GetChildUIButton(gameObject, "trAnchor/Btn0");
        if (closeBtn != null)
        {
            EventDelegate.Set(closeBtn.onClick, OnClickClose);
        }
    }

    public override void OnShow(System.Object showParam = null)
    {
        RegisterEvent(true);
        // The list drawn now is the last answer's; the new answer redraws it.
        LorvoNor.MsgTeam.SendScreenPlayerInfoRequest();
        FlushNearbyData();
    }

    public override void OnClose()
    {
        RegisterEvent(false);
    }

    public override void OnRemove()
    {
        RegisterEvent(false);
        mNearbyMemberListView = null;
        mNearByTip1Label = null;
    }

    private void RegisterEvent(bool register)
    {
        if (register == mIsRegistered)
        {
            return;
        }
        if (register)
        {
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GENearbyPalyerChanged, OnNearbyPlayerChanged);
        }
        else
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GENearbyPalyerChanged, OnNearbyPlayerChanged);
        }
        mIsRegistered = register;
    }

    private void OnNearbyPlayerChanged(ClientEvent eve)
    {
        FlushNearbyData();
    }

    private void FlushNearbyData()
    {
        CUITeamPanel.FlushNearbyList(mNearbyMemberListView, SetNearByTip1Label);
    }

    private void SetNearByTip1Label(bool show)
    {
        if (mNearByTip1Label != null)
        {
            mNearByTip1Label.gameObject.SetActive(show);
        }
    }

    private void OnClickClose()
    {
        GameUIManager.instance.CloseWindowToRollback("team_invite_panel");
    }
}
