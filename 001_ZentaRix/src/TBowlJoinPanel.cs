/*
 * Treasure-bowl event UI: a join panel, a reward list item and a reward panel, all reading their
 * data from the TreasureBowlManager singleton. Both panels subscribe to GETreasureBowlChange in
 * Awake and unsubscribe in OnRemove, and they redraw on OnShow and on each change event. The join
 * panel shows the charge period and the largest charge amount and sends its button to charging.
 * The reward panel shows the purchased bowl's name, icon, login day and event dates, then rebuilds
 * its list with one UIBowlRewardItem per reward. Each item shows its reward's items and sets its
 * claim button from the day's reward state.
 */
using System.Text;
using UnityEngine;
using BellaZo;
using T3GameClient;
using Common;

class TBowlJoinPanel : TempPanelBase
{
    /// <summary>
    /// Also sets the child names, "part1" to "part3".
    /// </summary>
    const int MAX_BOW_COUNT = 3;            //最大显示碗个数

    ExUIRichLabel mLabelPurchasePeriod;     //购买周期
    ExUIRichLabel mLabelChargeValue;        //消费玲钱数量

    /// <summary>
    /// Reused to build child names, so its length is reset before each name.
    /// </summary>
    System.Text.StringBuilderEx mStrBuilder = new System.Text.StringBuilderEx(32);
    
    public TBowlJoinPanel()
    { }

    /// <summary>
    /// Labels start empty until FlushPanel fills them on OnShow.
    /// </summary>
    void Awake()
    {
        mLabelChargeValue = ObjectCommon.GetChildRichLabel(gameObject, "rl2");
        if (mLabelChargeValue != null)
            mLabelChargeValue.text = string.Empty;
        mLabelPurchasePeriod = ObjectCommon.GetChildRichLabel(gameObject, "rl1");
        if (mLabelPurchasePeriod != null)
            mLabelPurchasePeriod.text = string.Empty;
        ExUIButton btn = ObjectCommon.GetChildExUIButton(gameObject, "b1");
        if (btn != null)
            btn.OnButtonClick = OnChargeClick;
        

        // Indices are zero-based while names start at 1, so "part1" gets index 0 and "part3" gets
        // index 2.
        for (int i = 0; i < MAX_BOW_COUNT; i++)
        {
            mStrBuilder.Length = 0;
            mStrBuilder.AppendFormat("part{0}", i+1);
            UIBowlItem uiBowlItem = ObjectCommon.AddChildComponent<UIBowlItem>(gameObject, mStrBuilder.ToString());
            if (uiBowlItem != null)
            {
                uiBowlItem.SetActive(true);
                uiBowlItem.SetIndex(i);
            }
        }

        // Pairs with RemoveProcessFunction in OnRemove, so both must use the same event ID and
        // handler.
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GETreasureBowlChange, OnTreasureBowlChange);    
    }

    public override void OnRemove()
    {
        mLabelPurchasePeriod = null;
        mLabelChargeValue = null;

        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GETreasureBowlChange, OnTreasureBowlChange);    
    }

    public override void OnShow(object showParam = null)
    {
        FlushPanel();
    }

    public override void OnClose()
    { }

    /// <summary>
    /// With no event data from the manager, the method returns and leaves the labels as they were.
    /// </summary>
    void FlushPanel()
    {
        CTreasureBowl treasureBowl = Singleton<TreasureBowlManager>.GetInstance().TreasureEvent;
        if (treasureBowl == null)
            return;

        if (mLabelPurchasePeriod != null)
        {
            string strTo = GalsaTix.StringManagerParser.instance().GetStaticStringVal("to");
            string strStartTime = string.Empty;
            // The charge start and end times are cast to uint and formatted as local time. They
            // are joined with the localized "to" string into one line: start, "to", end.
            ClientRTextSupport.GetLocalTimeRTextEx((uint)treasureBowl.mChargeStartTime,
                ClientRTextSupport.TDateTimeType.enDateTimeHHmmss, ref strStartTime);
            string strEndTime = string.Empty;
            ClientRTextSupport.GetLocalTimeRTextEx((uint)treasureBowl.mChargeEndTime
                , ClientRTextSupport.TDateTimeType.enDateTimeHHmmss, ref strEndTime);
            mLabelPurchasePeriod.text = string.Format("{0} {1} {2}", strStartTime, strTo, strEndTime);
        }
        if (mLabelChargeValue != null)
        {
            // Shows the manager's largest charge value for the event.
            mLabelChargeValue.text = string.Format("{0}", Singleton<TreasureBowlManager>.GetInstance().GetMaxChargeInEvent());
        }
    }

    void OnChargeClick()
    {
        if (Singleton<ChargeManager>.GetInstance() != null)
            Singleton<ChargeManager>.GetInstance().Go2Charge();
    }

    void OnTreasureBowlChange(ClientEvent evt)
    {
        FlushPanel();
    }
}

class UIBowlRewardItem : EXUIListItemTest
{
    /// <summary>
    /// Also sets the slot child names, "it1" to "it4".
    /// </summary>
    const int MAX_SHOW_COUNT = 4;   //每个列表最大显示个数
    CTreasureBowlContent mTreasureBowlContent;
    TBowlReward mRewardInfo;

    ExUIButton mBtnGain;
    UILabel mLabelName;
    UIGameItemEx2 []mGIShowItem = new UIGameItemEx2[MAX_SHOW_COUNT];

    public UIBowlRewardItem() { }

    /// <summary>
    /// A null object returns before base.Init, so the slots, label and button stay unset and Flush
    /// later does nothing.
    /// </summary>
    public override void Init(GameObject obj)
    {
        if (obj == null)
            return;
        base.Init(obj);

        // clear() sets the array to null, so it is rebuilt here with the fixed slot count.
        if (mGIShowItem == null)
            mGIShowItem = new UIGameItemEx2[MAX_SHOW_COUNT];
        for (int i = 0; i < mGIShowItem.Length; i++)
        {
            mStrBuilder.Length = 0;
            mStrBuilder.AppendFormat("it{0}", i+1);
            mGIShowItem[i] = ObjectCommon.AddChildComponent<UIGameItemEx2>(obj, mStrBuilder.ToString());
        }
        mLabelName = ObjectCommon.GetChildUILabel(obj, "l1");
        if (mLabelName != null)
            mLabelName.text = string.Empty;
        mBtnGain = ObjectCommon.GetChildExUIButton(obj, "b_ok");
        if (mBtnGain != null)
            mBtnGain.OnButtonClick = OnGainClick;
    }

    void clear()
    {
        mRewardInfo = null;
        mTreasureBowlContent = null;
        mGIShowItem = null;
        mLabelName = null;
    }

    /// <summary>
    /// The content is kept for its token ID, which OnGainClick sends with the reward's day.
    /// </summary>
    public void SetRewardInfo(TBowlReward rewardInfo, CTreasureBowlContent content)
    {
        mRewardInfo = rewardInfo;
        mTreasureBowlContent = content;
        Flush();
    }

    void Flush()
    {
        // Nothing is drawn until SetRewardInfo has supplied a reward that has an item list.
        if (mRewardInfo == null || mRewardInfo.mRewardItemList == null || mGIShowItem == null)
            return;
        if (mLabelName != null)
            mLabelName.text = mRewardInfo.mName;
        for (int i = 0; i < mGIShowItem.Length; i++)
        {
            if (mGIShowItem[i] == null)
                continue;
            // Slot i shows the reward's item at index i. When the lookup returns null, the slot is
            // emptied. For example, a reward with two items fills slots 0 and 1 and blanks slots 2
            // and 3.
            SItemInfo iteminfo = mRewardInfo.GetItemInfoByIndex(i);
            if (iteminfo == null)
            {
                mGIShowItem[i].SetSheet(null, false);
                continue;
            }
            ItemSheet item = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(iteminfo.itemSheetId);
            mGIShowItem[i].SetSheet(item, iteminfo.count, true);
        }
       if(mBtnGain != null)
       {
           // The claim button follows the state of this reward's day. CanReward enables and
           // highlights it, HasRewarded disables it, NotReward enables it without highlight, and
           // any other state hides it.
           TTBowlRewardState buttonState = Singleton<TreasureBowlManager>.GetInstance().GetCurBowlRewardState(mRewardInfo.mDay);
           switch (buttonState)
           {
               case TTBowlRewardState.TTBowl_CanReward:
                   {
                       mBtnGain.disable = false;
                       mBtnGain.EnableEmphasize();
                   }
                   break;
               case TTBowlRewardState.TTBowl_HasRewarded:
                   {
                       mBtnGain.disable = true;
                       mBtnGain.CancelEmphasize();
                   }
                   break;
               case TTBowlRewardState.TTBowl_NotReward:
                   {
                       mBtnGain.disable = false;
                       mBtnGain.CancelEmphasize();
                   }
                   break;
               default:
                   mBtnGain.gameObject.SetActive(false);
                   break;
           }
       }
    }

    /// <summary>
    /// Requires SetRewardInfo to have run first. The request carries the bowl's token ID and the
    /// reward day.
    /// </summary>
    void OnGainClick()
    {
        if (mRewardInfo == null || mTreasureBowlContent == null)
            return;
        Singleton<TreasureBowlManager>.GetInstance().SendGetRewardRequest(mTreasureBowlContent.mTokenId, mRewardInfo.mDay);
    }
 }
/// <summary>
/// Shown after a bowl has been purchased. It draws the bowl's details and one list row per reward.
/// </summary>
class TBowlRewardlPanel : TempPanelBase
{
    ExUIRichLabel mLabelName;
    ExUIRichLabel mLabelLoginDate;
    UILabel mLabelDateRange;
    SimpleIcon mIcon;
    ExUIListViewTest mUIRewardList;

    public TBowlRewardlPanel()
    { }

    void Awake()
    {
        mLabelName = ObjectCommon.GetChildRichLabel(gameObject, "rl1");
        if (mLabelName != null)
            mLabelName.text = string.Empty;
        mLabelLoginDate = ObjectCommon.GetChildRichLabel(gameObject, "rl2");
        if (mLabelLoginDate != null)
            mLabelLoginDate.text = string.Empty;
        mLabelDateRange = ObjectCommon.GetChildUILabel(gameObject, "l1");
        if (mLabelDateRange != null)
            mLabelDateRange.text = string.Empty;
        // The SimpleIcon on child "ss" is given that same child's sliced sprite to draw into.
        mIcon = ObjectCommon.AddChildSimpleIcon(gameObject, "ss");
        if (mIcon != null)
        {
            mIcon.mSprite = ObjectCommon.GetChildUISlicedSprite(gameObject, "ss");
        }
        mUIRewardList = ObjectCommon.GetChildExUIListViewTest(gameObject, "sv/ExUIGrid/ExUIDragPanelContents/mission");
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GETreasureBowlChange, OnTreasureBowlChange);
    }

    public override void OnRemove()
    {
        mLabelName = null;
        mLabelLoginDate = null;
        mLabelDateRange = null;
        mUIRewardList = null;
        // The icon is cleared before its reference is dropped.
        if (mIcon != null)
        {
            mIcon.ClearIcon();
        }
        mIcon = null;
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GETreasureBowlChange, OnTreasureBowlChange);
    }

    public override void OnShow(object showParam = null)
    {
        FlushPanel();
        FlushReward();
    }

    public override void OnClose()
    { }

    void FlushPanel()
    {
        // Everything here depends on the purchased bowl's content. Without it, no field is
        // updated.
        CTreasureBowlContent content = Singleton<TreasureBowlManager>.GetInstance().GetPurchaseBowlContent();
        if (content == null)
            return;
        if (mLabelName != null)
            mLabelName.text = content.mBowlName;
        if (mLabelLoginDate != null)
        {
            // The manager returns the login-day text ready for display.
            mLabelLoginDate.text = Singleton<TreasureBowlManager>.GetInstance().GetLoginDayNumber();
        }
        if (mLabelDateRange != null)
        {
            string strDateRange = string.Empty;
            CTreasureBowl treasureBowl = Singleton<TreasureBowlManager>.GetInstance().TreasureEvent;
            if (treasureBowl != null)
            {
                string strTo = GalsaTix.StringManagerParser.instance().GetStaticStringVal("to");
                string strStartTime = string.Empty;
                ClientRTextSupport.GetLocalTimeRTextEx((uint)treasureBowl.mStartTime,
                    ClientRTextSupport.TDateTimeType.enDateTimeHHmmss, ref strStartTime);
                string strEndTime = string.Empty;
                ClientRTextSupport.GetLocalTimeRTextEx((uint)treasureBowl.mEndTime
                    , ClientRTextSupport.TDateTimeType.enDateTimeHHmmss, ref strEndTime);
                // Start, "to" and end go on three separate lines. Without event data, the label is
                // set to empty.
                strDateRange = string.Format("{0}\n{1}\n{2}", strStartTime, strTo, strEndTime);
            }
            mLabelDateRange.text = strDateRange;
        }
        if (mIcon != null)
        {
            mIcon.SetIcon(content.Atlas, content.Icon, false);
        }
    }

    void FlushReward()
    {
        CTreasureBowlContent content = Singleton<TreasureBowlManager>.GetInstance().GetPurchaseBowlContent();
        if (content == null || content.mTBowlRewardList == null)
            return;
        if (mUIRewardList == null)
            return;
        // Clearing first stops each refresh from adding duplicate rows.
        mUIRewardList.Clear();
        // Null rewards and failed row creations are skipped, so there can be fewer rows than list
        // entries.
        for (int i = 0; i < content.mTBowlRewardList.Count; i++)
        {
            TBowlReward reward = content.mTBowlRewardList[i];
            if (reward == null)
                continue;
            UIBowlRewardItem item = mUIRewardList.AddElmToList<UIBowlRewardItem>();
            if (item == null)
                continue;
            item.SetRewardInfo(reward, content);
        }
    }

    /// <summary>
    /// Both the header fields and the reward list are redrawn on every change.
    /// </summary>
    void OnTreasureBowlChange(ClientEvent evt)
    {
        FlushPanel();
        FlushReward();
    }
}
