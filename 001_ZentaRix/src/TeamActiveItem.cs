/*
 * Drives one row of the multiplayer activity list: name, open time, remaining count, award, level
 * requirement and a matching button. OnInitItem fills the row from the activity sheet at the row's
 * index, resolves a difficulty to a dungeon sheet id and subscribes FlushMatchingBtn to
 * GERefreshMacth. From then on, matching changes update the button label, until Clear
 * unsubscribes. Clicking the button selects the row and then books or cancels matching for that
 * dungeon id and counter type. SetSelect swaps the background sprite and the select marker, and
 * the matching state can override the background.
 */
using System.Text;
using UnityEngine;
using BellaZo;
using T3GameClient;
using Common;

class TeamActiveItem : UIListItem
{
    /// <summary>
    /// SetSelect uses WEIXUAN for the unselected background and XUAN for the selected one.
    /// </summary>
    const string WEIXUAN = "weixuanzhong";
    const string XUAN = "xuanzhong";

    UIButton uiTab;
    private UILabel mActivityNameLabel;
    private UILabel mActivityTimeLabel;
    private UILabel mActivityCountLabel;
    private UILabel mActivityTypeLabel;
    private UIButton mApplyButton;
    private UILabel m_MatchingStateLabel;
    private ActivityEntrySheet mActivityEntrySheet;
    private UISprite mBgSprite;
    private GameObject mSelectGo;
    private UILabel mLevelLabel;
    /// <summary>
    /// Records whether FlushMatchingBtn is subscribed, so repeated SetEventListen calls never add
    /// or remove it twice.
    /// </summary>
    private bool mEveListen = false;
    private UIIconBaseEx mAwardIcon = new UIIconBaseEx();
    /// <summary>
    /// 0 means no dungeon was resolved; FlushMatchingBtn and the end of OnInitItem then do nothing.
    /// </summary>
    private uint mDungeonSheetId;

    /// <summary>
    /// Only FlushMatchingBtn sets this, and only for activities that are not multi-match rooms.
    /// </summary>
    private bool m_IsInTeam = false;            //是否已加入组队 
    /// <summary>
    /// Last value passed to SetSelect; Awake applies it to the marker.
    /// </summary>
    private bool mState = false;                //提前记录当前状态

    /// <summary>
    /// Reused buffer for the low-level message; OnApplyButtonClicked resets its length before each
    /// use.
    /// </summary>
    private System.Text.StringBuilderEx str = new System.Text.StringBuilderEx(32);

    void Awake()
    {
        mActivityNameLabel = ObjectCommon.GetChildUILabel(gameObject, "name");
        mActivityTimeLabel = ObjectCommon.GetChildUILabel(gameObject, "team_name");
        mActivityCountLabel = ObjectCommon.GetChildUILabel(gameObject, "team_num");
        mApplyButton = ObjectCommon.GetChildUIButton(gameObject, "btn");
        mActivityTypeLabel = ObjectCommon.GetChildUILabel(gameObject, "reward");
        UISprite iconSprite = ObjectCommon.GetChildUISprite(gameObject, "icon");
        if (mApplyButton != null)
        {
            m_MatchingStateLabel = ObjectCommon.GetChildUILabel(mApplyButton.gameObject, "Label");
        }
        mBgSprite = ObjectCommon.GetChildUISprite(gameObject, "bg");
        mSelectGo = ObjectCommon.GetChild(gameObject, "select");
        if( null != mSelectGo )
            mSelectGo.gameObject.SetActive(false);
        mAwardIcon.SetSprite(iconSprite);
        if (mApplyButton != null)
        {
            // Added in this order, so the row becomes selected before the book or cancel request
            // goes out.
            EventDelegate.Add(mApplyButton.onClick, OnSelectItem);
            EventDelegate.Add(mApplyButton.onClick, OnApplyButtonClicked);
        }
        
        if (gameObject != null)
        {
            uiTab = gameObject.GetComponent<UIButton>();
            // Set replaces any handlers already on the row's own button, so clicking the row only
            // selects it.
            EventDelegate.Set(uiTab.onClick, OnSelectItem);
        }

        mLevelLabel = ObjectCommon.GetChildUILabel(gameObject, "lv");
        if(null != mLevelLabel)
            mLevelLabel.text = string.Empty;

        if (null != mSelectGo)
        {
            mSelectGo.gameObject.SetActive(mState);
        }
    }

    public override void OnInitItem()
    {
        SetEventListen(true);

        // Restores the highlight from the list's selected index, since the same item can be
        // re-initialised for a different index.
        SetSelect(mSelectIndex == mIndex ? true : false);

        ActivityEntrySheet entrySheet = ActivityManager.GetInstance().GetMultiActivitySheet(mIndex);
        // With no sheet at this index the row's labels are not updated.
        if (entrySheet == null)
            return;

        mActivityEntrySheet = entrySheet;

        int realDiffVal = GetRealDiffVal(entrySheet);
        mDungeonSheetId = ActivityManager.GetInstance().GetDungeonSheetId(entrySheet,realDiffVal);
        // Called directly with a null event to set the first label; later refreshes come through
        // GERefreshMacth.
        FlushMatchingBtn(null);
        SetBgColor();

        if (mActivityNameLabel != null && entrySheet.sheetID != null)
        {
            mActivityNameLabel.text = entrySheet.GetName();
        }

        if (mActivityTimeLabel != null)
        {
            mActivityTimeLabel.text = ActivityManager.GetInstance().GetActivityOpenTime(entrySheet);
        }

        if (mActivityCountLabel != null)
        {
            // The count uses the dungeon id looked up with difficulty -1, not the resolved
            // mDungeonSheetId.
            uint doubleDungeonSheetId = ActivityManager.GetInstance().GetDungeonSheetId(entrySheet, -1);
            mActivityCountLabel.text = TimeManager.GetInstance().GetDoTimeStr(doubleDungeonSheetId, entrySheet.GetCounterType());
        }

        if (mActivityTypeLabel != null)
        {
            mActivityTypeLabel.text = entrySheet.GetAwardName();
        }

        //设置完成状态
        int doneTime = TimeManager.GetInstance().GetDoneTime(mDungeonSheetId, entrySheet.GetCounterType());
        int totalTime = TimeManager.GetInstance().GetTotalTime(mDungeonSheetId, entrySheet.GetCounterType());
        // Example: 3 done of 3 disables the button, while 2 of 3 leaves it enabled. If
        // GetShowFinish is false, the button is always enabled.
        if (doneTime >= totalTime && entrySheet.GetShowFinish())//完成次数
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

        //设置等级限制
        if (mLevelLabel != null && entrySheet.sheetID!=null)
        {
            int open_level = 0;
            // -1 means no difficulty was resolved, so the activity's own open level is used
            // instead of the dungeon's.
            if (realDiffVal == -1)
            {
                open_level = ActivityManager.GetInstance().GetActiveOpenLevel(entrySheet.sheetID.ID);
            }
            else
            {
                open_level = ActivityManager.GetInstance().GetDungeonSheetLevel(entrySheet,realDiffVal);
            }
            
            ActivityManager.GetInstance().SetLevelLabel(mLevelLabel, open_level, CMultipPlayerActivityPanel.m_NormalColor);
        }

        if (mDungeonSheetId == 0 || mActivityEntrySheet == null) return;            

        // When matching in a team, the background is forced to WEIXUAN, overriding the XUAN that
        // SetSelect may have set above.
        if (TeamManager.GetInstance().IsMatching(mDungeonSheetId, (ECounterType)mActivityEntrySheet.GetCounterType()) && m_IsInTeam)
        {
            if (mBgSprite != null)
            {
                mBgSprite.spriteName = WEIXUAN;     // 已加入队伍显示
            }
        }
    }

    /// <summary>
    /// Uses the difficulty of the panel's selected dungeon only if that dungeon belongs to this
    /// same sheet. Otherwise, such as when it belongs to another activity or the difficulty is -1,
    /// GetNearDif picks one.
    /// </summary>
    private int GetRealDiffVal(ActivityEntrySheet entrySheet)
    {
        int tempDiffVal = -1;
        ActivityEntrySheet sheet = ActivityManager.GetInstance().GetActivitySheetContainDungeon(CMultipPlayerActivityPanel.Select_DungeonId, out tempDiffVal);
        if (tempDiffVal == -1 || sheet != entrySheet)
            tempDiffVal = ActivityManager.GetInstance().GetNearDif(entrySheet);
        return tempDiffVal;
    }

    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen) return;

        if (bListen)
        {
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GERefreshMacth, FlushMatchingBtn);
        }
        else
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GERefreshMacth, FlushMatchingBtn);
        }

        mEveListen = bListen;
    }

    private void SetBgColor()
    {
    }

    private void SetActivityIcon(UIIconBaseEx icon, ActivityEntrySheet entrySheet)
    {
        if (icon == null || entrySheet == null) return;

        string atlas = string.Empty;
        string spriteName = string.Empty;
        entrySheet.GetTipIcon(ref atlas, ref spriteName);
        icon.SetIcon(atlas, spriteName, DefaultIconType.DIT_Item);
    }

    private void OnApplyButtonClicked()
    {
        if (mActivityEntrySheet == null ||
           mActivityEntrySheet.sheetID == null)
            return;

        UserEntity entity = EntityManager.GetInstance().GetUserEntity();
        if (entity == null)
        {
            return;
        }

        // The level check uses the activity's open level, whatever difficulty was resolved.
        int open_level = ActivityManager.GetInstance().GetActiveOpenLevel(mActivityEntrySheet.sheetID.ID);
        if (entity.GetLevelValue() < open_level)
        {
            str.Length = 0;
            str.AppendFormat(GalsaTix.StringManagerParser.instance().GetStaticStringVal("LOW_LEVEL"), open_level);  
            MessageCodeMgr.GetInstance().ShowClauseText(str.ToString());
            return;
        }

        // Toggles: while matching, the click cancels the booking; otherwise it books.
        if (TeamManager.GetInstance().IsMatching(mDungeonSheetId, (ECounterType)mActivityEntrySheet.GetCounterType()))
        {
            TeamManager.GetInstance().SendCancleBook(mDungeonSheetId, (uint)(mActivityEntrySheet.GetCounterType()));
        }
        else
        {
            TeamManager.GetInstance().SendBook(mDungeonSheetId, (uint)(mActivityEntrySheet.GetCounterType()));
        }
    }

    private void OnSelectItem()
    {
        listView.SetSelectByIndex(mIndex);
    }

    /// <summary>
    /// Four label cases: matching room activity "LeaveTeam", matching other "pve_cancle_join", idle
    /// room activity "activity_Team", idle other "pve_join". m_IsInTeam changes only in the
    /// non-room cases.
    /// </summary>
    private void FlushMatchingBtn(ClientEvent eve)
    {
        if (mDungeonSheetId == 0 || mActivityEntrySheet == null) return;

        if (m_MatchingStateLabel != null)
        {
            uint counterType = (uint)mActivityEntrySheet.GetCounterType();
            if (TeamManager.GetInstance().IsMatching(mDungeonSheetId, (ECounterType)mActivityEntrySheet.GetCounterType()))
            {
                if (ActivityManager.GetInstance().IsMultiMatchRoomAct(counterType, 0))
                {
                    m_MatchingStateLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("LeaveTeam");     
                }
                else
                {
                    m_IsInTeam = true;
                    m_MatchingStateLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("pve_cancle_join");
                }
            }
            else
            {
                if (ActivityManager.GetInstance().IsMultiMatchRoomAct(counterType, 0))
                {
                    m_MatchingStateLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("activity_Team");   
                }
                else
                {
                    m_IsInTeam = false;
                    m_MatchingStateLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("pve_join");

                    if (!m_IsInTeam) SetBgColor();
                }
            }
        }
    }

    public override void SetSelect(bool state)
    {
        if (mSelectGo != null)
        {
            mSelectGo.gameObject.SetActive(state);
        }
        if (state)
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
                
                mBgSprite.spriteName = WEIXUAN;
            }
        }

        mState = state;

        // While in a team the matching background set elsewhere is left as it is.
        if (m_IsInTeam) return;

        if (!state)
        {
            SetBgColor();
        } 
    }

    /// <summary>
    /// Unsubscribing here stops a cleared row from reacting to GERefreshMacth.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        SetEventListen(false);
    }

    /// <summary>
    /// Releases the award icon's resources and drops the reference when the row is destroyed.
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
