/*
 * Shows the reward list and the claimable rank present for the rank currently selected in
 * RankNewManager, that is, the scope and type of the last board response. Awake wires the close
 * and claim buttons and subscribes PlushReward to PresentManager's present-list changes; OnRemove
 * drops that subscription. OnShow refreshes both the chosen present and the reward list. A claim
 * sends WantGetPresent and blocks further clicks until the next present-list refresh.
 */
using UnityEngine;
using Common;
using T3GameClient;
using ZentaRix;

public class UIRankAwardPanel : GameUIPanelBase
{
    UIListView m_AwardListView;
    UIButton m_CloseBtn;

    private UILabel mLowRankLabel;
    private UISprite mObtainRewardSprite;
    private UIButton mGetRewardBtn;

    /// <summary>
    /// The present the claim button acts on. It is null when no usable rank present exists.
    /// </summary>
    private PresentManager.SActivePresent mCurShowPresent;
    /// <summary>
    /// Set true by each PlushReward and false after a claim, so each refresh allows one request.
    /// </summary>
    private bool mCanClick;

	void Awake()
	{
		GameObject window = ObjectCommon.GetChild(gameObject, "Window");
		if (window != null)
		{
			m_CloseBtn = ObjectCommon.GetChildUIButton(window, "Btn0");
			if (m_CloseBtn != null)
			{
				EventDelegate.Set(m_CloseBtn.onClick, OnCloseBtnClick);
			}

			GameObject m_AwardObj = ObjectCommon.GetChild(window, "listview/ListView");
			if (m_AwardObj != null)
			{
				m_AwardListView = m_AwardObj.GetComponent<UIListView>();
			}

            mLowRankLabel = ObjectCommon.GetChildUILabel(window, "l4");
            mObtainRewardSprite = ObjectCommon.GetChildUISprite(window, "img");
            mGetRewardBtn = ObjectCommon.GetChildUIButton(window, "btn0");

            // The low-rank label, the claim sprite and the claim button all start hidden.
            if (mLowRankLabel != null)
                mLowRankLabel.gameObject.SetActive(false);
            if (mObtainRewardSprite != null)
                mObtainRewardSprite.gameObject.SetActive(false);
            if (mGetRewardBtn != null)
                mGetRewardBtn.gameObject.SetActive(false);

            if (mGetRewardBtn != null)
            {
                EventDelegate.Set(mGetRewardBtn.onClick, WantGainReward);
            }
		}

        // Removed in OnRemove rather than OnClose, so a closed panel that has not been removed
        // still refreshes on present changes.
        Singleton<PresentManager>.GetInstance().RegisterPresentListChangedHandle(PlushReward);
	}

    void PlushReward()
    {
        int type = Singleton<PresentManager>.GetInstance().GetPresentTypeByERankType(Singleton<RankNewManager>.GetInstance().mRankRankType);
        // Type 0 means PresentManager has no present type for the current rank type. The method
        // then returns with mCurShowPresent and mCanClick unchanged.
        if(type == 0)
        {
            Debug.LogWarning("mRankType error");
            return;
        }
        var list = Singleton<PresentManager>.GetInstance().GetRankPresentsByType(type, (int)Singleton<RankNewManager>.GetInstance().mRankScopeType);
        // The first present must have a first item with an item sheet, or nothing is shown. Later
        // presents only need a non-empty item array.
        if(list == null || list.Count == 0 || list[0].ActiveItems == null || list[0].ActiveItems.Length == 0 || list[0].ActiveItems[0].itemSheet == null)
        {
            mCurShowPresent = null;
        }
        else
        {
            var tmp = list[0];
            // Picks the last usable present with Status 1, falling back to the first present. For
            // example, with statuses 2, 1, 1 the third present is chosen.
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] == null || list[i].ActiveItems == null || list[i].ActiveItems.Length == 0)
                    continue;
                if(list[i].Status == 1)
                {
                    tmp = list[i];
                }

                mCurShowPresent = tmp;
            }
        }

        mCanClick = true;
        if(mCurShowPresent == null)
        {
            SetState(TRewardStatus.Empty);
        }
        else if(mCurShowPresent.Status == 2)
        {
            SetState(TRewardStatus.DrewReward);
        }
        else
        {
            SetState(TRewardStatus.HasReward);
        }
    }


    void SetState(TRewardStatus state)
    {
    }

    void WantGainReward()
    {
        if (!mCanClick)
            return;
        mCanClick = false;
        Singleton<PresentManager>.GetInstance().WantGetPresent(mCurShowPresent.ActiveId);
    }

	public override void OnShow(object showParam = null)
	{
		//显示相关界面数据
		SetEventListen(true);

        PlushReward();
        PlushAwardListView();
	}

	public override void OnClose()
	{
		SetEventListen(false);
	}

    public override void OnRemove()
    {
        Singleton<PresentManager>.GetInstance().UnRegisterPresentListChangedHandle(PlushReward);
    }

    public override void GetRollbackdata(ref object data)
	{
		//界面回退
	}

	void SetEventListen(bool bListen)
	{

	}

	//加载奖品奖励
	void PlushAwardListView()
	{
		if (m_AwardListView != null)
		{
			m_AwardListView.Clear();
            BellaZo.RankRewardSheet mRankRewardSheet = Singleton<RankNewManager>.GetInstance().GetNewRankRewardSheet(Singleton<RankNewManager>.GetInstance().mRankScopeType, Singleton<RankNewManager>.GetInstance().mRankRankType);
			if (mRankRewardSheet == null)
			{
				return;
			}
            // One list item is added per entry of the sheet's reward array. What each item
            // displays is up to AwardListViewItem.
            int AwardCount = mRankRewardSheet.mRankRewardList.Length;
			m_AwardListView.AddItem<AwardListViewItem>(AwardCount, false);
		}
	}

	#region 界面操作
	/// <summary>
	/// 关闭按钮
	/// </summary>
	void OnCloseBtnClick()
	{
		// Closes through the window manager's rollback path under the name rank_award_panel.
		GameUIManager.instance.CloseWindowToRollback("rank_award_panel");
	}
	#endregion
}
