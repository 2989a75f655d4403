/*
 * Shows one list row for a dungeon, activity, activity entry or DgShare time sheet, and jumps to
 * it when clicked. OnInitItem takes the sheet name at this row's mIndex from the list held by
 * ObtainItemManager and tries the four sheet types in that order. The first type that matches
 * fills the row's name and required level. If the player's level is below that, the row shows the
 * Level_Open text in LackRed and its button collider is turned off. The flag set during the fill
 * tells OnClickBtn which Go2 handler to run; each handler posts a client event or opens a panel,
 * then closes tips_panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using BellaZo;
using T3GameClient;
using Common;
using GuildOperateType = GuildManager.GuildOperateType;

public class ObtainItem : UIListItem
{
    UILabel m_Level;
    UILabel m_Name;
    UISprite m_Icon;
    UILabel m_tips;

    UIButton button;
    UISprite m_bg1;

    // 保存副本表名
    List<string> m_DungeonSheetNameList;

    // 当前表名
    string mSheetName;

    // 是否副本表类型
    bool mIsDungeon = false;
    /// <summary>
    /// The else-if chain in OnInitItem sets at most one of these four flags, and OnClickBtn runs
    /// the handler for whichever one is set.
    /// </summary>
    bool mIsActivity = false;
    bool mIsEntryActivity = false;
    bool mIsDgShare = false;

    void Awake()
    {
        m_Name = ObjectCommon.GetChildUILabel(gameObject, "l0");
        m_Level = ObjectCommon.GetChildUILabel(gameObject, "l1");
        m_Icon = ObjectCommon.GetChildUISprite(gameObject, "icon");
        m_tips = ObjectCommon.GetChildUILabel(gameObject, "l_enter");
        m_bg1 = ObjectCommon.GetChildUISprite(gameObject, "b1");

        button = gameObject.GetComponent<UIButton>();
        if (button != null)
        {
            EventDelegate.Set(button.onClick, OnClickBtn);
        }
    }

    void OnDestroy()
    {
        m_Level = null;
        m_Name = null;
        m_Icon = null;
        m_tips = null;
        button = null;
        m_bg1 = null;
    }

    public override void OnInitItem()
    {
        // Flags are cleared first, so a row that is filled again does not keep the previous
        // sheet's jump type.
        mIsDungeon = false;
        mIsActivity = false;
        mIsEntryActivity = false;
        mIsDgShare = false;

        m_DungeonSheetNameList = ObtainItemManager.GetInstance().GetDungeonSheetNameList();
        // With no list, an out-of-range index or an empty name, the method returns with all flags
        // false, so clicks on the row do nothing.
        if (m_DungeonSheetNameList == null) return;

        if (mIndex > -1 && mIndex < m_DungeonSheetNameList.Count)
        {
            string sheetName = m_DungeonSheetNameList[mIndex];
            if (string.IsNullOrEmpty(sheetName)) return;

            mSheetName = sheetName;

            // The type checks run in this order, so a name that resolves to a DungeonSheet never
            // reaches the activity branches. A name matching none of the four types leaves every
            // flag false.
            DungeonSheet dungeonSheet = SheetManager.GetInstance().GetSheetByName(sheetName) as DungeonSheet;
            if (dungeonSheet != null)
            {
                mIsDungeon = FlushDungeonSheet(sheetName);
            }
            else
            {
                ActivitySheet activitySheet = SheetManager.GetInstance().GetSheetByName(sheetName) as ActivitySheet;
                if (activitySheet != null)
                {
                    mIsActivity = FlushActivitySheet(sheetName);
                }
                else
                {
                    ActivityEntrySheet activityEntrySheet = SheetManager.GetInstance().GetSheetByName(sheetName) as ActivityEntrySheet;
                    if (activityEntrySheet != null)
                    {
                        mIsEntryActivity = FlushActivityEntrySheet(sheetName);
                    }
                    else
                    {
                        DgShareTimeSheet dgShareSheet = SheetManager.GetInstance().GetSheetByName(sheetName) as DgShareTimeSheet;
                        if (dgShareSheet != null)
                        {
                            mIsDgShare = FlushDgShareTimeSheet(sheetName);
                        }
                    }
                }
            }
        }
    }

    // 刷新副本表数据
    bool FlushDungeonSheet(string sheetName)
    {
        // Fills the row from a dungeon sheet. The level label starts as LevelValue plus the Lvl
        // string in MainText. If JudgeLevel fails, say LevelValue 30 with the player at 25, the
        // tips are hidden and the collider is disabled. The label then becomes Level_Open
        // formatted with 30, in LackRed, and the background switches sprite. Returns true whenever
        // the sheet exists, locked or not.
        DungeonSheet sheet = SheetManager.GetInstance().GetSheetByName(sheetName) as DungeonSheet;
        if (sheet == null) return false;

        if (m_Name != null)
            m_Name.text = sheet.Name;

        if (m_Level != null)
        {
            m_Level.text = sheet.LevelValue.ToString() + GalsaTix.StringManagerParser.instance().GetStaticStringVal("Lvl");
            m_Level.color = PkgSetting.MainText;
        }

        bool judge = JudgeLevel(sheet);

        if (m_tips != null)
            m_tips.gameObject.SetActive(judge);

        // The background is reset to the normal sprite before the level check, so a row that was
        // locked earlier shows as open once the player qualifies.
        if (m_bg1 != null)
            m_bg1.spriteName = "weixuanzhong";

        ShowExploreBtn(judge);

        if (!judge)
        {
            m_Level.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Level_Open"), sheet.LevelValue);
            m_Level.color = PkgSetting.LackRed;

            if (m_bg1 != null)
                m_bg1.spriteName = "xuanzetiaohuitai";
        }

        return true;
    }

    // 刷新活动表数据
    bool FlushActivitySheet(string sheetName)
    {
        // Same fill as the dungeon case, with the name from GetActivityName and the level from
        // GetOpenLevel; returns true once the sheet is found, whatever the level.
        ActivitySheet sheet = SheetManager.GetInstance().GetSheetByName(sheetName) as ActivitySheet;
        if (sheet == null) return false;

        if (m_Name != null)
            m_Name.text = sheet.GetActivityName();

        if (m_Level != null)
        {
            m_Level.text = sheet.GetOpenLevel().ToString() + GalsaTix.StringManagerParser.instance().GetStaticStringVal("Lvl");
            m_Level.color = PkgSetting.MainText;
        }

        bool judge = JudgeLevel(sheet);

        if (m_tips != null)
            m_tips.gameObject.SetActive(judge);

        if (m_bg1 != null)
            m_bg1.spriteName = "weixuanzhong";

        ShowExploreBtn(judge);

        if (!judge)
        {
            m_Level.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Level_Open"), sheet.GetOpenLevel());
            m_Level.color = PkgSetting.LackRed;

            if (m_bg1 != null)
                m_bg1.spriteName = "xuanzetiaohuitai";
        }

        return true;
    }

    // 刷新入口表数据
    bool FlushActivityEntrySheet(string sheetName)
    {
        if (string.IsNullOrEmpty(sheetName))
            return false;

        ActivityEntrySheet sheet = SheetManager.GetInstance().GetSheetByName(sheetName) as ActivityEntrySheet;
        if (sheet == null) return false;

        if (m_Name != null)
            m_Name.text = sheet.GetName();

        // The open level is taken from ActivityManager by the sheet's numeric ID rather than from
        // the sheet, and is checked with the int overload of JudgeLevel.
        uint activeID = SheetManager.GetInstance().GetSheetIDByName(sheetName);
        int activeOpenLevel = ActivityManager.GetInstance().GetActiveOpenLevel(activeID);
        if (m_Level != null)
        {
            m_Level.text = activeOpenLevel + GalsaTix.StringManagerParser.instance().GetStaticStringVal("Lvl");
            m_Level.color = PkgSetting.MainText;
        }

        bool judge = JudgeLevel(activeOpenLevel);

        if (m_tips != null)
            m_tips.gameObject.SetActive(judge);

        if (m_bg1 != null)
            m_bg1.spriteName = "weixuanzhong";

        ShowExploreBtn(judge);

        if (!judge)
        {
            if (m_Level != null)
            {
                m_Level.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Level_Open"), activeOpenLevel);
                m_Level.color = PkgSetting.LackRed;

                if (m_bg1 != null)
                    m_bg1.spriteName = "xuanzetiaohuitai";
            }
        }

        return true;
    }

    /// <summary>
    /// Names the row after the share list but takes the level from the first dungeon in
    /// DungeonList. For example, if the first entry needs level 40, the row is locked below 40
    /// whatever later entries need. Returns false, leaving mIsDgShare false, when the list is
    /// missing or empty or its first dungeon sheet is not found.
    /// </summary>
    bool FlushDgShareTimeSheet(string sheetName)
    {
        DgShareTimeSheet sheet = SheetManager.GetInstance().GetSheetByName(sheetName) as DgShareTimeSheet;
        if (sheet == null || sheet.DungeonList == null || sheet.DungeonList.Length == 0)
            return false;

        if (m_Name != null)
        {
            m_Name.text = sheet.ListName;
        }

        DungeonSheet dungeonSheet = SheetManager.GetInstance().GetSheetByName(sheet.DungeonList[0].DungeonName) as DungeonSheet;
        if (dungeonSheet == null)
            return false;

        if (m_Level != null)
        {
            m_Level.text = dungeonSheet.LevelValue.ToString() + GalsaTix.StringManagerParser.instance().GetStaticStringVal("Lvl");
            m_Level.color = PkgSetting.MainText;
        }

        bool judge = JudgeLevel(dungeonSheet);

        if (m_tips != null)
            m_tips.gameObject.SetActive(judge);

        if (m_bg1 != null)
            m_bg1.spriteName = "weixuanzhong";

        ShowExploreBtn(judge);

        if (!judge)
        {
            if (m_Level != null)
            {
                m_Level.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Level_Open"), dungeonSheet.LevelValue);
                m_Level.color = PkgSetting.LackRed;

                if (m_bg1 != null)
                    m_bg1.spriteName = "xuanzetiaohuitai";
            }
        }

        return true;
    }

    /// <summary>
    /// Returns true only when the current sheet is a UnionBoss activity and the player has no
    /// group, which is the case that blocks the activity jump. A missing sheet logs an error and
    /// does not block.
    /// </summary>
    bool JudgeGroup()
    {
        ActivitySheet sheet = SheetManager.GetInstance().GetSheetByName(mSheetName) as ActivitySheet;
        if (sheet == null)
        {
            DebugLog.LogError("get ActivitySheet faild!");
            return false;
        }

        EActivityType type = sheet.GetActivityType();
        if (type == EActivityType.UnionBoss && !GroupManager.GetInstance().hasGroup())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 判断是否满足跳转要求
    /// </summary>
    /// <param name="openLevel"></param>
    bool JudgeLevel(int openLevel)
    {
        // Open means the player's level is at least openLevel: level 20 against 20 passes, 19
        // fails. With no user entity the row counts as locked.
        UserEntity userEntity = EntityManager.GetInstance().GetUserEntity();
        if (userEntity == null) return false;

        byte playerLevel = userEntity.GetLevelValue();
        if (playerLevel < openLevel)
            return false;

        return true;
    }

    /// <summary>
    /// Same test against the dungeon's LevelValue; a null sheet counts as locked.
    /// </summary>
    bool JudgeLevel(DungeonSheet sheet)
    {
        if (sheet == null) return false;

        UserEntity userEntity = EntityManager.GetInstance().GetUserEntity();
        if (userEntity == null) return false;

        byte playerLevel = userEntity.GetLevelValue();
        int openLevel = sheet.LevelValue;
        if (playerLevel < openLevel)
            return false;

        return true;
    }

    bool JudgeLevel(ActivitySheet sheet)
    {
        if (sheet == null) return false;

        UserEntity userEntity = EntityManager.GetInstance().GetUserEntity();
        if (userEntity == null) return false;

        byte playerLevel = userEntity.GetLevelValue();
        int openLevel = sheet.GetOpenLevel();
        if (playerLevel < openLevel)
            return false;

        return true;
    }

    /// <summary>
    /// Each flag is checked on its own, but OnInitItem sets at most one, so a click runs at most
    /// one handler and does nothing when none is set.
    /// </summary>
    void OnClickBtn()
    {
        if (mIsDungeon)
        {
            Go2DungeonEvent();
        }

        if (mIsActivity)
        {
            Go2ActivityEvent();
        }

        if (mIsDgShare)
        {
            Go2DgShareEvent();
        }

        if (mIsEntryActivity)
        {
            Go2EntryActivityEvent();
        }
    }

    // 处理副本跳转
    void Go2DungeonEvent()
    {
        // Posts a GEENTERDUNGDON client event carrying the sheet name and sets
        // DungeonManager.mIsTrack. It then clears mIsDungeon, so further clicks do nothing until
        // the row is filled again, and closes tips_panel.
        ClientEvent clientEvent = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEENTERDUNGDON);
        if (clientEvent != null)
        {
            clientEvent.SetID(Common.GameEventID.GEENTERDUNGDON);
            clientEvent.AddParameter(mSheetName);
        }

		DungeonManager.GetInstance().mIsTrack = true;
        mIsDungeon = false;

        GameUIManager.instance.CloseWindowToRollback("tips_panel");
    }

    // 处理活动跳转
    void Go2ActivityEvent()
    {
        ActivitySheet sheet = SheetManager.GetInstance().GetSheetByName(mSheetName) as ActivitySheet;
        if (sheet == null)
        {
            DebugLog.LogError("get ActivitySheet faild!");
            return;
        }

        // The group check comes before parsing. A blocked jump shows the not_group text and
        // returns with mIsActivity still set and the panel still open.
        if (JudgeGroup())
        {
            string txt = GalsaTix.StringManagerParser.instance().GetStaticStringVal("not_group");
            MessageCodeMgr.GetInstance().ShowMsgText(txt);
            return;
        }

        string eventString = sheet.GetOpenUIArgs(); // UI弹出参数配置([uiid]:[uiargs])
        if (string.IsNullOrEmpty(eventString))
        {
            DebugLog.LogError("please check activitysheet OpenUIArgs config item!");
            return;
        }

        // For an OpenUIArgs value of 12:3,abc, arrays[0] is 12 and arrays[1] is 3,abc, so event 12
        // gets the string parameters 3 and abc. Text after a second colon is ignored.
        string[] arrays = eventString.Split(':');
        if (arrays == null || arrays.Length < 2)
            return;

        int eventID = 0x0FFFFFFF;
        // 将相应的eventID 转成数字（数据表中配置的是字符型数字）
        if (!int.TryParse(arrays[0], out eventID))
        {
            DebugLog.LogError("event id convert int32 exception! ");
            return;
        }

        ClientEvent clientEvent = ClientEventManager.GetInstance().AddEvent((GameEventID)(eventID));
        if (clientEvent == null) return;

        string[] paramArrays = arrays[1].Split(',');
        if (paramArrays == null || paramArrays.Length <= 0) return;

        int nLen = paramArrays.Length;
        for (int index = 0; index < nLen; ++index)
        {
            clientEvent.AddParameter(paramArrays[index]); // 根据表中配置添加自己需要的参数（以字符型形式）
        }
        // The flag is cleared only after the parameters are added; every early return above leaves
        // it set and tips_panel open.
        mIsActivity = false;

        GameUIManager.instance.CloseWindowToRollback("tips_panel");
    }

    // 处理活动跳转
    void Go2EntryActivityEvent()
    {
        // Tries the ordinary activity panel first, opening it at the tab and child tab that
        // ActivityManager writes through the ref arguments, and otherwise tries the guild activity
        // route. tips_panel is closed after either attempt, even when neither route applies.
        if (String.IsNullOrEmpty(mSheetName))
            return;

        int tabIndex = 0;
        int childTabIndex = 0;
        bool success = ActivityManager.GetInstance().IsCanGo2ActivityBySheetName(mSheetName, ref tabIndex, ref childTabIndex);
        if (success)
        {
            List<string> tabData = new List<string>();
            tabData.Add(tabIndex.ToString());
            tabData.Add(childTabIndex.ToString());
            GameUIManager.instance.ShowWindow("activity_panel", true, tabData);
        }
        else
        {
            success = ActivityManager.GetInstance().IsCanGo2GuildActivityBySheetName(mSheetName, ref childTabIndex);
            if (success)
            {
                if (GuildManager.GetInstance().m_MyGuildID == 0)
                {
                    MessageCodeMgr.GetInstance().ShowMessage("not_group");
                }
                else
                {
                    // The operate type and sheet name are stored on GuildManager before the panel
                    // is shown, since the panel gets no argument of its own.
                    GuildManager.GetInstance().m_GuildOperateType = GuildOperateType.GOT_Active;
                    GuildManager.GetInstance().m_SelectActivityGuildSheetName = mSheetName;
                    GameUIManager.instance.ShowWindow("guild_background_panel", true, null);
                }
            }
        }

        GameUIManager.instance.CloseWindowToRollback("tips_panel");
    }

    // 处理多人本跳转
    void Go2DgShareEvent()
    {
        // Tab indices start at 0 and are filled by ActivityManager from the sheet name; they reach
        // activity_panel as strings, tab first, then child tab.
        int tabIndex = 0;
        int childTabIndex = 0;
        ActivityManager.GetInstance().GetDgShareTabIndex(ref tabIndex, ref childTabIndex, mSheetName);
        List<string> tabData = new List<string>();
        tabData.Add(tabIndex.ToString());
        tabData.Add(childTabIndex.ToString());
        GameUIManager.instance.ShowWindow("activity_panel", true, tabData);

        mIsDgShare = false;
        GameUIManager.instance.CloseWindowToRollback("tips_panel");
    }

    //是否显示探索按钮
    bool ShowExploreBtn(bool show)
    {
        // Toggles the collider rather than the button, so the row stays drawn but takes no clicks;
        // the result is true in every case.
        if (button != null)
        {
            button.collider.enabled = show;
        }

        return true;
    }
}
