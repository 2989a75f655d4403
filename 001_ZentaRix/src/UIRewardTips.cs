/// <summary>
/// Reward tips panel (pat_awardtips). Nothing in the client opens it: rewards are shown through
/// RewardTipsManager's message prompts; so it holds only its close button.
/// </summary>
public class UIRewardTips : CloseButtonPanel
{
    protected override string WindowName { get { return "pat_awardtips"; } }
}
