/*
 * Shows one reward row in the pay-activity list: up to four item icons, a description line, an
 * activity time range and one action button whose role changes with the row's state. SetIEventBase
 * fills the row from a charge or consume tier and ends in FlushButton. FlushButton picks web
 * entrance, claim, already-given or pay from the tier's parent event, its present status and the
 * charge sum. SetItemSheet fills a client-side shop row instead, with a join button that opens a
 * shop or closes the top-up panel. Init must run first; after Release both fill methods return at
 * once because mRewards is null.
 */
using System.Collections.Generic;
using Common;
using T3GameClient;
using BellaZo;
using GalsaTix;
using UnityEngine;

internal class PayAwardItem : EXUIListItemTest
{
    /// <summary>
    /// Fixed number of reward slots; any reward past the fourth is not shown.
    /// </summary>
    const byte mMaxShowReward = 4;
    UIGameItemEx2[] mRewards = new UIGameItemEx2[mMaxShowReward];

    UIButton mGetAwardButton = null;
    UILabel mGetAwardBtnLabel = null;

    ExUIRichLabel mActivityDesc = null;
    /// <summary>
    /// State markers from children "s1" and "ss". FlushButton shows "ss" only in the
    /// reached-but-no-present state, and every path in this class keeps "s1" hidden.
    /// </summary>
    GameObject mNotGiveObj = null;
    GameObject mGiveObj = null;

    UILabel mTime = null;
    UILabel mActivityTime = null;

    /// <summary>
    /// Effect object, turned on only in the claim state and on client shop rows that have a button.
    /// </summary>
    GameObject meffect = null;

    /// <summary>
    /// Tier last filled by SetIEventBase; OnGameEvent reads its entrance string, so the
    /// web-entrance button does nothing before a tier is set.
    /// </summary>
    CChargeActExContent mContent;

    public override void Init(GameObject obj)
    {
        if (obj == null)
            return;

        // The lookups below read mObj, which this method does not assign, while the reward loop
        // uses obj directly.
        base.Init(obj);

        mGetAwardButton = ObjectCommon.GetChildUIButton(mObj, "b_ok");
        if (mGetAwardButton != null)
        {
            mGetAwardBtnLabel = ObjectCommon.GetChildUILabel(mGetAwardButton.gameObject, "Label");
            // The button starts hidden, and one of the fill methods must show it.
            mGetAwardButton.gameObject.SetActive(false);
        }

        mActivityDesc = ObjectCommon.GetChildRichLabel(mObj, "rl1");

        mNotGiveObj = ObjectCommon.GetChild(mObj, "s1");
        if (mNotGiveObj != null)
        {
            mNotGiveObj.SetActive(false);
        }

        mGiveObj = ObjectCommon.GetChild(mObj, "ss");
        if (mGiveObj != null)
        {
            mGiveObj.SetActive(false);
        }

        // Slots come from children named "it0" to "it3". A missing child leaves a null slot, which
        // later loops skip.
        for (int i = 0; i < mMaxShowReward; i++)
        {
            GameObject child = ObjectCommon.GetChild(obj, string.Format("it{0}", i));
            if (child != null)
            {
                // Each Init call adds another UIGameItemEx2 component to the child and hooks its
                // click to the tooltip handler.
                mRewards[i] = child.AddComponent<UIGameItemEx2>();
                if (mRewards[i] != null)
                {
                    mRewards[i].SetOnClicked(OnItemClick);
                }
            }
        }

        mTime = ObjectCommon.GetChildUILabel(mObj, "l1");
        mActivityTime = ObjectCommon.GetChildUILabel(mObj, "l2");

        meffect = ObjectCommon.GetChild(mObj, "effect");
        if (meffect != null)
            meffect.SetActive(false);
    }

    private void OnItemClick(UIGameItemEx2 obj)
    {
        if (obj == null)
            return;

        // Clicking a filled icon shows the item tooltip; an icon without a sheet does nothing.
        BellaZo.ItemSheet sheet = obj.GetSheet();
        if (sheet != null)
        {
            CommonTipsManager.GetInstance().ShowItemToolTip(sheet, ShowTipsType.STT_ItemSheet);
        }
    }

    public override void Release()
    {
        mGetAwardButton = null;

        if (mRewards != null)
        {
            for (int i = 0; i < mRewards.Length; i++)
            {
                if (mRewards[i] != null)
                {
                    // Each icon is cleared before it is dropped. mRewards then becomes null, which
                    // both fill methods treat as a signal to return at once.
                    mRewards[i].Clear();
                    mRewards[i] = null;
                }
            }
        }
        mRewards = null;

        mActivityDesc = null;
        mNotGiveObj = null;
        mGiveObj = null;
        mTime = null;
        mActivityTime = null;
        meffect = null;
        mContent = null;
        
        base.Release();
    }

    /// <summary>
    /// chargeProgress is used only in the "progress/target" text of the sum and each types.
    /// </summary>
    public void SetIEventBase(CChargeActExContent cChargeActExContent, TActivityTypeEx tActivityTypeEx, int chargeProgress = 0)
    {
        if (cChargeActExContent == null || mRewards == null)
            return;
        mContent = cChargeActExContent;

        List<SItemInfo> itemInfoList = cChargeActExContent.mRewardList;
        if (itemInfoList == null)
            return;

        int i = 0;
        // Fills slots pairwise with rewards and stops at whichever ends first, the list or the
        // slot array. A sheet id not found in the sheet table leaves that slot unchanged.
        for (; i < itemInfoList.Count && i < mRewards.Length; i++)
        {
            SItemInfo item = itemInfoList[i];
            // A null reward entry returns at once, leaving later slots, the description and the
            // button as they were.
            if (item == null)
                return;

            BellaZo.ItemSheet itemSheet = SheetManager.GetInstance().GetItemSheet(item.itemSheetId);
            if (itemSheet != null)
            {
                if (itemInfoList[i].isPercentFormat)
                {
                    if (mRewards[i] != null)
                        mRewards[i].SetSheet(itemSheet, item.count, false);
                }
                else
                {
                    if (mRewards[i] != null)
                        mRewards[i].SetSheet(itemSheet, item.count, false);
                }
            }
        }

        // i continues from the first loop, so slots past the reward count are cleared; with 2
        // rewards, slots 2 and 3 are emptied.
        for (; i < mRewards.Length; i++)
        {
            if (mRewards[i] != null)
                mRewards[i].SetSheet(null, false);
        }

        // Without a description label the method stops here, so FlushButton and the time range are
        // not updated.
        if (mActivityDesc == null)
            return;

        string desc = string.Empty;
        if (cChargeActExContent.mDesc != string.Empty && cChargeActExContent.mDesc != string.Empty)
        {
            mActivityDesc.text = cChargeActExContent.mDesc;
        }
        else
        {
            // The localized title is a format string: {0} gets the amount text and {1} gets the
            // currency icon markup in the rich label's icon syntax.
            string descFormat = "{0}/{1}";
            string rewards = string.Empty;
            switch (tActivityTypeEx)
            {
                case TActivityTypeEx.enChargeFirst:
                    desc = StringManagerParser.instance().GetStaticStringVal("enChargeFirstTitle");
                    rewards = cChargeActExContent.mValue.ToString();
                    break;
                case TActivityTypeEx.enChargePerDay:
                    desc = StringManagerParser.instance().GetStaticStringVal("enChargePerDayTitle");
                    rewards = cChargeActExContent.mValue.ToString();
                    break;
                case TActivityTypeEx.enChargeSum:
                    desc = StringManagerParser.instance().GetStaticStringVal("enChargeSumTitle");
                    // Cumulative types show progress against target. Progress 120 with mValue 500
                    // gives "120/500", while the first and per-day types show only "500".
                    rewards = string.Format(descFormat, chargeProgress.ToString(), cChargeActExContent.mValue.ToString());
                    break;
                case TActivityTypeEx.enChargeEach:
                    desc = StringManagerParser.instance().GetStaticStringVal("enChargeEachTitle");
                    rewards = string.Format(descFormat, chargeProgress.ToString(),cChargeActExContent.mValue.ToString());
                    break;
                case TActivityTypeEx.enConsumeFirst:
                    desc = StringManagerParser.instance().GetStaticStringVal("enChargeConsumeTitle");
                    rewards = cChargeActExContent.mValue.ToString();
                    break;
                case TActivityTypeEx.enConsumePerDay:
                    desc = StringManagerParser.instance().GetStaticStringVal("enConsumePerDayTitle");
                    rewards = cChargeActExContent.mValue.ToString();
                    break;
                case TActivityTypeEx.enConsumeSum:
                    desc = StringManagerParser.instance().GetStaticStringVal("enConsumeSumTitle");
                    rewards = string.Format(descFormat, chargeProgress.ToString(), cChargeActExContent.mValue.ToString());
                    break;
                case TActivityTypeEx.enConsumeEach:
                    desc = StringManagerParser.instance().GetStaticStringVal("enConsumeEachTitle");
                    rewards = string.Format(descFormat, chargeProgress.ToString(), cChargeActExContent.mValue.ToString());
                    break;
                // Other types leave desc empty, and formatting an empty string gives an empty
                // description.
                default:
                    break;
            }

            mActivityDesc.text = string.Format(desc, rewards, "<I=1,34,34>#ui_icon_1:xianyu</I>");
        }

        FlushButton(cChargeActExContent);
    }

    /// <summary>
    /// Chooses the row's button state. With a null tier or no parent event, the button and markers
    /// stay as they were.
    /// </summary>
    private void FlushButton(CChargeActExContent cChargeActExContent)
    {
        if (cChargeActExContent == null)
            return;

        IChargeActEx parent = cChargeActExContent.GetParentEvent();
        if (parent == null)
            return;

        ShowActivityTime(parent.GetID());

        // Web events skip the present and progress checks. The button sends the tier's entrance
        // event and shows mEntranceName, or the localized "go" when that is empty.
        if (parent.GetActivityType() == TActivityTypeEx.enWebEvent)
        {
            if (mGetAwardButton != null)
            {
                mGetAwardButton.gameObject.SetActive(true);
                // EventDelegate.Set replaces any earlier handler, so a reused row does not keep
                // the previous state's action.
                EventDelegate.Set(mGetAwardButton.onClick, OnGameEvent);

                if (string.IsNullOrEmpty(cChargeActExContent.mEntranceName))
                {
                    mGetAwardBtnLabel.text = StringManagerParser.instance().GetStaticStringVal("go");
                }
                else
                {
                    mGetAwardBtnLabel.text = cChargeActExContent.mEntranceName;
                }
            }
            if (meffect != null)
                meffect.SetActive(false);

            if (mNotGiveObj != null)
            {
                mNotGiveObj.SetActive(false);
            }

            if (mGiveObj != null)
            {
                mGiveObj.SetActive(false);
            }
            return;
        }

        // The present is looked up by the tier's sub id; a pending present takes priority over the
        // reached check.
        bool isHasGetPresent = PresentManager.GetInstance().HavePresent(cChargeActExContent.mSubId);
        // Reached means the parent's charge sum is at least the tier value; a sum of 500 on a 500
        // tier counts as reached.
        bool isHaveReached = parent.mChargeSum >= cChargeActExContent.mValue ? true : false;
        if (isHasGetPresent)//领取奖励
        {
            if (mGetAwardButton != null)
            {
                mGetAwardButton.gameObject.SetActive(true);
                // Claiming opens the mail panel and then closes the top-up panel.
                EventDelegate.Set(mGetAwardButton.onClick, OnGetAwardClicked);
            }
            if (mGetAwardBtnLabel != null)
            {
                mGetAwardBtnLabel.text = StringManagerParser.instance().GetStaticStringVal("achieve_state_achieve");
            }
            if (meffect != null)
                meffect.SetActive(true);

            if (mNotGiveObj != null)
                mNotGiveObj.SetActive(false);

            if (mGiveObj != null)
                mGiveObj.SetActive(false);
        }
        else if (isHaveReached && !isHasGetPresent)
        {
            if (mNotGiveObj != null)
                mNotGiveObj.SetActive(false);

            if (mGiveObj != null)
                mGiveObj.SetActive(true);

            if ( meffect != null)
                meffect.SetActive(false);

            if (mGetAwardButton != null)
                mGetAwardButton.gameObject.SetActive(false);
        }
        else// 充值按钮
        {
            // Neither a present nor reached: the button opens the charge flow with a "Pay"
            // caption. For example, a sum of 300 against a 500 tier lands here.
            if (mGetAwardButton != null)
            {
                mGetAwardButton.gameObject.SetActive(true);
                EventDelegate.Set(mGetAwardButton.onClick, OnChargeClick);
            }
            if (mGetAwardBtnLabel != null)
            {
                mGetAwardBtnLabel.text = StringManagerParser.instance().GetStaticStringVal("Pay");
            }
            if (meffect != null)
                meffect.SetActive(false);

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

    /// <summary>
    /// Fills a client-side shop row from a list of item sheets, where the type picks the
    /// description and where the button leads. Other types keep whatever click handler the button
    /// already had.
    /// </summary>
    public void SetItemSheet(List<ItemSheet> itemSheetList, TActivityTypeEx tActivityTypeEx)
    {
        if (itemSheetList == null || mRewards == null)
            return;

        int i = 0;
        // Same pairing as in SetIEventBase: sheets beyond four are ignored, and a null sheet
        // leaves its slot unchanged.
        for (; i < itemSheetList.Count && i < mRewards.Length; i++)
        {
            if (itemSheetList[i] != null)
            {
                if (mRewards[i] != null)
                {
                    mRewards[i].SetSheet(itemSheetList[i], false);
                }
            }
        }

        for (; i < mRewards.Length; i++)
        {
            if (mRewards[i] != null)
                mRewards[i].SetSheet(null, false);
        }

        if (tActivityTypeEx == TActivityTypeEx.enActNiuerRun)
        {
            if (mActivityDesc != null)
                mActivityDesc.text = StringManagerParser.instance().GetStaticStringVal("ActNiuerRun");
            if (mGetAwardButton != null)
            {
                EventDelegate.Set(mGetAwardButton.onClick, ShowNiuerRunPnnel);
            }
        }
        else if (tActivityTypeEx == TActivityTypeEx.enActMystShop)
        {
            if (mActivityDesc != null)
                mActivityDesc.text = StringManagerParser.instance().GetStaticStringVal("ActMystShop");
            if (mGetAwardButton != null)
            {
                EventDelegate.Set(mGetAwardButton.onClick, ShowMystShopPnnel);
            }
        }
        else if (tActivityTypeEx == TActivityTypeEx.enClientTimeLimitedShop)
        {
            if (mActivityDesc != null)
                mActivityDesc.text = StringManagerParser.instance().GetStaticStringVal("TimeLimitedShopDesc");
            if (mGetAwardButton != null)
            {
                EventDelegate.Set(mGetAwardButton.onClick, ShowTimeLimitedShop);
            }
        }
        
        // The button is always shown here with the "pvp_join" caption, whatever the type.
        if (mGetAwardButton != null)
        {
            mGetAwardButton.gameObject.SetActive(true);
            if (mGetAwardBtnLabel != null)
            {
                mGetAwardBtnLabel.text = StringManagerParser.instance().GetStaticStringVal("pvp_join");
            }
            if (meffect != null)
                meffect.SetActive(true);
        }

        // The time range comes from the registered event of this type. The time-limited shop gets
        // a fixed caption instead, and its range label is hidden.
        if (tActivityTypeEx != TActivityTypeEx.enClientTimeLimitedShop )
        {
            IEventBase tmp = T3GameClient.ClientEventExManager.GetInstance().GetEvent( tActivityTypeEx );
            if (tmp != null)
            {
                ShowActivityTime( tmp.GetID() );
            }
        }
        else
        {
            if (mTime != null)
            {
                mTime.text = StringManagerParser.instance().GetStaticStringVal("TimeLimitedShop");
            }

            if (mActivityTime != null)
            {
                mActivityTime.gameObject.SetActive(false);
            }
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

    /// <summary>
    /// The manager instance is checked first, so with no manager the click does nothing.
    /// </summary>
    void OnChargeClick()
    {
        if (T3GameClient.ChargeManager.GetInstance() != null)
            T3GameClient.ChargeManager.GetInstance().Go2Charge();
    }
    
    void OnGetAwardClicked()
    {
        GameUIManager.instance.ShowWindow("mail_panel");
        HidePayActivity();
    }

    /// <summary>
    /// Sends the tier's entrance string as a rich-text game event; without a filled tier or an
    /// entrance, nothing happens.
    /// </summary>
    void OnGameEvent()
    {
        if (mContent == null)
        {
            return;
        }

        string eventStr = mContent.mEntrance;
        if (string.IsNullOrEmpty(eventStr))
        {
            return;
        }

        ExUIRichCommon.SendGameEvent(eventStr);
    }

    void ShowNiuerRunPnnel()
    {
        HidePayActivity();
    }

    void ShowMystShopPnnel()
    {
        // Opens the mall with two string parameters: the mall shop type as its integer value, then
        // "0".
        GameUIManager.instance.ShowWindow("mall_panel", true, new List<string> { ((int)Common.ShopType.ST_MALL).ToString(), "0" });
        HidePayActivity();
    }

    void ShowTimeLimitedShop()
    {
        GameUIManager.instance.ShowWindow("mall_panel");
        // The shop type is set right after the mall window is requested.
        SuperTradeManager.GetInstance().SetShopType(TSHOPTYPE.TimeLimited);
        HidePayActivity();
    }

    /// <summary>
    /// Closes the top-up panel with rollback, and only when it is visible; the claim and shop
    /// handlers call this after opening their window.
    /// </summary>
    void HidePayActivity()
    {
        if (GameUIManager.instance.IsPanelVisible("top_up_panel"))
        {
            GameUIManager.instance.CloseWindowToRollback("top_up_panel");
        }
    }

    /// <summary>
    /// Shows the start-to-end range of the event with this id. Only charge-type events get a range,
    /// other events blank the text, and an unknown id changes nothing.
    /// </summary>
    void ShowActivityTime(uint activityId)
    {
        if (mActivityTime == null)
            return;

        IEventBase iEvent = ClientEventExManager.GetInstance().GetEvent(activityId);
        if (iEvent == null)
            return;

        IChargeActEx charEx = iEvent as IChargeActEx;

        if (charEx == null)
        {
            mActivityTime.text = string.Empty;
            return;
        }

        if (mActivityTime != null)
        {
            if (mTime != null)
            {
                mTime.gameObject.SetActive(true);
                mTime.text = StringManagerParser.instance().GetStaticStringVal("ActivityTime");
            }


            mActivityTime.gameObject.SetActive(true);

            string to = StringManagerParser.instance().GetStaticStringVal("to");

            // NiuerRun and MystShop end with an hours-and-minutes range built by the event
            // manager's GetData; other types show full date and time.
            if (iEvent.GetActivityType() == TActivityTypeEx.enActNiuerRun || iEvent.GetActivityType() == TActivityTypeEx.enActMystShop)
            {
                string startTime = string.Empty;
                // Start and end times are cast to uint before formatting.
                ClientRTextSupport.GetLocalTimeRTextEx((uint)charEx.mStartTime, ClientRTextSupport.TDateTimeType.enTimeHHmm, ref startTime);
                string endTime = string.Empty;
                ClientRTextSupport.GetLocalTimeRTextEx((uint)charEx.mEndTime, ClientRTextSupport.TDateTimeType.enTimeHHmm, ref endTime);
                mActivityTime.text = string.Format("{0} {1} {2}", startTime, to, endTime);
                mActivityTime.text = T3GameClient.ClientEventExManager.GetInstance().GetData( (uint)charEx.mStartTime, (uint)charEx.mEndTime, to, "HH:mm" );
            }
            else
            {
                string startTime = string.Empty;
                ClientRTextSupport.GetLocalTimeRTextEx((uint)charEx.mStartTime, ClientRTextSupport.TDateTimeType.enDateTimeHHmmss, ref startTime);
                string endTime = string.Empty;
                ClientRTextSupport.GetLocalTimeRTextEx((uint)charEx.mEndTime, ClientRTextSupport.TDateTimeType.enDateTimeHHmmss, ref endTime);
                mActivityTime.text = string.Format("{0} {1} {2}", startTime, to, endTime);
            }
        }
    }
}
