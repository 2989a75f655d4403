/*
 * Lists the team's applicants and keeps the list current while the window is open. OnShow
 * subscribes to GEUITeamApplyerChanged and draws once. Each event redraws by clearing the list
 * view and then either showing the empty-list tip or passing the list view to
 * CUITeamPanel.FillApplyerList to add the rows.
 */
using T3GameClient;
using UnityEngine;

/// <summary>
/// The players asking to join the team (team_apply_panel): one UITeamApplyerNode row each, whose
/// buttons accept or refuse the applicant. Redrawn whenever TeamManager reports the applicants
/// changed, as the team window's applicant tab is.
/// </summary>
public class CTeamApplyPanel : GameUIPanelBase
{
    private UIListView mApplyerListView = null;
    private UILabel mApplyerTip1Label = null;
    /// <summary>
    /// Makes RegisterEvent add the handler at most once and remove it only after it was added.
    /// </summary>
    private bool mIsRegistered = false;

    void Awake()
    {
        mApplyerListView = ObjectCommon.GetChildComponent<UIListView>(gameObject, "Anchor/Window/examin/ListView");
        mApplyerTip1Label = ObjectCommon.GetChildUILabel(gameObject, "Anchor/Window/examin/tip1");
        if (mApplyerTip1Label != null)
        {
            mApplyerTip1Label.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("ApplyerTip1Label");
            // Hidden until the first draw decides whether there are applicants.
            mApplyerTip1Label.gameObject.SetActive(false);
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
        FlushApplyers();
    }

    public override void OnClose()
    {
        RegisterEvent(false);
    }

    public override void OnRemove()
    {
        // Also unsubscribes here, in case the panel is removed without being closed.
        RegisterEvent(false);
        mApplyerListView = null;
        mApplyerTip1Label = null;
    }

    private void RegisterEvent(bool register)
    {
        if (register == mIsRegistered)
        {
            return;
        }
        if (register)
        {
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEUITeamApplyerChanged, OnApplyerChanged);
        }
        else
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEUITeamApplyerChanged, OnApplyerChanged);
        }
        mIsRegistered = register;
    }

    private void OnApplyerChanged(ClientEvent eve)
    {
        FlushApplyers();
    }

    // The rows are the present applicants of slots 0 to 19, while the player is in a team.
    private void FlushApplyers()
    {
        if (mApplyerListView == null)
        {
            return;
        }
        mApplyerListView.Clear();
        // A count of zero or less shows the tip. The list was already cleared above, so no old
        // rows remain.
        if (TeamManager.GetInstance().GetApplyersCount() <= 0)
        {
            SetApplyerTip1Label(true);
            return;
        }
        SetApplyerTip1Label(false);

        // The rows come from CUITeamPanel's static filler, so both windows add rows the same way.
        CUITeamPanel.FillApplyerList(mApplyerListView);
    }

    private void SetApplyerTip1Label(bool show)
    {
        if (mApplyerTip1Label != null)
        {
            mApplyerTip1Label.gameObject.SetActive(show);
        }
    }

    private void OnClickClose()
    {
        GameUIManager.instance.CloseWindowToRollback("team_apply_panel");
    }
}
