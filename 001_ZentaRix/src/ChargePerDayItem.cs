/*
 * Drives one row of a charge activity list. Init finds the row's widgets (award button and its
 * label, description, two state objects, an effect, a time label and up to four reward slots) and
 * hides the state widgets. SetIEventBase(content, event) fills the reward slots and the
 * description, then chooses one of three row states. It bases that choice on whether a present is
 * held for the content's sub id and whether the event's charge sum reaches the content's
 * threshold. ShowInfo picks a tier of the cumulative-charge event from the amounts passed in,
 * fills only its rewards with the one-argument overload, and then forces the Pay state through
 * SetButtonClick. Clear drops the references, after which both SetIEventBase overloads return at
 * their guard.
 */
using UnityEngine;
using T3GameClient;
using BellaZo;
using System.Collections.Generic;
using GalsaTix;
internal class ChargePerDayItem : EXUIListItemTest
{
    /// <summary>
    /// Sizes mRewards; the slot loops compare an int index against this byte constant.
    /// </summary>
    private const byte mMaxShowReward = 4;
    private UIButton mGetAwardButton;
    private UILabel mGetAwardBtnLabel;
    private ExUIRichLabel mActivityDesc;
    private GameObject mNotGiveObj;
    private GameObject mGiveObj;
    private UILabel mActivityTime;
    private GameObject meffect;
    private UIGameItemEx2[] mRewards = new UIGameItemEx2[mMaxShowReward];
    private System.Text.StringBuilderEx mStrBuilder = new System.Text.StringBuilderEx(32);
    #region Init
    /// <summary>
    /// Returns before base.Init when obj is null, so every widget field stays null and the later
    /// methods fall through their null checks.
    /// </summary>
    public override void Init(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }
        base.Init(obj);
        mGetAwardButton = ObjectCommon.GetChildUIButton(obj, "b_ok");
        if (mGetAwardButton != null)
        {
            mGetAwardBtnLabel = ObjectCommon.GetChildUILabel(mGetAwardButton.gameObject, "Label");
            // The button stays hidden until SetIEventBase or SetButtonClick picks a state for the
            // row.
            mGetAwardButton.gameObject.SetActive(false);
        }
        mActivityDesc = ObjectCommon.GetChildRichLabel(obj, "rl1");
        mNotGiveObj = ObjectCommon.GetChild(obj, "s1", false);
        if (mNotGiveObj != null)
        {
            mNotGiveObj.SetActive(false);
        }
        mGiveObj = ObjectCommon.GetChild(obj, "ss", false);
        if (mGiveObj != null)
        {
            mGiveObj.SetActive(false);
        }
        for (int i = 0; i < mMaxShowReward; ++i)
        {
            // Builds the names it0 through it3; a missing child leaves that slot null.
            GameObject childobj = ObjectCommon.GetChild(obj, string.Format("it{0}", i), false);
            if (childobj != null)
            { 
                mRewards[i] = childobj.AddComponent<UIGameItemEx2>();
                if (mRewards[i] != null)
                {
                    mRewards[i].SetOnClicked(OnItemClick);
                }
            }
        }
        mActivityTime = ObjectCommon.GetChildUILabel(obj, "l2");
        meffect = ObjectCommon.GetChild(obj, "effect", false);
        if (meffect != null)
        {
            meffect.SetActive(false);
        }
    }
    #endregion
    #region OnItemClick
    private void OnItemClick(UIGameItemEx2 obj)
    {
        if (obj == null)
        {
            return;
        }
        ItemSheet item = obj.GetSheet();
        if (item != null)
        {
            Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(item, ShowTipsType.STT_ItemSheet);
        }
    }
    #endregion
    #region Clear
    /// <summary>
    /// Calls Clear on each slot before the array is dropped, so the widgets are emptied as well as
    /// unreferenced.
    /// </summary>
    public void Clear()
    {
        mGetAwardButton = null;
        if (mRewards != null)
        {
            for (int i = 0; i < mRewards.Length; ++i)
            {
                // Slots left empty by Init are skipped.
                if (mRewards[i] != null)
                {
                    mRewards[i].Clear();
                }
            }
        }
        // With mRewards null, both SetIEventBase overloads return at their first check, so a
        // cleared row can't be filled again.
        mRewards = null;
        mActivityDesc = null;
        mNotGiveObj = null;
        mGiveObj = null;
        mActivityTime = null;
        meffect = null;
        // Empties the builder's contents but keeps its buffer.
        mStrBuilder.Length = 0;
    }
    #endregion
    #region SetIEventBase
    /// <summary>
    /// Needs both the tier content and its owning event: the content gives the rewards, threshold
    /// and sub id, and the event gives the activity type and the charge sum.
    /// </summary>
    public void SetIEventBase(CChargeActExContent cChargeActExContent, IEventBase iEventBase)
    {
        if (cChargeActExContent == null || mRewards == null || iEventBase == null)
        {
            return;
        }
        List<SItemInfo> list = cChargeActExContent.mRewardList;
        if (list == null)
        {
            return;
        }
        int iIndex = 0;
        // Fills slot i from reward i up to the shorter of the list and the slot array. A null
        // reward entry returns from the whole method, so the blanking loop, the description and
        // the row state are all skipped.
        for (; iIndex < list.Count && iIndex < mRewards.Length; ++iIndex)
        {
            SItemInfo info = list[iIndex];
            if (info == null)
            {
                return;
            }
            ItemSheet item = Singleton<SheetManager>.GetInstance().GetItemSheet(info.itemSheetId);
            if (item != null && mRewards[iIndex] != null)
            {
                if (list[iIndex].isPercentFormat)
                {
					mRewards[iIndex].SetSheet(item, info.count, false);
                }
                else
                {
                    mRewards[iIndex].SetSheet(item, info.count, false);
                }
            }
        }
        // Continues from where the first loop stopped: with two rewards and four slots, slots 2
        // and 3 are set to no sheet.
        for (; iIndex < mRewards.Length; ++iIndex)
        {
            if (mRewards[iIndex] != null) mRewards[iIndex].SetSheet(null, false);
        }
        if (mActivityDesc == null)
        {
            return;
        }
        string str = string.Empty;
        // A non-empty description from the content is shown as it is. Otherwise the title template
        // for the activity type is used; any other activity type leaves str as string.Empty.
        if (cChargeActExContent.mDesc != string.Empty && cChargeActExContent.mDesc != string.Empty)
        {
            mActivityDesc.text = cChargeActExContent.mDesc;
        }
        else
        {
            switch (iEventBase.GetActivityType())
            {
                case Common.TActivityTypeEx.enChargeFirst:
                    {
                        str = StringManagerParser.instance().GetStaticStringVal("enChargeFirstTitle");
                        break;
                    }
                case Common.TActivityTypeEx.enChargePerDay:
                    {
                        str = StringManagerParser.instance().GetStaticStringVal("enChargePerDayTitle");
                        break;
                    }
                case Common.TActivityTypeEx.enChargeSum:
                    {
                        str = StringManagerParser.instance().GetStaticStringVal("enChargeSumTitle");
                        break;
                    }
                case Common.TActivityTypeEx.enChargeEach:
                    {
						str = StringManagerParser.instance().GetStaticStringVal("enChargeEachTitle");
                        break;
                    }
            }
            // The threshold fills {0} and the fixed rich-text icon markup fills {1}; with mValue
            // 100, {0} becomes 100.
            mActivityDesc.text = string.Format(str, cChargeActExContent.mValue, "<I=1,34,34>#ui_icon_1:xianyu</I>");
        }
        if (iEventBase != null)
        {
            IChargeActEx icharge = iEventBase as IChargeActEx;
            if (icharge != null)
            {
                // Three states: holding a present shows the claim button, which opens mail, and
                // the effect. Reaching the threshold without a present shows mGiveObj and hides
                // the button. Otherwise the Pay button is shown.
                bool bHaveAward = Singleton<PresentManager>.GetInstance().HavePresent(cChargeActExContent.mSubId);
                // Inclusive comparison: a charge sum of exactly 100 against a threshold of 100
                // counts as reached, while 99 leads to the Pay state.
                bool bCanGetAward = icharge.mChargeSum >= cChargeActExContent.mValue ? true : false;
                if (bHaveAward)
                {
                    mGetAwardButton.gameObject.SetActive(true);
                    // EventDelegate.Set replaces any earlier handler, so a row switched from Pay
                    // to claim no longer starts a charge.
                    EventDelegate.Set(mGetAwardButton.onClick, OnGetAwardClicked);
                    mGetAwardBtnLabel.text = StringManagerParser.instance().GetStaticStringVal("achieve_state_achieve");
                    if (meffect != null)
                    {
                        meffect.SetActive(true);
                    }
                    if (mNotGiveObj != null)
                    {
                        mNotGiveObj.SetActive(false);
                    }
                    if (mGiveObj != null)
                    {
                        mGiveObj.SetActive(false);
                    }
                }
                else if (bCanGetAward && (!bHaveAward))
                {
                    if (mNotGiveObj != null)
                    {
                        mNotGiveObj.SetActive(false);
                    }
                    if (mGiveObj != null)
                    {
                        mGiveObj.SetActive(true);
                    }
                    if (meffect != null)
                    {
                        meffect.SetActive(false);
                    }
                    if (mGetAwardButton != null)
                    {
                        mGetAwardButton.gameObject.SetActive(false);
                    }
                }
                else
                {
                    mGetAwardButton.gameObject.SetActive(true);
                    EventDelegate.Set(mGetAwardButton.onClick, OnChargeClick);
                    mGetAwardBtnLabel.text = StringManagerParser.instance().GetStaticStringVal("Pay");
                    if (meffect != null)
                    {
                        meffect.SetActive(false);
                    }
                    if (mNotGiveObj != null)
                    {
                        mNotGiveObj.SetActive(false);
                    }
                    if (mGiveObj != null)
                    {
                        mGiveObj.SetActive(false);
                    }
                }
            }
        }
    }
    #endregion
    #region ShowInfo
    /// <summary>
    /// First looks for the first tier whose threshold minus chargeValue equals value exactly. With
    /// tiers 100 and 300, chargeValue 80 and value 220, tier 300 matches because 300 − 80 = 220. If
    /// none matches, it takes the first tier whose threshold is above chargeValue; with chargeValue
    /// 150 that is tier 300, shown with the remaining 150. Tiers are checked in list order.
    /// </summary>
    public void ShowInfo(int value = 0, int chargeValue = 0)
    {
        IEventBase iEventBase = Singleton<ClientEventExManager>.GetInstance().GetEvent(Common.TActivityTypeEx.enChargeSum);
        if (iEventBase == null)
        {
            return;
        }
        IChargeActEx icharge = iEventBase as IChargeActEx;
        if (icharge == null)
        {
            return;
        }
        int need = 0;
        string str = string.Empty;
        int index = -1;
        for (int i = 0; i < icharge.mContent.Count; ++i)
        {
            if (icharge.mContent[i] == null)
            {
                continue;
            }
            need = icharge.mContent[i].mValue - chargeValue;
            if (need == value)
            {
                index = i;
                break;
            }
        }
        if (index >= 0)
        {
            // The one-argument overload fills only the reward slots, so the description is written
            // right after it.
            SetIEventBase(icharge.mContent[index]);
            str = StringManagerParser.instance().GetStaticStringVal("ChargePerDayPrompt1");
            mActivityDesc.text = string.Format(str, value, "<I=1,34,34>#ui_icon_1:xianyu</I>");
        }
        else
        {
            for (int i = 0; i < icharge.mContent.Count; ++i)
            {
                if (icharge.mContent[i] == null)
                {
                    continue;
                }
                // With no tier above chargeValue the loop ends without a match: the description
                // and slots keep their old values, and only the button state below changes.
                if (chargeValue < icharge.mContent[i].mValue )
                {
                    SetIEventBase(icharge.mContent[i]);
                    if (mActivityDesc != null)
                    {
                        str = StringManagerParser.instance().GetStaticStringVal("ChargePerDayPrompt2");
                        mActivityDesc.text = string.Format(str,( icharge.mContent[i].mValue - chargeValue), "<I=1,34,34>#ui_icon_1:xianyu</I>");
                    }
                    break;
                }
            }
        }
        // Every path that passes the two guards ends here, so the row ends in the Pay state
        // whatever tier was chosen.
        SetButtonClick();
    }
    #endregion
    #region SetButtonClick
    /// <summary>
    /// Returns early when there is no award button; otherwise it shows the Pay button wired to
    /// OnChargeClick and hides the effect and both state objects.
    /// </summary>
    public void SetButtonClick()
    {
        if (mGetAwardButton == null)
        {
            return;
        }
        mGetAwardButton.gameObject.SetActive(true);
        EventDelegate.Set(mGetAwardButton.onClick, OnChargeClick);
        mGetAwardBtnLabel.text = StringManagerParser.instance().GetStaticStringVal("Pay");
        if (meffect != null)
        {
            meffect.SetActive(false);
        }
        if (mNotGiveObj != null)
        {
            mNotGiveObj.SetActive(false);
        }
        if (mGiveObj != null)
        {
            mGiveObj.SetActive(false);
        }
    }
    #endregion
    #region SetIEventBase
    /// <summary>
    /// Fills and blanks the slots the same way as the two-argument overload, but leaves the
    /// description and the row state alone.
    /// </summary>
    public void SetIEventBase(CChargeActExContent cChargeActExContent)
    {
        if ( cChargeActExContent == null || mRewards == null)
        {
            return;
        }
        List<SItemInfo> list = cChargeActExContent.mRewardList;
        if (list == null)
        {
            return;
        }
        int iIndex = 0;
        for(; iIndex < list.Count && iIndex < mRewards.Length;++iIndex )
        {
            SItemInfo info = list[iIndex];
            if (info == null)
            {
                return;
            }
            ItemSheet item = Singleton<SheetManager>.GetInstance().GetItemSheet(info.itemSheetId);
            if ( item != null && mRewards[iIndex] != null)
            {
                if (list[iIndex].isPercentFormat)
                {    
                    // As in the two-argument overload, empty slots are skipped here and in the
                    // blanking loop below.
                    mRewards[iIndex].SetSheet(item, info.count, false);
                }
                else
                {
                    mRewards[iIndex].SetSheet(item, info.count, false);
                }
            }
        }
        for(; iIndex < mRewards.Length;++iIndex)
        {
            if (mRewards[iIndex] != null) mRewards[iIndex].SetSheet(null, false);
        }   
    }
    #endregion
    #region OnChargeClick
    /// <summary>
    /// Unlike the first-recharge panel's handler, this one starts the charge without closing the
    /// top-up panel.
    /// </summary>
    private void OnChargeClick()
    {
        if (Singleton<ChargeManager>.GetInstance() != null)
        {
            Singleton<ChargeManager>.GetInstance().Go2Charge();
        }
    }
    #endregion
    #region OnGetAwardClicked
    /// <summary>
    /// Opens the mail panel before closing the top-up panel.
    /// </summary>
    private void OnGetAwardClicked()
    {
        GameUIManager.instance.ShowWindow("mail_panel");
        HidePayActivity();
    }
    #endregion
    #region ShowNiuerRunPnnel
    private void ShowNiuerRunPnnel()
    {
        HidePayActivity();
    }
    #endregion
    #region ShowMystShopPnnel
    private void ShowMystShopPnnel()
    {
		GameUIManager.instance.ShowWindow("mall_panel");
        HidePayActivity();
    }
    #endregion
    #region HidePayActivity
    /// <summary>
    /// Closes the top-up panel through the rollback path only when it is visible.
    /// </summary>
    private void HidePayActivity()
    {
        if (GameUIManager.instance.IsPanelVisible("top_up_panel"))
        {
            GameUIManager.instance.CloseWindowToRollback("top_up_panel");
        }
    }
    #endregion
    #region ShowActivityTime
    /// <summary>
    /// Looks the event up by id and writes "start to end". Two activity types show hours and
    /// minutes only, and every other type shows the full date and time. An event that isn't a
    /// charge activity clears the label.
    /// </summary>
    private void ShowActivityTime(uint activityId)
    {
        if (mActivityTime == null)
        {
            return;
        }
        IEventBase iEventBase = Singleton<ClientEventExManager>.GetInstance().GetEvent(activityId);
        if (iEventBase == null)
        {
            return;
        }
        IChargeActEx icharge = iEventBase as IChargeActEx;
        if (icharge == null)
        {
            mActivityTime.text = string.Empty;
            return;
        }
        if (mActivityTime != null)
        {
            string middle = StringManagerParser.instance().GetStaticStringVal("to");
            if (iEventBase.GetActivityType() == Common.TActivityTypeEx.enActNiuerRun || iEventBase.GetActivityType() == Common.TActivityTypeEx.enActMystShop)
            {
                // Both times are cast to uint before formatting.
                mActivityTime.text = Singleton<ClientEventExManager>.GetInstance().GetData((uint)icharge.mStartTime, (uint)icharge.mEndTime, middle, "HH:mm");
            }
            else
            {
                mActivityTime.text = Singleton<ClientEventExManager>.GetInstance().GetData((uint)icharge.mStartTime, (uint)icharge.mEndTime, middle, "yyyy-M-d HH:mm:ss");
            }
        }
    }
    #endregion
}
