/*
 * Shows the purchased newcomer foundation: its name, the login-day text, its icon, and a list of
 * reward rows, each built from one reward relation of the purchased content. OnShow and every
 * GENewComerFoundation event refresh both the header and the list from NewComerFoundationManager.
 * When no purchased content exists, the widgets keep what they last showed. The event handler
 * lives from Awake to OnRemove.
 */
using Common;
using T3GameClient;
using ZentaRix;
using System;
using UnityEngine;
class NewComerFoundationRewardlPanel : TempPanelBase
{
    private UILabel mLabelName;
    private UILabel mLabelLoginDate;
    private UILabel mLabelDateRange;
    private SimpleIcon mIcon;
    private ExUIListViewTest mUIRewardList;

    private void Awake()
    {
        mLabelName = ObjectCommon.GetChildUILabel(gameObject, "l0");
        if (mLabelName != null)
        {
            mLabelName.text = string.Empty;
        }

        mLabelLoginDate = ObjectCommon.GetChildUILabel(gameObject, "l2");
        if (mLabelLoginDate != null)
        {
            mLabelLoginDate.text = string.Empty;
        }
        
        mLabelDateRange = ObjectCommon.GetChildUILabel(gameObject, "l3");
        if (mLabelDateRange != null)
        {
            mLabelDateRange.text = string.Empty;
        }
        // The icon component is added on child ss1 and given that child's sliced sprite to draw
        // into.
        mIcon = ObjectCommon.AddChildSimpleIcon(gameObject, "ss1");
        if (mIcon != null)
        {
            mIcon.mSprite = ObjectCommon.GetChildUISlicedSprite(gameObject, "ss1");
        }

        mUIRewardList = ObjectCommon.GetChildExUIListViewTest(gameObject, "sv/ExUIGrid/ExUIDragPanelContents/mission");

        var charBtn = ObjectCommon.GetChildUIButton(gameObject, "b1");
        if (charBtn != null)
        {
           // Set replaces any handlers already on the button rather than adding another.
           EventDelegate.Set(charBtn.onClick, OnChargeClick);
        }

        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GENewComerFoundation, OnNewComerFoundationChange);
    }

    public override void OnRemove()
    {
        mLabelName = null;
        mLabelLoginDate = null;
        mLabelDateRange = null;
        mUIRewardList = null;

        if (mIcon != null)
        {
            mIcon.ClearIcon();
        }
        mIcon = null;

        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GENewComerFoundation, OnNewComerFoundationChange);
    }

    public override void OnShow(object showParam = null)
    {
        FlushPanel();
        FlushReward();
    }

    public override void OnClose()
    {

    }

    private void FlushPanel()
    {
        PBOneNewRoleCorn content = Singleton<NewComerFoundationManager>.GetInstance().GetPurchasedNewComerFoundationContent();
        if (content == null)
        {
            return;
        }

        if (mLabelName != null)
        {
            // The BowlNamePrompt text is a format string that receives the content name as {0}.
            mLabelName.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("BowlNamePrompt"), content.name);
        }
        if (mLabelLoginDate != null)
        {
            mLabelLoginDate.text = Singleton<NewComerFoundationManager>.GetInstance().GetLoginDayNumber();
        }
        if (mLabelDateRange != null)
        {
            string dateStr = string.Empty;
            mLabelDateRange.text = dateStr;
        }
        if (mIcon != null)
        {
            mIcon.SetIcon(NewComerFoundationManager.GetAtlas(content), NewComerFoundationManager.GetIcon(content), false);
        }
    }

    private void FlushReward()
    {
        PBOneNewRoleCorn content = Singleton<NewComerFoundationManager>.GetInstance().GetPurchasedNewComerFoundationContent();
        // Missing content, relations or list view leave the current rows untouched, since the list
        // is cleared only after these checks.
        if (content == null || content.reward_relation == null)
        {
            return;
        }

        if (mUIRewardList == null)
        {
            return;
        }

        mUIRewardList.Clear();

        // Sorts the content's own relation list in place before adding rows, so the rows follow
        // the comparer's order; each row also receives the content's idx.
        content.reward_relation.Sort(SortRewardList);
        for (int i = 0; i < content.reward_relation.Count; ++i)
        {
            var item = content.reward_relation[i];
            if (item == null)
            {
                continue;
            }
            var rewardItem = mUIRewardList.AddElmToList<UINewComerFoundationRewardItem>();
            if (rewardItem == null)
            {
                continue;
            }
            rewardItem.SetRewardInfo(item, content.idx);
        }
    }

    /// <summary>
    /// List.Sort passes the two elements as back, then front, and a negative result puts back
    /// first. After the UnGet rule, entries go in ascending day order; for day 3 (UnGet), day 1
    /// (not UnGet) and day 2 (UnGet), the order is 2, 3, 1. A null on either side compares equal.
    /// </summary>
    private int SortRewardList(PBOneRewardRelation back, PBOneRewardRelation front)
    {
        if (front == null || back == null)
        {
            return 0;
        }

        var frontState = Singleton<NewComerFoundationManager>.GetInstance().GetGiftGetStatusByDay(front.day);
        var backState = Singleton<NewComerFoundationManager>.GetInstance().GetGiftGetStatusByDay(back.day);


        // When exactly one side is UnGet, the UnGet entry is placed first.
        if (backState == enRewardState.enRewardState_UnGet && frontState != enRewardState.enRewardState_UnGet)
        {
            return -1;
        }
        else if (backState != enRewardState.enRewardState_UnGet && frontState == enRewardState.enRewardState_UnGet)
        {
            return 1;
        }

        if (back.day < front.day)
        {
            return -1;
        }
        if (back.day > front.day)
        {
            return 1;
        }

        // Equal days compare equal.
        return 0;
    }

    private void OnNewComerFoundationChange(ClientEvent evt)
    {
        FlushPanel();
        FlushReward();
    }

    private void OnChargeClick()
    {
        // Checks that the charge manager instance exists before opening the charge flow.
        if (Singleton<ChargeManager>.GetInstance() != null)
        {
            Singleton<ChargeManager>.GetInstance().Go2Charge();
        }
    }
}
