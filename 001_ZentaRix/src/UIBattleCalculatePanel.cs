using T3GameClient;
using UnityEngine;

/// <summary>
/// Battlefield settlement (war_summary_panel). BattlefieldManager takes the end statistics and
/// raises GEBattleCalculate three seconds later; the battlefield window then opens this one. It
/// shows whether the player's camp won and both camps' scores.
/// </summary>
public class UIBattleCalculatePanel : GameUIPanelBase
{
    private GameObject mWinGo = null;
    private GameObject mLoseGo = null;
    private UILabel mAllyScoreLabel = null;
    private UILabel mEnemyScoreLabel = null;

    void Awake()
    {
        mWinGo = ObjectCommon.GetChild(gameObject, "Anchor/win", false);
        mLoseGo = ObjectCommon.GetChild(gameObject, "Anchor/lose", false);
        mAllyScoreLabel = ObjectCommon.GetChildUILabel(gameObject, "Anchor/l0");
        mEnemyScoreLabel = ObjectCommon.GetChildUILabel(gameObject, "Anchor/l1");

        UIButton closeBtn = ObjectCommon.GetChildUIButton(gameObject, "Anchor/Btn0");
        if (closeBtn != null)
        {
            EventDelegate.Set(closeBtn.onClick, OnClickClose);
        }
    }

    public override void OnShow(object showParam = null)
    {
        BattlefieldManager manager = Singleton<BattlefieldManager>.GetInstance();
        bool victory = manager.IsVictory();
        if (mWinGo != null)
            mWinGo.SetActive(victory);
        if (mLoseGo != null)
            mLoseGo.SetActive(!victory);
        if (mAllyScoreLabel != null)
            mAllyScoreLabel.text = manager.GetAllyTotalScore().ToString();
        if (mEnemyScoreLabel != null)
            mEnemyScoreLabel.text = manager.GetEnemyTotalScore().ToString();
    }

    public override void OnClose()
    {
    }

    public override void OnRemove()
    {
    }

    void OnClickClose()
    {
        GameUIManager.instance.CloseWindowToRollback("war_summary_panel");
    }
}
