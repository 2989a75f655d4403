using UnityEngine;

/// <summary>
/// Reward tips panel (pat_awardtips). Nothing in the client opens it: rewards are shown through
/// RewardTipsManager's message prompts; so it holds only its close button.
/// </summary>
public class UIRewardTips : GameUIPanelBase
{
    void Awake()
    {
        UIButton closeBtn = ObjectCommon.GetChildUIButton(gameObject, "trAnchor/Btn0");
        if (closeBtn != null)
        {
            EventDelegate.Set(closeBtn.onClick, OnClickClose);
        }
    }

    public override void OnShow(object showParam = null)
    {
    }

    public override void OnClose()
    {
    }

    public override void OnRemove()
    {
    }

    void OnClickClose()
    {
        GameUIManager.instance.CloseWindowToRollback("pat_awardtips");
    }
}
