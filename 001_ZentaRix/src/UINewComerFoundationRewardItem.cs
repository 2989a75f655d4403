/*
 * Fills one row of a per-day reward list: a title, up to four reward item slots, and a collect
 * button or collected mark driven by that day's state in NewComerFoundationManager. Init binds the
 * child widgets, and SetRewardInfo stores the day's reward data and token id, then draws the row.
 * The button sends a reward request for that day and token.
 */
using System;
using ZentaRix;
using T3GameClient;
using BellaZo;
using UnityEngine;

class UINewComerFoundationRewardItem : EXUIListItemTest {
    const int MAX_SHOW_COUNT = 4;

    PBOneRewardRelation mRewardInfo = null;

    UIGameItemEx2[] mGIShowItem = new UIGameItemEx2[MAX_SHOW_COUNT];
    UIButton mBtnGain = null;
    ExUIRichLabel mLabelName = null;
    GameObject mHasGainIcon = null;
    uint m_TokenId = 0;

    public override void Init(GameObject obj) {
        if (obj == null) {
            return;
        }
        base.Init(obj);

        // The slot array is rebuilt if clear has nulled it, and each slot binds to a child named
        // it0 to it3.
        if (mGIShowItem == null) {
            mGIShowItem = new UIGameItemEx2[MAX_SHOW_COUNT];
        }
        for (int i = 0; i < mGIShowItem.Length; ++i) {
            mStrBuilder.Length = 0;
            mStrBuilder.AppendFormat("it{0}", i);

            mGIShowItem[i] = ObjectCommon.AddChildComponent<UIGameItemEx2>(obj, mStrBuilder.ToString());
        }
        mLabelName = ObjectCommon.GetChildExUIRichLabel(obj, "rl1");
        if (mLabelName != null) {
            mLabelName.text = string.Empty;
        }

        mBtnGain = ObjectCommon.GetChildUIButton(obj, "b_ok");
        if (mBtnGain != null) {
            EventDelegate.Set(mBtnGain.onClick, OnGainClick);
        }
        mHasGainIcon = ObjectCommon.GetChild(obj, "ss", false);
    }

    /// <summary>
    /// With the slot array null, Flush returns at once until Init runs again.
    /// </summary>
    private void clear() {
        mRewardInfo = null;

        mGIShowItem = null;
        mLabelName = null;
        mHasGainIcon = null;
    }

    public void SetRewardInfo(ZentaRix.PBOneRewardRelation rewardInfo, uint tokenId) {
        mRewardInfo = rewardInfo;
        m_TokenId = tokenId;
        Flush();
    }

    private void Flush() {
        if (mRewardInfo == null || mRewardInfo.reward_content == null || mGIShowItem == null) {
            return;
        }
        if (mLabelName != null) {
            mLabelName.text = mRewardInfo.title;
        }
        // Slots past the reward count, or with a null entry, are emptied. For example, two rewards
        // fill it0 and it1 and clear it2 and it3.
        for (int i = 0; i < mGIShowItem.Length; ++i) {
            if (mGIShowItem[i] == null) {
                continue;
            }
            if (i >= mRewardInfo.reward_content.Count) {
                mGIShowItem[i].SetSheet((ItemSheet)null, false);
                continue;
            }
            PBOneRewardContent rewardContent = mRewardInfo.reward_content[i];
            if (rewardContent == null) {
                mGIShowItem[i].SetSheet((ItemSheet)null, false);
                continue;
            }
            ItemSheet sheet = Singleton<SheetManager>.GetInstance().GetItemSheet(rewardContent.item_sheet);
            mGIShowItem[i].SetSheet(sheet, (int)rewardContent.num, true);
        }
        if (mBtnGain != null) {
            // A collected day shows the mark and hides the button. Only UnGet enables the button;
            // CannotGet and unknown states leave it visible but disabled.
            enRewardState rewardState = Singleton<NewComerFoundationManager>.GetInstance().GetGiftGetStatusByDay(mRewardInfo.day);
            bool isAlreadyGain = rewardState == enRewardState.enRewardState_Get;
            if (mHasGainIcon != null) {
                mHasGainIcon.SetActive(isAlreadyGain);
            }
            if (mBtnGain != null) {
                mBtnGain.gameObject.SetActive(!isAlreadyGain);
            }
            switch (rewardState) {
                case enRewardState.enRewardState_UnGet:
                    mBtnGain.isEnabled = true;
                    break;
                case enRewardState.enRewardState_Get:
                    break;
                case enRewardState.enRewardState_CannotGet:
                    mBtnGain.isEnabled = false;
                    break;
                default:
                    mBtnGain.isEnabled = false;
                    break;
            }
        }
    }

    /// <summary>
    /// The token id comes from SetRewardInfo, and the reply updates this day's state in the
    /// manager.
    /// </summary>
    void OnGainClick() {
        if (mRewardInfo == null) {
            return;
        }
        Singleton<NewComerFoundationManager>.GetInstance().SendGetRewardRequest(m_TokenId, mRewardInfo.day);
    }
}
