/*
 * Drives one row of the multiplayer activity list. OnInitItem looks up the activity sheet for the
 * row's index, works out a difficulty and the dungeon sheet id for it, fills the labels, and
 * enables or disables the apply button from the done and total counts. It also subscribes
 * FlushMatchingBtn to the match-refresh client event, so the button caption follows the matching
 * state until Clear unsubscribes it. Clicking the button checks the player's level and then either
 * books or cancels a match for that dungeon. Clicking the row itself asks the owning list view to
 * select this index.
 */
using System.Text;
using Common;
using ZentaRix;
using T3GameClient;
using BellaZo;
using GalsaTix;
using UnityEngine;

/// <summary>
/// 多人活动列表项
/// </summary>
class MultiMatchItem : UIListItem
{
    /// <summary>
    /// The row's own button; clicking anywhere on the row routes to OnSelectItem.
    /// </summary>
    private UIButton uiTab;
    private const string WEIXUAN = "weixuanzhong";
    private const string XUAN = "xuanzhong";


    UILabel mActivityNameLabel;
    UILabel mActivityTime;
    UILabel mActivityCount;
    UILabel mActivityType;
    UIIconBaseEx mAwardIcon = new UIIconBaseEx();
    UIButton mApplyButton;
    UILabel m_MatchingStateLabel;
    ActivityEntrySheet mActivityEntrySheet;

    UISprite mBgSprite;

    GameObject mSelectGo;
    UILabel mLevelLabel;
    /// <summary>
    /// Records whether FlushMatchingBtn is registered, so SetEventListen never adds or removes the
    /// handler twice.
    /// </summary>
    private bool mEveListen = false;
    /// <summary>
    /// Reused for the low-level message and reset to length 0 before each use.
    /// </summary>
    StringBuilderEx str = new StringBuilderEx(32);
    /// <summary>
    /// Resolved in OnInitItem for the chosen difficulty; 0 makes FlushMatchingBtn and the end of
    /// OnInitItem return early.
    /// </summary>
    uint mDungeonSheetId;

    /// <summary>
    /// Set only by FlushMatchingBtn for activities that are not room activities: true while
    /// matching, false otherwise. OnInitItem and SetSelect read it.
    /// </summary>
    bool m_IsInTeam = false;
    /// <summary>
    /// Finds the row's child widgets by name; a child that is not found leaves its field null.
    /// </summary>
    void Awake()
    {
        mActivityNameLabel = ObjectCommon.GetChildUILabel(gameObject, "name");
        mActivityTime = ObjectCommon.GetChildUILabel(gameObject, "opentime");
        mActivityCount = ObjectCommon.GetChildUILabel(gameObject, "time");
        mApplyButton = ObjectCommon.GetChildUIButton(gameObject, "btn");
        if (mApplyButton != null)
            m_MatchingStateLabel = ObjectCommon.GetChildUILabel(mApplyButton.gameObject, "Label");

        mActivityType = ObjectCommon.GetChildUILabel(gameObject, "reward");
        UISprite iconSprite = ObjectCommon.GetChildUISprite(gameObject, "icon");
        mBgSprite = ObjectCommon.GetChildUISprite(gameObject, "bg");
        mSelectGo = ObjectCommon.GetChild(gameObject, "select", false);
        if (mSelectGo != null)
        {
            mSelectGo.gameObject.SetActive(false);
        }

        mAwardIcon.SetSprite(iconSprite);
        if (mApplyButton != null)
            EventDelegate.Set(mApplyButton.onClick, OnApplyButtonClicked);
        if (gameObject != null)
        {
            uiTab = gameObject.GetComponent<UIButton>();
            EventDelegate.Set(uiTab.onClick, OnSelectItem);
        }
        mLevelLabel = ObjectCommon.GetChildUILabel(gameObject, "lv");
        if (mLevelLabel != null)
        {
            mLevelLabel.text = string.Empty;
        }

        // Reapplies the last state stored by SetSelect, because a SetSelect that ran before this
        // lookup had no marker object to toggle.
        if (mSelectGo != null)
            mSelectGo.gameObject.SetActive(mState);
    }

    public override void OnInitItem()
    {
        // Safe to call on every init, because SetEventListen returns when the row is already
        // listening.
        SetEventListen(true);
        SetSelect(mSelectIndex == mIndex ? true : false);
        ActivityEntrySheet entrySheet = ActivityManager.GetInstance().GetMultiActivitySheet(mIndex);
        if (entrySheet == null)
        {
            return;
        }
        mActivityEntrySheet = entrySheet;
        int realDIffVal = GetRealDiffVal(entrySheet);
        mDungeonSheetId = ActivityManager.GetInstance().GetDungeonSheetId(entrySheet, realDIffVal);
        //判断玩家是否已经申请匹配
        FlushMatchingBtn(null);
        SetBgColor();

        if (mActivityNameLabel != null && entrySheet.sheetID != null)
        {
            mActivityNameLabel.text = entrySheet.GetName();
        }
        if (mActivityTime != null)
        {
            mActivityTime.text = ActivityManager.GetInstance().GetActivityOpenTime(entrySheet);
        }
        if (mActivityCount != null)
        {
            // The count text uses difficulty -1, while the enable check below and the level label
            // use the resolved difficulty.
            uint dungeonID = ActivityManager.GetInstance().GetDungeonSheetId(entrySheet, -1);
            mActivityCount.text = TimeManager.GetInstance().GetDoTimeStr(dungeonID, entrySheet.GetCounterType());
        }
        if (mActivityType != null)
        {
            mActivityType.text = entrySheet.GetAwardName();
        }
        int doTime = TimeManager.GetInstance().GetDoneTime(mDungeonSheetId, entrySheet.GetCounterType());
        int totalTime = TimeManager.GetInstance().GetTotalTime(mDungeonSheetId, entrySheet.GetCounterType());
        // Disables only when both hold; for example, 3 done of 3 with GetShowFinish false leaves
        // the button enabled.
        if (doTime >= totalTime && entrySheet.GetShowFinish())
        {
            mApplyButton.isEnabled = false;
        }
        else
        {
            mApplyButton.isEnabled = true;
        }
        if (mAwardIcon != null)
        {
            SetActivityIcon(mAwardIcon, entrySheet);
        }
        if (mLevelLabel != null && entrySheet.sheetID != null)
        {
            int levelNum = 0;

            // A difficulty of -1 means none was resolved, so the activity's open level is shown
            // instead of the level of a specific dungeon.
            if (realDIffVal == -1)
            {
                levelNum = ActivityManager.GetInstance().GetActiveOpenLevel(entrySheet.sheetID.ID);
            }
            else
            {
                levelNum = ActivityManager.GetInstance().GetDungeonSheetLevel(entrySheet, realDIffVal);
            }
            ActivityManager.GetInstance().SetLevelLabel(mLevelLabel, levelNum, CMultipPlayerActivityPanel.m_NormalColor);
        }

        if (mDungeonSheetId == 0 || mActivityEntrySheet == null)
        {
            return;
        }
        // While matching in a non-room activity, the background gets the WEIXUAN sprite even if
        // SetSelect above gave this selected row XUAN.
        if (TeamManager.GetInstance().IsMatching(mDungeonSheetId, (ECounterType)mActivityEntrySheet.GetCounterType()) && m_IsInTeam)
        {
            if (mBgSprite != null)
            {
                mBgSprite.spriteName = WEIXUAN;
            }
        }
    }
    /// <summary>
    /// 获取真实的难度档次
    /// </summary>
    int GetRealDiffVal(ActivityEntrySheet entrySheet)
    {
        int difValue = -1;

        ActivityEntrySheet entrySheetContainDungeon = ActivityManager.GetInstance().GetActivitySheetContainDungeon(CMultipPlayerActivityPanel.Select_DungeonId, out difValue);
        if (entrySheet != null && entrySheet == entrySheetContainDungeon)
        {
            difValue = ActivityManager.GetInstance().GetDiffValueContainDungeon(CMultipPlayerActivityPanel.Select_DungeonId);
        }
        if (difValue == -1 || entrySheet != entrySheetContainDungeon)
        {
            difValue = ActivityManager.GetInstance().GetNearDif(entrySheet);
        }
        return difValue;
    }

    /// <summary>
    /// 设置监听
    /// </summary>
    void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }
        if (bListen)
        {
            //客户端事件
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GERefreshMacth, FlushMatchingBtn);
        }
        else
        {
            //客户端事件
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GERefreshMacth, FlushMatchingBtn);
        }
        mEveListen = bListen;
    }

    /// <summary>
    /// Its body is empty, so the calls to it leave the row unchanged.
    /// </summary>
    void SetBgColor()
    {
    }

    /// <summary>
    /// 设置icon图标
    /// </summary>
    void SetActivityIcon(UIIconBaseEx icon, ActivityEntrySheet entrySheet)
    {
        if (icon == null || entrySheet == null) return;
        string atlasName = string.Empty;
        string spriteName = string.Empty;
        entrySheet.GetTipIcon(ref atlasName, ref spriteName);
        icon.SetIcon(atlasName, spriteName, DefaultIconType.DIT_Item);
    }

    //申请活动按钮
    void OnApplyButtonClicked()
    {
        if (mActivityEntrySheet == null || mActivityEntrySheet.sheetID == null) return;
        UserEntity user = EntityManager.GetInstance().GetUserEntity();
        if (user == null) return;

        int nNceratOpenLevel = ActivityManager.GetInstance().GetActiveOpenLevel(mActivityEntrySheet.sheetID.ID);
        //等级不够
        if (user.GetLevelValue() < nNceratOpenLevel)
        {
            str.Length = 0;
            str.AppendFormat(StringManagerParser.instance().GetStaticStringVal("LOW_LEVEL"), nNceratOpenLevel);
            MessageCodeMgr.GetInstance().ShowClauseText(str.ToString(), string.Empty);
            return;
        }

        // Matching is keyed by dungeon sheet id plus counter type, the same pair sent in both
        // requests.
        if (TeamManager.GetInstance().IsMatching(mDungeonSheetId, (ECounterType)mActivityEntrySheet.GetCounterType()))
        {
            //已经申请则取消申请
            TeamManager.GetInstance().SendCancleBook(mDungeonSheetId, (uint)mActivityEntrySheet.GetCounterType());
        }
        else
        {
            //向server端申请
            TeamManager.GetInstance().SendBook(mDungeonSheetId, (uint)mActivityEntrySheet.GetCounterType());
        }
    }

    void OnSelectItem()
    {
        base.listView.SetSelectByIndex(mIndex);
    }
   
    //刷新匹配内容
    void FlushMatchingBtn(ClientEvent eve)
    {
        if (mDungeonSheetId == 0 || mActivityEntrySheet == null)
        {
            return;
        }
        if (m_MatchingStateLabel != null)
        {
            // The counter type, cast to uint, serves as the activity id for the room-activity
            // check.
            uint actvivityId = (uint)mActivityEntrySheet.GetCounterType();
            if(TeamManager.GetInstance().IsMatching(mDungeonSheetId, (ECounterType)mActivityEntrySheet.GetCounterType()))
            {
                if (ActivityManager.GetInstance().IsMultiMatchRoomAct(actvivityId, 0))
                {
                    m_MatchingStateLabel.text = StringManagerParser.instance().GetStaticStringVal("LeaveTeam");

                }
                else
                {
                    m_IsInTeam = true;
                    m_MatchingStateLabel.text = StringManagerParser.instance().GetStaticStringVal("pve_cancle_join");
                    if(m_IsInTeam){
                        return;
                    }
                    SetBgColor();                    
                }
            }
            else
            {
                if (ActivityManager.GetInstance().IsMultiMatchRoomAct(actvivityId, 0))
                {
                    m_MatchingStateLabel.text = StringManagerParser.instance().GetStaticStringVal("activity_Team");

                }
                else
                {
                    m_IsInTeam = false;
                    m_MatchingStateLabel.text = StringManagerParser.instance().GetStaticStringVal("pve_join");
                    if(m_IsInTeam){
                        return ;
                    }
                    SetBgColor();
                }                
            }
        }
        
    }

    /// <summary>
    /// Last state passed to SetSelect, reapplied by Awake.
    /// </summary>
    bool mState = false;
    /// <summary>
    /// Shows or hides the select marker and swaps the background between XUAN (selected) and
    /// WEIXUAN. When m_IsInTeam is true it returns before the SetBgColor call.
    /// </summary>
    public override void SetSelect(bool state)
    {
        if (mSelectGo != null)
        {
            mSelectGo.gameObject.SetActive(state);
        }

        if (state == true)
        {
            if (mBgSprite != null)
            {
                mBgSprite.spriteName = XUAN;
            }
        }
        else
        {
            if (mBgSprite != null)
            {
                mBgSprite.spriteName =  WEIXUAN;
            }
        }
        mState = state;        

        if (m_IsInTeam)
            return;

        if (!state)
        {
            SetBgColor();
        }
    }

    /// <summary>
    /// Unsubscribes so that a cleared row no longer reacts to match-refresh events.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        SetEventListen(false);
    }
    /// <summary>
    /// Releases the icon wrapper and drops the reference.
    /// </summary>
    void OnDestroy()
    {
        if (mAwardIcon != null)
        {
            mAwardIcon.Clear();
            mAwardIcon = null;
        }
    }
}
