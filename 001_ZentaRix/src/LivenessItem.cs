/*
 * Shows one activity as a row in a list view, with its name, how many times it has been done, its
 * liveness reward and whether it can start now, and starts the activity or opens its tip window.
 * Awake finds the child widgets by path and hooks press and click. OnInitItem fills the row for
 * index mIndex from the current tab's activity list. It computes m_IsFinish before
 * ShowLimitCondition reads it. The dungeon id for a matching row comes from
 * CDailyActivityPanel.m_MatchingDungeonList, keyed by row index, and is later passed to the tip
 * window or to BeginActivity.
 */
using System.Text;
using UnityEngine;
using T3GameClient;
using Common;

using System.Collections.Generic;
using BellaZo;

    class LivenessItem : UIListItem
    {
        UIEventListener m_UiListener;

        UILabel mActivityNameLabel;
        UILabel mActivityTimeLabel;
        UILabel mActivityCountLabel;
        UILabel mLivenessNumLabel;

        UIButton mApplyButton;

        GameObject mFinishGo;

        /// <summary>
        /// Created with the item so Awake can hand it the "icon" sprite at once; OnDestroy clears
        /// it and drops the reference.
        /// </summary>
        UIIconBaseEx mAwardIcon = new UIIconBaseEx();

        /// <summary>
        /// Reused buffer for the low-level warning; its Length is reset to zero before each use so
        /// old text never leaks into a new message.
        /// </summary>
        StringBuilderEx str = new StringBuilderEx(32);

        ActivityEntrySheet mActivityEntrySheet;

        GameObject m_SelectGo;
        GameObject m_OpenTimeGo;
        GameObject m_MatchingGo;
        UISprite m_BgSp;
        UIDynamicEffect m_DynamicEffect;
        int m_DoTime;
        /// <summary>
        /// Set in OnInitItem and read by ShowLimitCondition to hide the apply button once the
        /// activity's count is used up.
        /// </summary>
        bool m_IsFinish;
        /// <summary>
        /// Dungeon id sent with the multi-button tip window and to BeginActivity. It defaults to
        /// the entry's own dungeon and is replaced by the panel's matching list entry for this row
        /// when one exists.
        /// </summary>
        uint m_MatchingDungeon;

        Color m_NormalColor = new Color(55/255.0f, 33/255.0f, 10/255.0f);
        Color m_FinishColor = new Color(0, 136/255.0f, 016/255.0f);
        
        private void Awake()
        {
            mActivityNameLabel = ObjectCommon.GetChildUILabel(gameObject, "name");

            m_OpenTimeGo = ObjectCommon.GetChild(gameObject,"opentime",false);
            // The time label sits under "opentime", so hiding m_OpenTimeGo also hides the label.
            mActivityTimeLabel = ObjectCommon.GetChildUILabel(gameObject, "opentime/opentime");

            mActivityCountLabel = ObjectCommon.GetChildUILabel(gameObject, "time");
            mLivenessNumLabel = ObjectCommon.GetChildUILabel(gameObject, "number");

            mFinishGo = ObjectCommon.GetChild(gameObject, "finish", false);
            // The finish mark, select overlay, star effect and matching mark all start hidden;
            // OnInitItem turns on the ones that apply.
            if (mFinishGo != null)
            {
                mFinishGo.SetActive(false);
            }


            mApplyButton = ObjectCommon.GetChildUIButton(gameObject, "btn");
            if (mApplyButton != null)
               EventDelegate.Set(mApplyButton.onClick, OnApplyButtonClicked);

            UISprite awardIconSprite = ObjectCommon.GetChildUISprite(gameObject, "icon");
            mAwardIcon.SetSprite(awardIconSprite);

            m_SelectGo = ObjectCommon.GetChild(gameObject, "select", false);
            if (m_SelectGo != null)
            {
                m_SelectGo.gameObject.SetActive(false);
            }

            m_BgSp = ObjectCommon.GetChildUISprite(gameObject, "bg");

            //select item event
            if (gameObject != null)
            {
                // Press swaps the background sprite; click selects the row through the list view
                // and opens the tip window.
                m_UiListener = gameObject.GetComponent<UIEventListener>();
                if (m_UiListener != null)
                {
                    m_UiListener.onPress = PressActivityItem;
                    m_UiListener.onClick = OnSelectItem;
                }
            }

            m_DynamicEffect = ObjectCommon.GetChildComponent<UIDynamicEffect>(gameObject, "u_zhiyin_star");
            if (m_DynamicEffect != null)
            {
                m_DynamicEffect.gameObject.SetActive(false);
            }

            m_MatchingGo = ObjectCommon.GetChild(gameObject, "matching", false);
            if (m_MatchingGo != null)
            {
                m_MatchingGo.SetActive(false);
            }
        }

        private void OnDestroy()
        {
            m_UiListener = null;

            if (mAwardIcon != null)
            {
                mAwardIcon.Clear();
                mAwardIcon = null;     
            }

            mActivityNameLabel = null;
            mActivityTimeLabel = null;
            mActivityCountLabel = null;
            mLivenessNumLabel = null;
            mApplyButton = null;

            str.Remove(0, str.Length);
            mActivityEntrySheet = null;

            m_SelectGo = null;
            m_BgSp = null;

            m_MatchingGo = null;
        }

        public override void OnInitItem()
        {
            // Rows are indexed into the list for the selected tab. An index outside it, or a null
            // entry, returns early and leaves the row's widgets as they were.
            List<ActiveItemConf> entrList = ActivityManager.GetInstance().GetActivityListByType(
                ActivityManager.GetInstance().m_CurActivityTabType);
            if (entrList == null || mIndex >= entrList.Count || entrList[mIndex] == null)
            {
                return;
            }

            ActiveItemConf conf = entrList[mIndex];
            ActivityEntrySheet entrySheet = SheetManager.GetInstance().GetActivityEntrySheet(conf.m_AcItem.m_ActSheetName);
                if (entrySheet == null)
                {
                    return;
                }
            mActivityEntrySheet = entrySheet;

            // Returning here keeps mActivityEntrySheet set, so the apply button and tip still work
            // on a row whose labels were not filled.
            if (mActivityNameLabel == null || mActivityCountLabel == null || mLivenessNumLabel == null)
            {
                return;
            }

            if (mActivityEntrySheet != null)
            {
                // The localized format receives the activity name and its opening level.
                mActivityNameLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ActivityName"), 
                   mActivityEntrySheet.GetName(),
                    ActivityManager.GetInstance().GetActiveOpenLevel(mActivityEntrySheet.sheetID.ID) ); 
            }


            uint dungeonSheetId = ActivityManager.GetInstance().GetDungeonSheetId(entrySheet, -1);
            int doneTime = TimeManager.GetInstance().GetDoneTime(dungeonSheetId, entrySheet.GetCounterType());
            int totalTime = TimeManager.GetInstance().GetTotalTime(dungeonSheetId, entrySheet.GetCounterType());
            // A total of zero or less means no limit: the count label shows the unlimited text and
            // the row is never marked finished.
            if (totalTime <= 0)
            {
                mActivityCountLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("UnTimesLimit");
            }
            else
            {
                mActivityCountLabel.text = string.Format("{0}/{1}", doneTime, totalTime);
            }

            // For example, done 2 of 5 gives "2/5" and not finished; done 5 of 5 gives "5/5" and
            // finished.
            m_IsFinish = (doneTime >= totalTime) ? true : false;
            if (totalTime <= 0)
            {
                m_IsFinish = false;
            }

            //组织起来的活动，不算次数，只算时间循环
            if (mFinishGo != null)
            {
                if (mActivityEntrySheet.GetCounterType() == (byte)ActivityEntrySheet.enCounter.e_Counter_TupleOrganized)
                {
                    mFinishGo.gameObject.SetActive(false);
                }
                else
                {
                     mFinishGo.gameObject.SetActive(m_IsFinish);
                }
            }   

            // Must run after m_IsFinish is assigned, because the apply button's visibility depends
            // on it.
            ShowLimitCondition(conf);
            string livenessString = string.Empty;
            uint maxLiveness = ActivityManager.GetInstance().GetMaxLiveness(entrySheet);
            // A maximum of 0 shows the localized "noneLiveness" text; any other value shows as "+"
            // and the number, e.g. 30 becomes "+30".
            if (maxLiveness == 0)
            {
                livenessString = GalsaTix.StringManagerParser.instance().GetStaticStringVal("noneLiveness");
            }
            else
            {
                livenessString = string.Format("+{0}", maxLiveness);
            }

            mLivenessNumLabel.text = livenessString;

            SetActivityIcon(mAwardIcon, entrySheet);

            m_MatchingDungeon = dungeonSheetId;
            if (CDailyActivityPanel.m_MatchingDungeonList != null && CDailyActivityPanel.m_MatchingDungeonList.ContainsKey(mIndex))
            {
                m_MatchingDungeon = CDailyActivityPanel.m_MatchingDungeonList[mIndex];
            }

            //打开日常任务界面时选择活动
            if (mIndex == ActivityManager.GetInstance().m_InitActivityItemIndex)
            {
                // The row chosen when the panel opened scrolls into view, highlights and opens its
                // tip once. The index is then reset to -1 so later rebinds of this row do not
                // reopen the tip.
                listView.MoveTo(mIndex);
                SetInitSelectItem(true);
                OnShowActivityTip();
                ActivityManager.GetInstance().m_InitActivityItemIndex = -1;
            }

            if (m_MatchingGo != null)
            {
                m_MatchingGo.SetActive(false);
            }

            // 1.2.比武匹配时
            if (CDailyActivityPanel.m_MatchingDungeonList == null)
            {
                return;
            }
            m_MatchingDungeon = ActivityManager.GetInstance().GetDungeonSheetId(entrySheet, -1);
            // The matching mark, the overridden dungeon id and the select overlay with star effect
            // apply only to rows whose index is a key in the panel's list.
            bool isMachingArenaActivity = CDailyActivityPanel.m_MatchingDungeonList.ContainsKey(mIndex);
            if (isMachingArenaActivity)
            {
                if (m_MatchingGo != null)
                {
                    m_MatchingGo.SetActive(true);
                }
                m_MatchingDungeon = CDailyActivityPanel.m_MatchingDungeonList[mIndex];
            }

            // When the matching list exists, this overrides the highlight set above for the
            // initially chosen row: the overlay stays on only if the row is also a matching one.
            SetInitSelectItem(isMachingArenaActivity);
            // The background sprite follows whether this row is the list's selected index.
            SetSelect((mIndex == mSelectIndex) ? true : false);
        }

        /// <summary>
        /// Sets the open-time panel, the time label and the apply button by the current tab's type.
        /// It returns without changes if a widget or the config is missing.
        /// </summary>
        void ShowLimitCondition(ActiveItemConf itemConf)
        {
            if (mActivityTimeLabel == null || mApplyButton == null || itemConf == null)
            {
                return;
            }

          ActivityEntrySheet sheet = SheetManager.GetInstance().GetActivityEntrySheet(itemConf.m_AcItem.m_ActSheetName);
          switch (ActivityManager.GetInstance().m_CurActivityTabType)
          {
              case (int)ActivityType.AT_APPOINTED_TIME:
                  {
                      string strTime = string.Empty;
                      EActivityTimeStatus activityTime = ActivityManager.GetInstance().GetActivityOpenTime(itemConf,ref strTime);

                      // Appointed-time activities hide the open-time panel once the time has
                      // arrived. They show the apply button only when the time has arrived and the
                      // count is not used up.
                      m_OpenTimeGo.SetActive((activityTime == EActivityTimeStatus.e_Arrive) ? false : true);
                      mApplyButton.gameObject.SetActive((activityTime == EActivityTimeStatus.e_Arrive) && !m_IsFinish ? true : false);
                      mActivityTimeLabel.text = strTime;
                  }
                  break;
              case (int)ActivityType.AT_LEVEL_LIMIT:
                  {
                      UserEntity user = EntityManager.GetInstance().GetUserEntity();
                      if (user == null)
                      {
                          m_OpenTimeGo.SetActive(false);
                          return;
                      }

                      int openLevel = ActivityManager.GetInstance().GetActiveOpenLevel(sheet.sheetID.ID);
                      // Level-limited activities show the required level while the user is below
                      // it, and never show the apply button.
                      m_OpenTimeGo.SetActive((user.GetLevelValue() >= openLevel) ? false : true);
                      mApplyButton.gameObject.SetActive(false);
                      mActivityTimeLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("needLevel"), ActivityManager.GetInstance().GetActiveOpenLevel(sheet.sheetID.ID));
                  }
                  break;
              // Challenge-list rows always offer the apply button and hide the finish mark,
              // overriding what OnInitItem set just before this call.
              case (int)ActivityType.AT_DARE_LIST:
                  if (mApplyButton != null)
                  {
                      mApplyButton.gameObject.SetActive(true);
                  }

                  if (mFinishGo != null)
                  {
                      mFinishGo.gameObject.SetActive(false);
                  }

                  if (m_OpenTimeGo != null)
                  {
                      m_OpenTimeGo.SetActive(false);
                  }
                  break;
              default:
                  // Any other tab hides the open-time panel and shows the apply button unless the
                  // activity is finished.
                  m_OpenTimeGo.SetActive(false);
                  mApplyButton.gameObject.SetActive(!m_IsFinish);
                  break;
          }
        }

        void SetActivityIcon(UIIconBaseEx icon, ActivityEntrySheet entrySheet)
        {
            if (icon == null || entrySheet == null)
            {
                return;
            }

            string groupName = string.Empty;
            string iconName = string.Empty;
            // The sheet fills the atlas group and icon names through the ref parameters.
            entrySheet.GetTipIcon(ref groupName, ref iconName);
            icon.SetIcon(groupName, iconName, DefaultIconType.DIT_Item);
        }

        void PressActivityItem(GameObject go, bool state)
        {
            if (m_BgSp != null)
            {
                // The pressed state uses the same sprite names as SetSelect, so releasing a press
                // shows the unselected background even on the selected row.
                m_BgSp.spriteName = state ? "xuanzhong" : "weixuanzhong";
            }
        }

        // 显示活动提示信息页面
        void OnShowActivityTip()
        {
            // Entries with exactly one button open the single tip panel with the sheet name. All
            // others open the multi panel with the sheet name and the matching dungeon id as
            // strings.
            if (mActivityEntrySheet != null && mActivityEntrySheet.sheetID != null)
            {
                if (mActivityEntrySheet.GetBtnNum() == 1)
                {
                    GameUIManager.instance.ShowWindow("activity_tips_panel", true, mActivityEntrySheet.sheetID.Name);
                }
                else
                {
                    List<string> paramsList = new List<string>();
                    paramsList.Add(mActivityEntrySheet.sheetID.Name);
                    paramsList.Add(m_MatchingDungeon.ToString());
                    GameUIManager.instance.ShowWindow("activity_multips_panel", true, paramsList);
                }
            }
        }

        /// <summary>
        /// Users below the opening level only get a warning. Multi-button activities open the tip
        /// window. Single-button ones either jump straight to the arena or begin the activity with
        /// m_MatchingDungeon, then close both tip windows.
        /// </summary>
        void OnApplyButtonClicked()
        {
            if (mActivityEntrySheet == null || mActivityEntrySheet.sheetID == null)
            {
                return;
            }

            UserEntity user = EntityManager.GetInstance().GetUserEntity();
            if (user == null)
            {
                return;
            }

            int activeOpenLevel = ActivityManager.GetInstance().GetActiveOpenLevel(mActivityEntrySheet.sheetID.ID);
            if (user.GetLevelValue() < activeOpenLevel)
            {
                if (str == null)
                {
                    return;
                }
                str.Length = 0;

                // The localized "LOW_LEVEL" format receives the required level.
                str.AppendFormat(GalsaTix.StringManagerParser.instance().GetStaticStringVal("LOW_LEVEL"), activeOpenLevel);
                MessageCodeMgr.GetInstance().ShowClauseText(str.ToString(), string.Empty);
            }
            else
            {
                if (mActivityEntrySheet.GetBtnNum() > 1)
                {
                    OnShowActivityTip();  
                }
                else
                {
                    //竞技场二级页面
                    if (xyjClient.Setting != null && xyjClient.Setting.IsDirectGotoArena
                        && mActivityEntrySheet.GetCounterType() == (byte)ActivityEntrySheet.enCounter.e_Counter_DuetsArena)
                    {
                        ActivityManager.GetInstance().ActivityGoTo(mActivityEntrySheet);
                    }
                    else
                    { 
                	ActivityManager.GetInstance().BeginActivity(mActivityEntrySheet, m_MatchingDungeon);
                    }
                    // Both tip windows are closed after a single-button start, whether or not one
                    // of them was open, and m_OpenOtherUI is flagged on the manager.
                    GameUIManager.instance.CloseWindowToRollback("activity_tips_panel");
                    GameUIManager.instance.CloseWindowToRollback("activity_multips_panel");
                    ActivityManager.GetInstance().m_OpenOtherUI = true;
	            }
            }
        }

        void OnSelectItem(GameObject gameObj)
        {
            if (listView == null)
            {
                return;
            }

            // Selection goes through the list view before the tip opens.
            listView.SetSelectByIndex(mIndex);
            OnShowActivityTip();
        }

        /// <summary>
        /// Shows or hides the select overlay and the star effect together. When turning it on, the
        /// effect is started before its object is activated.
        /// </summary>
        private void SetInitSelectItem(bool active)
        {
            if (m_SelectGo != null)
            {
                m_SelectGo.SetActive(active);
            }

            if (m_DynamicEffect != null)
            {
                if (active)
                {
                    m_DynamicEffect.OnPlay(-1);
                }

                m_DynamicEffect.gameObject.SetActive(active); 
            }
        }

        /// <summary>
        /// Only swaps the background sprite; the select overlay and star effect are left to
        /// SetInitSelectItem.
        /// </summary>
        public override void SetSelect(bool state)
        {
            if (m_BgSp != null)
            {
                m_BgSp.spriteName = state ? "xuanzhong" : "weixuanzhong";
            } 
        }

        public override void Clear()
        {
            // Clears the overlay and star effect before the base clear so a cleared row does not
            // keep them.
            SetInitSelectItem(false);//取消选中
            base.Clear();
        }
    }
