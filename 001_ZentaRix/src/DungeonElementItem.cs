/*
 * Drives one entry of a dungeon list. Init finds the labels, star objects and flags under the
 * item's GameObject, hides the flags, sends the tab click to showDungeon and subscribes
 * OnPVEChanged to the GEPVEChanged event; Release removes both again. One of two fillers then
 * draws the entry. SetSeekDungeonLabel reads an activity sheet from the seek list and shows play
 * counts, while SetDungeonLabel reads a dungeon of the current chapter and shows stars, a lock
 * cover and a first-reward icon. Both store the label and dungeon indices that the click, the
 * event handler, SetFirstRewardIcon and RemoveSeekRedIcon later use to find the same entry, so a
 * filler must run before any of those.
 */
using System;
using UnityEngine;
using Common;
using T3GameClient;
using BellaZo;

internal class DungeonElementItem : EXUIListItemTest
{
    /// <summary>
    /// Sets the size of both star arrays and the count of Init's lookup loop, so three filled and
    /// three hollow stars are looked up.
    /// </summary>
    private const int MAX_STAR_NUM = 3;

    /// <summary>
    /// 卡通上翘副本——图片
    /// </summary>
    private GameObject mPrefectSprite;

    //卡通锁图片
    private GameObject mLockSprite;

    //卡通底座图片
    private GameObject mBackPicture;

    //首次通关图标
    private GameObject mFirstRewardIcon;

    /// <summary>
    /// 新增副本的图标
    /// </summary>
    private GameObject mNewDungeonObj;

    //满次数通关奖励标志
    private GameObject mCompleteFlag;

    //副本名字
    private ExUIRichLabel mDunNameLabel;

    //副本时间 or 怪物等级
    private ExUIRichLabel mDunLevelLabel;

    //副本次数
    private ExUIRichLabel mDunCountLabel;

    //卡通背景字Label
    private ExUIRichLabel mBackGroundLabel;

    /// <summary>
    /// Shown only by SetDungeonLabel, and only while the dungeon is locked; SetSeekDungeonLabel
    /// always hides it.
    /// </summary>
    private UISlicedSprite mAlphaCover;

    /// <summary>
    /// Found on the item's root in Init; its click handler is showDungeon, and Select presses it.
    /// </summary>
    public ExUITab uiTab;

    /// <summary>
    /// Label (group) index of the shown entry. It is shared by GetOwnTeamPvE, SetFirstRewardIcon,
    /// showDungeon and RemoveSeekRedIcon to look the entry up again.
    /// </summary>
    private int mLabelIndex;

    /// <summary>
    /// Position of the shown entry inside its label. It is used together with mLabelIndex for every
    /// later lookup.
    /// </summary>
    private int mDungeonIndex;

    /// <summary>
    /// Filled stars, found at star/ss1 to star/ss3. SetDungeonLabel turns on as many of them as the
    /// score gives.
    /// </summary>
    GameObject[] mStarArray = new GameObject[MAX_STAR_NUM];

    /// <summary>
    /// Hollow stars, found at star/ss6 to star/ss8, so index 0 pairs ss1 with ss6 and index 2 pairs
    /// ss3 with ss8.
    /// </summary>
    GameObject[] mHollowStarArray = new GameObject[MAX_STAR_NUM];            //空心的星星

    public DungeonElementItem()
    { }

    /// <summary>
    /// Undoes what Init hooked up. Without removing the process function, the manager would keep
    /// the OnPVEChanged registration for this item after release.
    /// </summary>
    public override void Release()
    {
        mDunNameLabel = null;
        mDunLevelLabel = null;
        mBackGroundLabel = null;
        mFirstRewardIcon = null;

        if (uiTab != null)
        {
            uiTab.OnClickHandler = null;
        }

        ClientEventManager mgr = Singleton<ClientEventManager>.GetInstance();
        mgr.RemoveProcessFunction(GameEventID.GEPVEChanged, OnPVEChanged);

        base.Release();
    }

    /// <summary>
    /// Base Init runs first. The flags are then hidden so nothing shows until a filler decides, and
    /// the event subscription is added last, to be paired with the removal in Release.
    /// </summary>
    public override void Init(GameObject obj)
    {
        base.Init(obj);

        this.mDunNameLabel = ObjectCommon.GetChildRichLabel(obj, "rl1");
        mDunLevelLabel = ObjectCommon.GetChildRichLabel(obj, "rl2");
        mDunCountLabel = ObjectCommon.GetChildRichLabel(obj, "rl3");
        mBackGroundLabel = ObjectCommon.GetChildRichLabel(obj, "rl4");
        mAlphaCover = ObjectCommon.GetChildUISlicedSprite(obj, "s1");
        mFirstRewardIcon = ObjectCommon.GetChild(obj, "ss3");
        mNewDungeonObj = ObjectCommon.GetChild(obj, "s2");// 新增副本的图标放在副本本体中
        mCompleteFlag = ObjectCommon.GetChild(obj, "ss5");

        if (mCompleteFlag != null)
        {
            mCompleteFlag.SetActive(false);
        }

        if (mNewDungeonObj != null)
        {
            mNewDungeonObj.SetActive(false);
        }
        if (mFirstRewardIcon != null)
        {
            mFirstRewardIcon.gameObject.SetActive(false);
        }

        for (int i = 0; i < MAX_STAR_NUM; i++)
        {
            // The shared builder is emptied before each path, otherwise the second path would be
            // appended to the first.
            mStrBuilder.Length = 0;
            mStrBuilder.AppendFormat("star/ss{0}", i + 1);
            mStarArray[i] = ObjectCommon.GetChild(obj, mStrBuilder.ToString());

            mStrBuilder.Length = 0;
            mStrBuilder.AppendFormat("star/ss{0}", i + 6);
            mHollowStarArray[i] = ObjectCommon.GetChild(obj, mStrBuilder.ToString());
        }

        if (obj != null)
        {
            uiTab = obj.GetComponent<ExUITab>();
            if (uiTab != null)
            {
                uiTab.IsChangeLabelColor = false;
                uiTab.OnClickHandler = showDungeon;
            }
        }

        ClientEventManager mgr = Singleton<ClientEventManager>.GetInstance();
        mgr.AddProcessFunction(GameEventID.GEPVEChanged, OnPVEChanged);
    }

    /// <summary>
    /// Refreshes the play-count text when a team activity changes. The activity id comes from event
    /// parameter 0.
    /// </summary>
    void OnPVEChanged(ClientEvent eve)
    {
        DbTeamPvE pve = Singleton<ActivityInfoManager>.GetInstance().GetShowDbTeamPvE();
        // Without a shown team activity there is nothing to compare against, so the event is
        // dropped.
        if (pve == null) return;

        uint actId = 0;
        eve.GetParameterUInt32(ref actId, 0);

        // Resolves this item's own team activity from its stored indices; the event is ignored
        // unless its id matches that activity.
        DbTeamPvE ownPve = GetOwnTeamPvE();
        if (ownPve == null || ownPve.GetSheetId() != actId) return;

        // Only the team activity currently shown is updated, and only on the item for that
        // activity; events for other activity ids are ignored, so unrelated items keep their text.
        if (actId == pve.GetSheetId() && mDunCountLabel != null)
        {
            mStrBuilder.Length = 0;
            mStrBuilder.AppendFormat(GalsaTix.StringManagerParser.instance().GetStaticStringVal("activity_join_times"), pve.GetTimes(), pve.GetMaxTimes());
            // A maximum above 99 is shown as the no-limit text instead of counts, e.g. 2 of 5
            // shows the formatted counts while a maximum of 100 shows no limit.
            if (pve.GetMaxTimes() > 99)
            {
                mDunCountLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("NoLimit");

            }
            else
            {
                mDunCountLabel.text = mStrBuilder.ToString();
            }
        }
    }

    /// <summary>
    /// Follows the same chain as SetSeekDungeonLabel: seek sheet at mLabelIndex, activity name at
    /// mDungeonIndex, sheet by that name, then the team activity by sheet id. It returns null when
    /// any link is missing or the index is out of range.
    /// </summary>
    private DbTeamPvE GetOwnTeamPvE()
    {
        DgActivitySheet dgActivitySheet = Singleton<DungeonManager>.GetInstance().GetSeeKSheet(mLabelIndex);
        if (dgActivitySheet == null || dgActivitySheet.ActivityList == null) return null;
        if (mDungeonIndex < 0 || mDungeonIndex >= dgActivitySheet.ActivityList.Length) return null;
        ActivitySheet activitySheet = Singleton<SheetManager>.GetInstance().GetSheetByName(dgActivitySheet.ActivityList[mDungeonIndex]) as ActivitySheet;
        if (activitySheet == null) return null;
        return Singleton<TeamPvEManager>.GetInstance().GetActivityBySheetId(activitySheet.sheetID.ID);
    }

    /// <summary>
    /// Indices are stored before any check, so even when this returns early the click and the
    /// parameterless overload use the new values.
    /// </summary>
    public void SetSeekDungeonLabel(int labelIndex, int index)
    {
        mLabelIndex = labelIndex;
        mDungeonIndex = index;
        DgActivitySheet dgActivitySheet = Singleton<DungeonManager>.GetInstance().GetSeeKSheet(labelIndex);
        if (dgActivitySheet == null)
        {
            return;
        }

        // The sheet is handed to the manager before the list is checked, so this happens even for
        // a sheet with no activities.
        Singleton<DungeonManager>.GetInstance().SetActivitySheet(dgActivitySheet);

        if (dgActivitySheet.ActivityList == null)
        {
             return;
        }

         // An index at or past the end returns, as does an empty list.
         if (index >= dgActivitySheet.ActivityList.Length || dgActivitySheet.ActivityList.Length <= 0)
         {
             return;
         }
        ActivitySheet activitySheet = Singleton<SheetManager>.GetInstance().GetSheetByName(dgActivitySheet.ActivityList[index]) as ActivitySheet;
        if (activitySheet == null)
        {
            return;
        }
        if (this.mDunNameLabel != null)
        {
            this.mDunNameLabel.text = activitySheet.GetActivityName();
        }

        if (mDunCountLabel != null)
        {
            mDunCountLabel.gameObject.SetActive(true);
        }

        // Seek entries show no stars, lock cover or first-reward icon, so all of them are hidden
        // here.
        for (int i = 0; i < mStarArray.Length; i++)
        {
            if (mStarArray[i] != null)
            {
                mStarArray[i].SetActive(false);
            }

            if (mHollowStarArray[i] != null)
            {
                mHollowStarArray[i].SetActive(false);
            }
        }

        if (mAlphaCover != null)
        {
            mAlphaCover.gameObject.SetActive(false);
        }

        if (mFirstRewardIcon != null)
        {
            mFirstRewardIcon.gameObject.SetActive(false);
        }

        // Without a user entity the method stops here, leaving the level, background, count and
        // new-flag from any earlier fill.
        UserEntity entity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (entity == null)
        {
            return;
        }
        if (this.mDunLevelLabel != null)
        {
            mDunLevelLabel.color = Color.white;

            // The level text turns red when the player is below the opening level, e.g. player
            // level 20 against opening level 25 shows the 25 in red.
            if (entity.GetLevelValue() < activitySheet.GetOpenLevel())
            {
                mDunLevelLabel.color = Color.red;
            }
            mDunLevelLabel.text = string.Format("{0}{1}", (activitySheet.GetOpenLevel()).ToString(), GalsaTix.StringManagerParser.instance().GetStaticStringVal("Lvl"));
        }

        // An empty background name falls back to a fixed default icon; otherwise the name is
        // wrapped in the same icon markup.
        if (string.IsNullOrEmpty(activitySheet.GetBackgroudPic()))
        {
            if (mBackGroundLabel != null)
            {
                mBackGroundLabel.text = "<I=20,200,100>#ui_fuben:u_fuben_00</I>";
            }
        }
        else
        {
            mStrBuilder.Length = 0;
            mStrBuilder.AppendFormat("<I=20,240,100>{0}</I>", activitySheet.GetBackgroudPic());
            if (mBackGroundLabel != null)
            {
                mBackGroundLabel.text = mStrBuilder.ToString();
            }
        }

        if (mCompleteFlag != null)
        {
            mCompleteFlag.SetActive(false);
        }

        // Chest, single and multi activities read their counts from the activity manager. A chest
        // takes its maximum from the player's VIP level instead of the activity record.
        if (activitySheet.GetActivityType() == EActivityType.Chest || activitySheet.GetActivityType() == EActivityType.SinglePve || activitySheet.GetActivityType() == EActivityType.Multi)
        {
            DbActivity dbAct = Singleton<ActivityManager>.GetInstance().GetActivityBySheetId(activitySheet.sheetID.ID);
            if (dbAct != null && this.mDunCountLabel != null)
            {
                UserEntity entity2 = Singleton<EntityManager>.GetInstance().GetUserEntity();
                if (entity2 != null)
                {
                    mStrBuilder.Length = 0;

                    int maxTimes=0; 
                    if (activitySheet.GetActivityType() == EActivityType.Chest)
                    {
                        maxTimes = (int)Singleton<VipManager>.GetInstance().GetKunLunUseTimesByLvl(entity2.GetVipLevelValue());
                    }
                    else
                    {
                        maxTimes = (int)dbAct.GetMaxTimes();
                    }
                    mStrBuilder.AppendFormat(GalsaTix.StringManagerParser.instance().GetStaticStringVal("activity_join_times"), dbAct.GetTimes(), maxTimes);

                    // Same rule as in OnPVEChanged: a maximum above 99 shows the no-limit text.
                    if (maxTimes > 99)
                    {
                        mDunCountLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("NoLimit");
                    }
                    else
                    {
                        mDunCountLabel.text = mStrBuilder.ToString();
                    }

                    if (mCompleteFlag != null)
                    {
                        if (maxTimes > 99)
                        {
                            mCompleteFlag.SetActive(false);
                        }
                        else
                        {
                            // The complete flag needs an exact match, e.g. 3 of 3 shows it, while
                            // 2 of 3 hides it.
                            if (dbAct.GetTimes() == maxTimes)
                            {
                                mCompleteFlag.SetActive(true);
                            }

                            else
                            {
                                mCompleteFlag.SetActive(false);
                            }
                        }
                    }
                }
            }
        }
        else if (activitySheet.GetActivityType() == EActivityType.PVE)
        {
            // Team activities read from the team manager, the same source OnPVEChanged later uses
            // to refresh the text.
            DbTeamPvE dbTeamPve = Singleton<TeamPvEManager>.GetInstance().GetActivityBySheetId(activitySheet.sheetID.ID);
            if (dbTeamPve != null)
            {
                if (this.mDunCountLabel != null)
                {
                    mStrBuilder.Length = 0;
                    mStrBuilder.AppendFormat(GalsaTix.StringManagerParser.instance().GetStaticStringVal("activity_join_times"), dbTeamPve.GetTimes(), dbTeamPve.GetMaxTimes());

                    if (dbTeamPve.GetMaxTimes() > 99)
                    {
                        mDunCountLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("NoLimit");
                    }
                    else
                    {
                        mDunCountLabel.text = mStrBuilder.ToString();
                    }
                }

                if (mCompleteFlag != null)
                {
                    if (dbTeamPve.GetMaxTimes() > 99)
                    {
                        mCompleteFlag.SetActive(false);
                    }
                    else
                    {
                        if (dbTeamPve.GetTimes() == dbTeamPve.GetMaxTimes())
                        {
                            mCompleteFlag.SetActive(true);
                        }
                        else
                        {
                            mCompleteFlag.SetActive(false);
                        }
                    }
                }
            }
        }
        else if (activitySheet.GetActivityType() == EActivityType.Guide)
        {
            // Guide activities always show the no-limit text. Other types keep whatever text the
            // count label already had, while it stays visible.
            if (this.mDunCountLabel != null)
            {
                mDunCountLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("NoLimit");
            }
        }

        // 发现新副本的设置和访问
        if (mNewDungeonObj != null)
        {
            // The manager decides whether the entry is new; the flag is cleared again on click by
            // RemoveSeekRedIcon.
            bool isNewDungeon = Singleton<DungeonManager>.GetInstance().NewDungeonCheck(activitySheet.sheetID.ID);
            if (isNewDungeon)
            {
                mNewDungeonObj.SetActive(true);
            }
            else
            {
                mNewDungeonObj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Every step of the chain is checked before the indices are stored, so a failed lookup leaves
    /// the previous indices in place.
    /// </summary>
    public void SetDungeonLabel(int labelIndex, int index)
    {
        DungeonChapterDetail dungeonChapterDetail = null;
        dungeonChapterDetail = Singleton<DungeonManager>.GetInstance().GetCurrentDungeonChapterDetail();
        if (dungeonChapterDetail == null)
        {
            return;
        }
        if (labelIndex >= dungeonChapterDetail.GetLabelCount())
        {
            return;
        }
        DungeonGroupDetail dungeonGroupDetail = dungeonChapterDetail.DungeonLabelList[labelIndex];
        if (dungeonGroupDetail == null)
        {
            return;
        }
        if (index >= dungeonGroupDetail.GetDungeonCount())
        {
            return;
        }
        DungeonDetail dungeonDetail = dungeonGroupDetail.DungeonDetailList[index];
        if (dungeonDetail == null || dungeonDetail.StaticSheet == null)
        {
            return;
        }

        mLabelIndex = labelIndex;
        mDungeonIndex = index;
        if (mDunNameLabel != null)
        {
            mDunNameLabel.text = dungeonDetail.StaticSheet.Name;
        }

        if (mDunCountLabel != null)
        {
            // The count label is hidden, because chapter dungeons show stars instead of play
            // counts.
            mDunCountLabel.gameObject.SetActive(false);
        }

        int level = 0;
        // If reading the level throws, the message is logged and the level stays 0, so the label
        // shows level 0 in white.
        try
        {
            level = dungeonDetail.StaticSheet.LevelValue;
        }
        catch (Exception e)
        {
            DebugLog.LogException(e.Message.ToString());
        }

        UserEntity entity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (entity == null)
        {
            return;
        }
        if (mDunLevelLabel != null)
        {
            mDunLevelLabel.color = Color.white;

            if (entity.GetLevelValue() < level)
            {
                mDunLevelLabel.color = Color.red;
            }
            mDunLevelLabel.text = string.Format("{0}{1}", (level).ToString(), GalsaTix.StringManagerParser.instance().GetStaticStringVal("Lvl"));
        }

        if (string.IsNullOrEmpty(dungeonDetail.GetBackgroundPic()))
        {
            if (mBackGroundLabel != null)
            {
                mBackGroundLabel.text = "<I=20,200,100>#ui_fuben:u_fuben_00</I>";
            }
        }
        else
        {
            mStrBuilder.Length = 0;
            mStrBuilder.AppendFormat("<I=20,240,100>{0}</I>", dungeonDetail.GetBackgroundPic());
            if (mBackGroundLabel != null)
            {
                mBackGroundLabel.text = mStrBuilder.ToString();
            }
        }

        // With a score of 2, ss1 and ss2 are on and ss3 is off, while all three hollow stars are
        // on.
        int starNum = dungeonDetail.GetScoreStar();

        for (int i = 0; i < mStarArray.Length; i++)
        {
            if (mStarArray[i] != null)
            {
                mStarArray[i].SetActive(i < starNum ? true : false);
            }

            if (mHollowStarArray[i] != null)
            {
                mHollowStarArray[i].SetActive(true);
            }

        }

        if (mAlphaCover != null)
        {
            bool isLocked = dungeonDetail.IsLocked();
            mAlphaCover.gameObject.SetActive(isLocked);
        }

        // This runs after the indices are stored, since SetFirstRewardIcon looks the dungeon up
        // through them.
        SetFirstRewardIcon();
    }

    /// <summary>
    /// This repeats the chapter lookup with bounds checks on both ends of each index. It changes
    /// nothing when the chain breaks, so an earlier icon state stays.
    /// </summary>
    public void SetFirstRewardIcon()
    {
        DungeonChapterDetail dungeonChapterDetail = null;
        dungeonChapterDetail = Singleton<DungeonManager>.GetInstance().GetCurrentDungeonChapterDetail();

        if (dungeonChapterDetail == null)
        {
            return;
        }
        if (mLabelIndex >= dungeonChapterDetail.GetLabelCount() || mLabelIndex < 0)
        {
            return;
        }

        DungeonGroupDetail dungeonGroupDetail = dungeonChapterDetail.DungeonLabelList[mLabelIndex];
        if (dungeonGroupDetail == null)
        {
            return;
        }
        if (mDungeonIndex >= dungeonGroupDetail.GetDungeonCount() || mDungeonIndex < 0)
        {
            return;
        }

        DungeonDetail dungeonDetail = dungeonGroupDetail.DungeonDetailList[mDungeonIndex];
        if (dungeonDetail == null || dungeonDetail.StaticSheet == null)
        {
            return;
        }

        if (mFirstRewardIcon != null)
        {
            bool hasFirstReward = dungeonDetail.HasFirstReward();
            mFirstRewardIcon.gameObject.SetActive(hasFirstReward);
        }
    }

    /// <summary>
    /// Redraws the seek entry from the stored indices, e.g. after the data behind it has changed.
    /// </summary>
    public void SetSeekDungeonLabel()
    {
        SetSeekDungeonLabel(mLabelIndex, mDungeonIndex);
    }

    /// <summary>
    /// 挑战副本。转跳挑战副本界面
    /// </summary>
    /// <param name="sender"></param>
    void showDungeon(ExUIWidget sender)
    {
        // Queues GEGetDungeon with the label index first and the dungeon index second. If no event
        // is created, the new-flag is not removed either.
        ClientEvent evt = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGetDungeon);
        if (evt == null)
        {
            return;
        }
       
        evt.AddParameter(mLabelIndex);
        evt.AddParameter(mDungeonIndex);

        RemoveSeekRedIcon();
    }

    /// <summary>
    /// 移除New标示
    /// </summary>
    private void RemoveSeekRedIcon()
    {
        // The chain is checked in order: no flag object, a group type other than seek, or a
        // missing sheet each stop here.
        if (mNewDungeonObj == null)
        {
            return;
        }
        // 是探索副本的时候移除 New 标示，处理新手副本类型不是探索类型，记录新手副本无法更新问题
        if (Singleton<DungeonManager>.GetInstance().GetDungeonGroupType() != TDungeonGroupType.Seek)
        {
            return;
        }
        DgActivitySheet dgActivitySheet = Singleton<DungeonManager>.GetInstance().GetSeeKSheet(mLabelIndex);
        if (dgActivitySheet == null)
        {
            return;
        }
        // The flag is hidden only when the manager reports that it removed the mark, so the
        // display follows the manager's record.
        bool ret = Singleton<DungeonManager>.GetInstance().RemoveSeekRedIcon(dgActivitySheet, mDungeonIndex);
        if (ret)
        {
            mNewDungeonObj.SetActive(false);
        }
    }

    public override void Select()
    {
        if (uiTab != null)
        {
            // This only presses the tab; it does not invoke the click handler in this class.
            uiTab.pressed = true;
        }
    }
};
