using UnityEngine;

/// <summary>
/// Guild battle summary (bangpai_summary_panel). MsgGroup.OnMsgIUBtlEndNotice stores the battle's
/// end data in IMBattleManager, hides the other panels and opens this one. It shows both camps'
/// scores and one UIPlayerInfo row per member pair, as long as the larger camp.
/// </summary>
public class CXianFuSummaryPanel : GameUIPanelBase
{
    private UILabel mSelfScoreLabel = null;
    private UILabel mRivalScoreLabel = null;
    private UIListView mListView = null;

    void Awake()
    {
        mSelfScoreLabel = ObjectCommon.GetChildUILabel(gameObject, "Anchor/l0");
        mRivalScoreLabel = ObjectCommon.GetChildUILabel(gameObject, "Anchor/l1");
        mListView = ObjectCommon.GetChildUIListView(gameObject, "Anchor/list/ListView");

        UIButton closeBtn = ObjectCommon.GetChildUIButton(gameObject, "Anchor/Btn0");
        if (closeBtn != null)
        {
            EventDelegate.Set(closeBtn.onClick, OnClickClose);
        }
    }

    public override void OnShow(object showParam = null)
    {
        ZentaRix.PBBtlEndCampInfo selfCamp = T3GameClient.Singleton<IMBattleManager>.GetInstance().GetSelfCampInfo();
        ZentaRix.PBBtlEndCampInfo rivalCamp = T3GameClient.Singleton<IMBattleManager>.GetInstance().GetRivalryCampInfo();

        if (mSelfScoreLabel != null)
            mSelfScoreLabel.text = selfCamp == null ? string.Empty : selfCamp.btl_score.ToString();
        if (mRivalScoreLabel != null)
            mRivalScoreLabel.text = rivalCamp == null ? string.Empty : rivalCamp.btl_score.ToString();

        if (mListView == null)
            return;
        mListView.Clear();
        if (selfCamp == null || rivalCamp == null || selfCamp.member_infos == null || rivalCamp.member_infos == null)
            return;
        int count = selfCamp.member_infos.Count > rivalCamp.member_infos.Count ? selfCamp.member_infos.Count : rivalCamp.member_infos.Count;
        mListView.AddItem<UIPlayerInfo>(count);
    }

    public override void OnClose()
    {
    }

    public override void OnRemove()
    {
    }

    void OnClickClose()
    {
        GameUIManager.instance.CloseWindowToRollback("bangpai_summary_panel");
    }
}
