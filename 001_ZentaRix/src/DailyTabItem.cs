/*
 * Drives one left-hand tab of the special activity panel, and its list index sets its role: 0 is
 * the new-server sign-in tab, 1 is the newcomer foundation tab, and 2 and up are seven-day tabs,
 * each standing for day mIndex - 1. OnInitItem sets the title text, hides tabs that should not
 * appear and refreshes the red dot. Awake hooks three client events and OnDestroy unhooks them
 * with the same delegates. Each handler returns early unless the tab's index is the one it serves,
 * so only one of them changes a given tab's dot. Clicking forwards the index to both the panel and
 * the owning list view.
 */
using UnityEngine;

/// <summary>
/// 特惠活动页左侧的Item
/// </summary>
internal class DailyTabItem 
    : UIListItem
{
    UILabel mTitleLabel;
    UISprite mSelectSprite;
    GameObject mRedDot;
    //---------------------------------------------------------------------
    void Awake()
    {
        mTitleLabel = ObjectCommon.GetChildUILabel(gameObject, "name");
        mSelectSprite = ObjectCommon.GetChildUISprite(gameObject, "select");
        //------
        mRedDot = ObjectCommon.GetChild(gameObject, "cue", false);
        // The dot stays hidden until a refresh sets it from the managers' state.
        SetRedDot(false);    
        // The handlers must stay registered under these exact method groups, because OnDestroy
        // removes them by the same references.
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GENewServerRedPointNotice, RefreshRedDotForSevenDays);
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEWelefareRedDotNotice, OnRefreshNewerRedDot);
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GENewComerFoundation, OnRefreshNewComerFoundationRedDot);
    }
    //---------------------------------------------------------------------
    void SetRedDot(bool boo)
    {
        // A tab without a "cue" child never shows a dot.
        if ( null != mRedDot )
        {
            mRedDot.SetActive( boo );
        }
    }
    //---------------------------------------------------------------------
    public override void OnInitItem()
    {
        string content = string.Empty;
        switch (mIndex)
        {
            case 0:
                content = GalsaTix.StringManagerParser.instance().GetStaticStringVal("NewServer");
                break;
            case 1:
                content = GalsaTix.StringManagerParser.instance().GetStaticStringVal("NewComerFoundation");
                // The foundation tab hides itself when the manager reports nothing to show.
                // Nothing here reactivates it.
                if (!T3GameClient.Singleton<NewComerFoundationManager>.GetInstance().IsNeedShowNewComerFoundation())
                {
                    gameObject.SetActive(false);
                }
                break;
            default:
                // Seven-day tabs are offset by one: mIndex 3 reads the string key "7DaysTab2" and
                // stands for day 2.
                content = GalsaTix.StringManagerParser.instance().GetStaticStringVal("7DaysTab" + (mIndex - 1).ToString());
                // The tab is hidden when its day lies beyond the current activity day, or once the
                // activity is closed. With mNewserverActivityDay 4, mIndex 6 (day 5) is hidden
                // because 5 > 4.
                if (mIndex - 1 > T3GameClient.Singleton<T3GameClient.Activity7DaysManager>.GetInstance().mNewserverActivityDay // 新增第八页，活动第七天弹出
                    || T3GameClient.Singleton<T3GameClient.Activity7DaysManager>.GetInstance().IsActivityClose()) // 活动过期关闭，第八天弹出
                {
                    gameObject.SetActive(false);
                }
                break;
        }
        //------
        if ( null != mTitleLabel )
            mTitleLabel.text = content;
        RefreshRedDot();
    }
    //---------------------------------------------------------------------
    public override void Clear()
    {
        base.Clear();
    }
    //---------------------------------------------------------------------
    void OnClick()
    {
        // The panel switches its content first, then the list view moves the selection highlight
        // to this tab.
        if (null != SpecialActivityPanel.Instance)
            SpecialActivityPanel.Instance.LeftTabClickHandler(mIndex);
        if ( null != mListView )
            mListView.SetSelectByIndex(mIndex);
    }
    //---------------------------------------------------------------------
    public override void SetSelect(bool state)
    {
        // The dot is re-checked on every selection change, so it follows the managers' current
        // state.
        RefreshRedDot();
        OnRefreshNewerRedDot(null);
        base.SetSelect(state);
        if ( null != mSelectSprite)
            mSelectSprite.gameObject.SetActive(state);
    }
    void OnDestroy()
    {
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GENewServerRedPointNotice, RefreshRedDotForSevenDays);
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEWelefareRedDotNotice, OnRefreshNewerRedDot);
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GENewComerFoundation, OnRefreshNewComerFoundationRedDot);
    }
    //---------------------------------
    void OnRefreshNewerRedDot(ClientEvent evt)
    {
        if (mIndex != 0 )
        {
            return;
        }
        // The dot shows whenever the welfare manager's new-server sign-in dot count is anything
        // other than zero.
        bool showDot = (T3GameClient.Singleton<T3GameClient.WelfareManager>.GetInstance().mNewerSignDotNum != 0) ? true : false;
        SetRedDot( showDot );
    }
    //---------------------------------
    //刷新全部条目上的红点
    void RefreshRedDot()
    {
        //---------------------------
        OnRefreshNewerRedDot(null);
        //---------------------------
        RefreshRedDotForSevenDays(null);

        //新人基金
        OnRefreshNewComerFoundationRedDot(null);
    }
    //刷新七天条目上的红点
    void RefreshRedDotForSevenDays( ClientEvent evt )
    {
        // Only indexes 2 to 8 are seven-day tabs, matching days 1 to 7 through mIndex - 1.
        if (mIndex < 2 || mIndex > 8)
        {
            return;
        }

        System.Collections.Generic.List<T3GameClient.Activity7DaysData> list = T3GameClient.Singleton<T3GameClient.Activity7DaysManager>.GetInstance().GetActivity7DaysData(mIndex - 1);
        T3GameClient.Activity7DaysData data = null;
        bool canGetAward = false;
        // A null list or an empty list leaves canGetAward false, so the dot is cleared rather than left
        // as it was.
        if ( null != list)
        {
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                data = list[i];
                // Null entries are skipped rather than ending the scan.
                if (null == data )
                {
                    continue;
                }
                // One entry whose server status is TAWARD_CAN_GET is enough to light the dot, so
                // the scan stops there.
                if (data.GetServerStatus() ==
                    (int)T3GameClient.Activity7DaysStauts.TAWARD_CAN_GET)
                {
                    canGetAward = true;
                    break;
                }
            }
        }

        SetRedDot(canGetAward);
    }

    void OnRefreshNewComerFoundationRedDot(ClientEvent evt)
    {
        if (mIndex != 1)
        {
            return;
        }

        bool isHasCanGetAward = T3GameClient.Singleton<NewComerFoundationManager>.GetInstance().IsHasRewardCanGet();
        bool isHasNewComerFoundationNeedBuy = T3GameClient.Singleton<NewComerFoundationManager>.GetInstance().IsHasNewComerFoundationCanBuy();
        //没有可领取且没有可购买的基金，不然点亮红点
        if (!isHasCanGetAward && !isHasNewComerFoundationNeedBuy)
        {
            SetRedDot(false);
        }
        else
        {
            SetRedDot(true);
        }
    }
}
