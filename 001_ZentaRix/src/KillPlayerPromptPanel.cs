/*
 * Plays the kill-streak prompt each time the panel is shown: the particle effect plays, the label
 * shows the count stored in KillPlayerPromptManager, and every FloatTextAnimController under the
 * panel replays. Awake looks these components up once.
 */
using UnityEngine;
/// <summary>
/// 连续击杀飘字特效页面
/// </summary>
public class KillPlayerPromptPanel : GameUIPanelBase
{
    FloatTextAnimController[] mFloatTextAnimController;
    UIDynamicEffect mDynamicEffect;
    UILabel mKillNum;

    void Awake()
    {
        //飘字特效
        mFloatTextAnimController = base.gameObject.GetComponentsInChildren<FloatTextAnimController>();

        //动态特效
        GameObject window = ObjectCommon.GetChild(base.gameObject,"Anchor/Window");
        if (window == null)
        {
            // Without the window only the float-text controllers are found; the effect and label
            // stay null and OnShow skips them.
            return;
        }

        mDynamicEffect = ObjectCommon.GetChildComponent<UIDynamicEffect>(window,"particle");
        mKillNum = ObjectCommon.GetChildComponent<UILabel>(window,"l2Parent/l2");
    }

    public override void OnShow(object showParam = null)
    {
        if(mDynamicEffect != null)
        {
            mDynamicEffect.OnPlay(-1);
        }

        if (mKillNum != null)
        {
            // For a stored count of 3 the label reads "+3".
            mKillNum.text = string.Format("+{0}",T3GameClient.Singleton<KillPlayerPromptManager>.GetInstance().mKillPlayerNum.ToString());
        }

        if (mFloatTextAnimController == null)
        {
            return;
        }

        for (int i = 0; i < mFloatTextAnimController.Length; ++i)
        {
            mFloatTextAnimController[i].PlayEx();
        }
    }

    public override void OnRemove()
    {
    }

    public override void OnClose()
    {
    }
}
