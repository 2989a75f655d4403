using System.Collections.Generic;
using System.Text;
using UnityEngine;
using BellaZo;
using Common;
using LorvoNor;
using T3GameClient;
using ZentaRix;

/// <summary>
/// The activities (calendar, liveness). Holds the activity tabs and lists the daily activity
/// panel shows, what the server sent about the activities (entry notice, liveness and its
/// rewards, wild bosses), and finds the dungeons of an activity by difficulty. An activity's
/// dungeons come from its counter parameter: a DgShareTime sheet lists one dungeon per
/// difficulty, otherwise the parameter names the one dungeon.
/// </summary>
public class ActivityManager : Singleton<ActivityManager>
{
    /// <summary>
    /// Fields of an activity's colon-separated join parameter: the game event raised, the event
    /// (e.g. the feature number of GEUIOPENByID, EUIEventTypes) and its comma-separated parameters
    /// (UIAreaWorldMap.WhereGoStart).
    /// </summary>
    public enum EJoinParam_Index
    {
        J_Type,
        J_EventId,
        J_Params,
    }

    /// <summary>
    /// Values of the join parameter's J_Params field.
    /// </summary>
    public enum EBookParamIndex
    {
        EBPI_TeamEntry,
    }

    // Set when an activity opened another window, so the activity panel does not roll back.
    public bool m_OpenOtherUI = false;
    // Item the activity list selects when it is built after the panel opens (-1: none).
    public int m_InitActivityItemIndex = -1;
    public int m_CurActivityTabType = 0;
    // Tab pressed when no activity can be opened; tab index without an activity list (-1: none).
    public int m_DefaultType = 0;
    public int m_NoListType = -1;
    public float m_CallFirendInterTime = 0f;
    public string m_ActivityRefreshTime = string.Empty;

    public List<ActivityTabConf> m_TabConfList = new List<ActivityTabConf>();
    public List<ActiveItemConf> m_GuildList = new List<ActiveItemConf>();
    // Multi-player activities (IsShowMulti), by sort weight.
    public List<string> m_MultiSheetNameList = new List<string>();
    public List<ActivitiesReward> m_ActivitiesRewardList = new List<ActivitiesReward>();
    public List<WildBossDeath> m_WildBossDeath = new List<WildBossDeath>();

    private List<Welfare> mWelfareList = new List<Welfare>();
    // Activity entry sheet id -> what the last entry notice said about it.
    private Dictionary<uint, PBActivityEntry> mActivityEntries = new Dictionary<uint, PBActivityEntry>();
    // Activity sheet name -> dungeon chosen the last time it was matched.
    private Dictionary<string, uint> mRecordActive = new Dictionary<string, uint>();
    // Tab type -> (item index -> dungeon being matched).
    private Dictionary<int, Dictionary<int, uint>> mMatchActivityIndex = new Dictionary<int, Dictionary<int, uint>>();
    private PBEventLivenessInfoResponse mLivenessInfo = null;
    // Entries of the server database's "Activity" branch (one per activity type).
    private List<DbActivity> mDbActivities = new List<DbActivity>();

    public void Init()
    {
        ConfigLoaderManager.GetInstance().AddLoadConfigFunction(EConfigID.eCActivity, "activity_config", LoadActivityConfig);
    }

    /// <summary>
    /// The activity panel's tabs ("activity_config/tab": name, type) and the activity entry
    /// sheets each lists ("item": sheet); the guild's activities ("activity_config/guild/item":
    /// sheet) the same way.
    /// </summary>
    private void LoadActivityConfig(string xmlText)
    {
        m_TabConfList.Clear();
        m_GuildList.Clear();
        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
        xmlDoc.LoadXml(xmlText);
        foreach (System.Xml.XmlElement tabElement in xmlDoc.SelectNodes("activity_config/tab"))
        {
            ActivityTabConf tab = new ActivityTabConf();
            tab.m_TabName = tabElement.GetAttribute("name");
            int.TryParse(tabElement.GetAttribute("type"), out tab.m_ActivityType);
            AddItemConfs(tabElement.SelectNodes("item"), tab.m_ActivityItemList);
            m_TabConfList.Add(tab);
        }
        AddItemConfs(xmlDoc.SelectNodes("activity_config/guild/item"), m_GuildList);
    }

    /// <summary>
    /// One entry for each "item" element, naming its activity entry sheet ("sheet").
    /// </summary>
    private static void AddItemConfs(System.Xml.XmlNodeList itemElements, List<ActiveItemConf> list)
    {
        foreach (System.Xml.XmlElement itemElement in itemElements)
        {
            ActiveItemConf item = new ActiveItemConf();
            item.m_AcItem.m_ActSheetName = itemElement.GetAttribute("sheet");
            list.Add(item);
        }
    }

    public void Clear()
    {
        ClearData();
        mRecordActive.Clear();
        m_MultiSheetNameList.Clear();
    }

    public void ClearData()
    {
        mDbActivities.Clear();
        mActivityEntries.Clear();
        mMatchActivityIndex.Clear();
        m_WildBossDeath.Clear();
        mLivenessInfo = null;
        m_InitActivityItemIndex = -1;
        m_OpenOtherUI = false;
    }

    /// <summary>
    /// Entering a scene drops what the scene before held.
    /// </summary>
    public void ResetClearData()
    {
        m_WildBossDeath.Clear();
    }

    /// <summary>
    /// The database entry of the activity's type (null: none).
    /// </summary>
    internal DbActivity GetActivityBySheetId(uint sheetId)
    {
        ActivitySheet sheet = SheetManager.GetInstance().GetActivitySheet(sheetId);
        if (sheet == null)
        {
            return null;
        }
        if (mDbActivities.Count == 0)
        {
            LoadDbActivities();
        }
        EActivityType type = sheet.GetActivityType();
        for (int i = 0; i < mDbActivities.Count; i++)
        {
            if (mDbActivities[i].GetActType() == type)
            {
                return mDbActivities[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Reads the entries "0", "1", … of the "Activity" branch up to the first missing one.
    /// </summary>
    private void LoadDbActivities()
    {
        long activityBranch = ZenraLix.DBRoot.Instance.GetServerDBBranch("Activity");
        if (!ZenraLix.DBRoot.CheckBranchNode(activityBranch))
        {
            return;
        }
        for (int i = 0; i < ZenraLix.DBNodeCount.Activity__COUNT; i++)
        {
            long branch = ZenraLix.DBRoot.Instance.GetBranch(activityBranch, i.ToString());
            if (!ZenraLix.DBRoot.CheckBranchNode(branch))
            {
                break;
            }
            DbActivity dbActivity = new DbActivity();
            dbActivity.Build(branch);
            mDbActivities.Add(dbActivity);
        }
    }

    public List<Welfare> getWelfareList()
    {
        return mWelfareList;
    }

    #region 活跃度
    public int CurAllLiveness
    {
        get { return mLivenessInfo == null ? 0 : mLivenessInfo.daily_score; }
    }

    public int MaxAllLiveness
    {
        get { return mLivenessInfo == null ? 0 : mLivenessInfo.max_daily_score; }
    }

    public void SendLivenessAwardInfo()
    {
        MsgActivity.SendLivenessAwardInfoRequest();
    }

    public void SendGetLivenessAward(int index)
    {
        MsgActivity.SendLivenessGetAward(index);
    }

    /// <summary>
    /// Keeps the liveness info of a successful reply (info request or reward claim) and tells
    /// the activity panel.
    /// </summary>
    public void ResponseLivenessAwardInfo(PBEventLivenessInfoResponse response)
    {
        if (response == null || response.ret_code != (int)GameErrorCode.SUCCESS_RETURN)
        {
            return;
        }
        mLivenessInfo = response;
        ClientEventManager.GetInstance().AddEvent(GameEventID.GESendAchieve);
    }

    /// <summary>
    /// A reward is received when its bit is set in the server's reward status, claimable when
    /// the day's liveness reaches it.
    /// </summary>
    public ELivenessAwardState GetAwardState(int rewardId)
    {
        ActivitiesReward reward = null;
        for (int i = 0; i < m_ActivitiesRewardList.Count; i++)
        {
            if (m_ActivitiesRewardList[i] != null && m_ActivitiesRewardList[i].mId == rewardId)
            {
                reward = m_ActivitiesRewardList[i];
                break;
            }
        }
        if (reward == null)
        {
            return ELivenessAwardState.e_Reward_NotEnough;
        }
        if (mLivenessInfo != null && reward.mBit >= 0 && reward.mBit < 64 && ((mLivenessInfo.reward_status >> reward.mBit) & 1UL) != 0)
        {
            return ELivenessAwardState.e_Reward_Received;
        }
        return CurAllLiveness >= reward.mLiveness ? ELivenessAwardState.e_Reward_Normal : ELivenessAwardState.e_Reward_NotEnough;
    }

    /// <summary>
    /// Liveness the activity gives at the player's level (0: none).
    /// </summary>
    public uint GetMaxLiveness(ActivityEntrySheet entrySheet)
    {
        if (entrySheet == null || entrySheet.GetActiveLiveness() == null)
        {
            return 0;
        }
        int level = GetUserLevel();
        DfnActiveLiveness[] livenessRanges = entrySheet.GetActiveLiveness();
        for (int i = 0; i < livenessRanges.Length; i++)
        {
            if (livenessRanges[i] != null && level >= livenessRanges[i].StartLevel && level <= livenessRanges[i].EndLevel)
            {
                return livenessRanges[i].MaxLiveness;
            }
        }
        return 0;
    }
    #endregion

    #region 服务器通知
    /// <summary>
    /// Keeps each activity's liveness, status and open level and puts them on the tab items.
    /// </summary>
    public void ActivityEntryInfoNotice(PBActivityEntries entries)
    {
        if (entries == null || entries.activity_entry == null)
        {
            return;
        }
        for (int i = 0; i < entries.activity_entry.Count; i++)
        {
            PBActivityEntry entry = entries.activity_entry[i];
            if (entry == null)
            {
                continue;
            }
            mActivityEntries[(uint)entry.activity_sheet] = entry;
        }
        ActivityListChange();
    }

    /// <summary>
    /// Refreshes the open level, liveness and status of every tab item and tells the panels.
    /// </summary>
    public void ActivityListChange()
    {
        for (int i = 0; i < m_TabConfList.Count; i++)
        {
            if (m_TabConfList[i] != null)
            {
                RefreshItemConfs(m_TabConfList[i].m_ActivityItemList);
            }
        }
        RefreshItemConfs(m_GuildList);
        ClientEventManager.GetInstance().AddEvent(GameEventID.GEActiveStateChange);
    }

    private void RefreshItemConfs(List<ActiveItemConf> list)
    {
        if (list == null)
        {
            return;
        }
        for (int i = 0; i < list.Count; i++)
        {
            ActiveItemConf conf = list[i];
            if (conf == null)
            {
                continue;
            }
            ActivityEntrySheet sheet = SheetManager.GetInstance().GetActivityEntrySheet(conf.m_AcItem.m_ActSheetName);
            if (sheet == null || sheet.sheetID == null)
            {
                continue;
            }
            conf.m_OpenLevel = GetActiveOpenLevel(sheet.sheetID.ID);
            PBActivityEntry entry;
            if (mActivityEntries.TryGetValue(sheet.sheetID.ID, out entry))
            {
                conf.m_Liveness = entry.liveness;
                conf.m_ActivityStatus = entry.status;
            }
        }
    }

    /// <summary>
    /// Level the activity opens at: what the server sent, else the activity sheet's, else the
    /// level of the dungeon with that id.
    /// </summary>
    public int GetActiveOpenLevel(uint sheetId)
    {
        PBActivityEntry entry;
        if (mActivityEntries.TryGetValue(sheetId, out entry) && entry.openLevel > 0)
        {
            return entry.openLevel;
        }
        ActivityEntrySheet sheet = SheetManager.GetInstance().GetActivityEntrySheet(sheetId);
        if (sheet != null)
        {
            return sheet.GetOpenLevel();
        }
        DungeonSheet dungeon = SheetManager.GetInstance().GetDungeonSheet(sheetId);
        if (dungeon != null)
        {
            return dungeon.LevelValue;
        }
        return 0;
    }

    /// <summary>
    /// Open times of the activity, one "start-end" per window.
    /// </summary>
    public string GetActivityOpenTime(ActivityEntrySheet entrySheet)
    {
        if (entrySheet == null || entrySheet.GetActiveOpenTime() == null)
        {
            return string.Empty;
        }
        StringBuilder builder = new StringBuilder();
        DfnActiveTime[] times = entrySheet.GetActiveOpenTime();
        for (int i = 0; i < times.Length; i++)
        {
            if (times[i] == null)
            {
                continue;
            }
            if (builder.Length > 0)
            {
                builder.Append(" ");
            }
            builder.AppendFormat("{0}-{1}", times[i].StartTime, times[i].EndTime);
        }
        return builder.ToString();
    }

    /// <summary>
    /// Open times of a tab item; the time has arrived while the server reports it open.
    /// </summary>
    public EActivityTimeStatus GetActivityOpenTime(ActiveItemConf itemConf, ref string strTime)
    {
        if (itemConf == null)
        {
            return EActivityTimeStatus.e_NotArrive;
        }
        strTime = GetActivityOpenTime(SheetManager.GetInstance().GetActivityEntrySheet(itemConf.m_AcItem.m_ActSheetName));
        return itemConf.m_ActivityStatus == PBEActivityStatus.eActivity_Open ? EActivityTimeStatus.e_Arrive : EActivityTimeStatus.e_NotArrive;
    }
    #endregion

    #region Tab
    public List<ActiveItemConf> GetActivityListByType(int tabType)
    {
        for (int i = 0; i < m_TabConfList.Count; i++)
        {
            if (m_TabConfList[i] != null && m_TabConfList[i].m_ActivityType == tabType)
            {
                return m_TabConfList[i].m_ActivityItemList;
            }
        }
        return null;
    }

    public int GetActivityTypeByIndex(int index)
    {
        if (index < 0 || index >= m_TabConfList.Count || m_TabConfList[index] == null)
        {
            return -1;
        }
        return m_TabConfList[index].m_ActivityType;
    }

    /// <summary>
    /// Index of the activity in the list of the tab type (-1: not there).
    /// </summary>
    public int GetActivityItemIndexBySheetName(string sheetName, int tabType)
    {
        return IndexOfSheet(GetActivityListByType(tabType), sheetName);
    }

    public int GetActivityIndex(int tabType, string sheetName)
    {
        return GetActivityItemIndexBySheetName(sheetName, tabType);
    }

    private int IndexOfSheet(List<ActiveItemConf> list, string sheetName)
    {
        if (list == null || string.IsNullOrEmpty(sheetName))
        {
            return -1;
        }
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null && list[i].m_AcItem.m_ActSheetName == sheetName)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Tab type and item index of the activity; both stay as given when no tab holds it.
    /// </summary>
    public bool GetActivityTabIndex(ref int tabIndex, ref int itemIndex, string actSheetName)
    {
        for (int i = 0; i < m_TabConfList.Count; i++)
        {
            if (m_TabConfList[i] == null)
            {
                continue;
            }
            int index = IndexOfSheet(m_TabConfList[i].m_ActivityItemList, actSheetName);
            if (index != -1)
            {
                tabIndex = m_TabConfList[i].m_ActivityType;
                itemIndex = index;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The activity panel can show the activity: a tab holds it and the player has its level.
    /// </summary>
    public bool IsCanGo2ActivityBySheetName(string sheetName, ref int tabIndex, ref int itemIndex)
    {
        ActivityEntrySheet sheet = SheetManager.GetInstance().GetActivityEntrySheet(sheetName);
        if (sheet == null || sheet.sheetID == null)
        {
            return false;
        }
        int tab = tabIndex;
        int item = itemIndex;
        if (!GetActivityTabIndex(ref tab, ref item, sheetName))
        {
            return false;
        }
        if (GetUserLevel() < GetActiveOpenLevel(sheet.sheetID.ID))
        {
            return false;
        }
        tabIndex = tab;
        itemIndex = item;
        return true;
    }

    public bool IsCanGo2GuildActivityBySheetName(string sheetName, ref int itemIndex)
    {
        int index = IndexOfSheet(m_GuildList, sheetName);
        if (index == -1)
        {
            return false;
        }
        itemIndex = index;
        return true;
    }

    /// <summary>
    /// Tab and item of the activity whose counter parameter is the shared dungeon list.
    /// </summary>
    public void GetDgShareTabIndex(ref int tabIndex, ref int itemIndex, string dgShareSheetName)
    {
        for (int i = 0; i < m_TabConfList.Count; i++)
        {
            if (m_TabConfList[i] == null || m_TabConfList[i].m_ActivityItemList == null)
            {
                continue;
            }
            List<ActiveItemConf> list = m_TabConfList[i].m_ActivityItemList;
            for (int j = 0; j < list.Count; j++)
            {
                if (list[j] == null)
                {
                    continue;
                }
                ActivityEntrySheet sheet = SheetManager.GetInstance().GetActivityEntrySheet(list[j].m_AcItem.m_ActSheetName);
                if (sheet != null && sheet.GetCounterParam() == dgShareSheetName)
                {
                    tabIndex = m_TabConfList[i].m_ActivityType;
                    itemIndex = j;
                    return;
                }
            }
        }
    }

    public ActivityEntrySheet GetMultiActivitySheet(int index)
    {
        BuildMultiSheetNameList();
        if (index < 0 || index >= m_MultiSheetNameList.Count)
        {
            return null;
        }
        return SheetManager.GetInstance().GetActivityEntrySheet(m_MultiSheetNameList[index]);
    }

    public int GetMultiActivityIndex(ActivityEntrySheet entrySheet)
    {
        BuildMultiSheetNameList();
        if (entrySheet == null || entrySheet.sheetID == null)
        {
            return -1;
        }
        return m_MultiSheetNameList.IndexOf(entrySheet.sheetID.Name);
    }

    private void BuildMultiSheetNameList()
    {
        if (m_MultiSheetNameList.Count > 0)
        {
            return;
        }
        List<ActivityEntrySheet> sheets = GetAllActivityEntrySheets();
        sheets.RemoveAll(s => !s.GetIsShowMulti() || s.sheetID == null);
        sheets.Sort((a, b) => a.GetSortWeight().CompareTo(b.GetSortWeight()));
        for (int i = 0; i < sheets.Count; i++)
        {
            m_MultiSheetNameList.Add(sheets[i].sheetID.Name);
        }
    }

    /// <summary>
    /// The activity entries the tabs of activity_config name, each once.
    /// </summary>
    private List<ActivityEntrySheet> GetAllActivityEntrySheets()
    {
        List<ActivityEntrySheet> result = new List<ActivityEntrySheet>();
        for (int i = 0; i < m_TabConfList.Count; i++)
        {
            for (int j = 0; j < m_TabConfList[i].m_ActivityItemList.Count; j++)
            {
                ActivityEntrySheet sheet = SheetManager.GetInstance().GetActivityEntrySheet(m_TabConfList[i].m_ActivityItemList[j].m_AcItem.m_ActSheetName);
                if (sheet != null && !result.Contains(sheet))
                {
                    result.Add(sheet);
                }
            }
        }
        return result;
    }
    #endregion

    #region 副本与难度
    /// <summary>
    /// Dungeon sheet ids of the activity, by difficulty index.
    /// </summary>
    private List<uint> GetDungeonList(ActivityEntrySheet entrySheet, List<uint> diffs = null)
    {
        List<uint> list = new List<uint>();
        if (entrySheet == null || string.IsNullOrEmpty(entrySheet.GetCounterParam()))
        {
            return list;
        }
        string param = entrySheet.GetCounterParam();
        DgShareTimeSheet dgShareTimeSheet = SheetManager.GetInstance().GetDgShareTimeSheet(param);
        if (dgShareTimeSheet != null && dgShareTimeSheet.DungeonList != null)
        {
            for (int i = 0; i < dgShareTimeSheet.DungeonList.Length; i++)
            {
                DfnDgWithDifficulty dg = dgShareTimeSheet.DungeonList[i];
                list.Add(dg == null ? 0 : SheetManager.GetInstance().GetSheetIDByName(dg.DungeonName));
                if (diffs != null)
                {
                    diffs.Add(dg == null ? 0 : dg.DungeonDiff);
                }
            }
            return list;
        }
        if (SheetManager.GetInstance().GetDungeonSheet(param) != null)
        {
            list.Add(SheetManager.GetInstance().GetSheetIDByName(param));
            if (diffs != null)
            {
                diffs.Add(0);
            }
        }
        return list;
    }

    /// <summary>
    /// Dungeon of the activity at the difficulty index; -1 takes the difficulty nearest the
    /// player's level (0: no dungeon).
    /// </summary>
    public uint GetDungeonSheetId(ActivityEntrySheet entrySheet, int diffIndex)
    {
        List<uint> list = GetDungeonList(entrySheet);
        if (diffIndex < 0)
        {
            diffIndex = GetNearDif(entrySheet);
        }
        if (diffIndex < 0 || diffIndex >= list.Count)
        {
            return 0;
        }
        return list[diffIndex];
    }

    /// <summary>
    /// The hardest difficulty whose dungeon level the player has (0 when he has none).
    /// </summary>
    public int GetNearDif(ActivityEntrySheet entrySheet)
    {
        List<uint> list = GetDungeonList(entrySheet);
        int level = GetUserLevel();
        int near = 0;
        for (int i = 0; i < list.Count; i++)
        {
            DungeonSheet dungeon = SheetManager.GetInstance().GetDungeonSheet(list[i]);
            if (dungeon != null && dungeon.LevelValue <= level)
            {
                near = i;
            }
        }
        return near;
    }

    /// <summary>
    /// Level of the activity's dungeon at the difficulty, else the activity's open level.
    /// </summary>
    public int GetDungeonSheetLevel(ActivityEntrySheet entrySheet, int diffIndex)
    {
        if (entrySheet == null)
        {
            return 0;
        }
        DungeonSheet dungeon = SheetManager.GetInstance().GetDungeonSheet(GetDungeonSheetId(entrySheet, diffIndex));
        if (dungeon != null)
        {
            return dungeon.LevelValue;
        }
        return entrySheet.sheetID == null ? 0 : GetActiveOpenLevel(entrySheet.sheetID.ID);
    }

    /// <summary>
    /// The activity with this sheet id, or the one whose dungeons hold it; index is the
    /// dungeon's difficulty index (-1 when not found).
    /// </summary>
    public ActivityEntrySheet GetActivitySheetContainDungeon(uint sheetId, out int index)
    {
        index = -1;
        ActivityEntrySheet activity = SheetManager.GetInstance().GetActivityEntrySheet(sheetId);
        if (activity != null)
        {
            index = GetNearDif(activity);
            return activity;
        }
        if (sheetId == 0)
        {
            return null;
        }
        List<ActivityEntrySheet> sheets = GetAllActivityEntrySheets();
        for (int i = 0; i < sheets.Count; i++)
        {
            int dif = GetDungeonList(sheets[i]).IndexOf(sheetId);
            if (dif != -1)
            {
                index = dif;
                return sheets[i];
            }
        }
        return null;
    }

    public int GetDiffValueContainDungeon(uint dungeonId)
    {
        int index;
        GetActivitySheetContainDungeon(dungeonId, out index);
        return index;
    }

    /// <summary>
    /// Difficulty index of the dungeon in the activity (0 when it is not one of them).
    /// </summary>
    public int GetDifIndexByDungeonDif(string actSheetName, uint dungeonId)
    {
        int index = GetDungeonList(SheetManager.GetInstance().GetActivityEntrySheet(actSheetName)).IndexOf(dungeonId);
        return index < 0 ? 0 : index;
    }

    public uint GetRecordActive(string actSheetName)
    {
        uint dungeonId;
        if (string.IsNullOrEmpty(actSheetName) || !mRecordActive.TryGetValue(actSheetName, out dungeonId))
        {
            return 0;
        }
        return dungeonId;
    }

    public void SetRecordActive(string actSheetName, uint dungeonId)
    {
        if (string.IsNullOrEmpty(actSheetName))
        {
            return;
        }
        mRecordActive[actSheetName] = dungeonId;
    }

    /// <summary>
    /// The activity's entry cost: the item, how many it takes and how many the bag holds
    /// (item null: no cost).
    /// </summary>
    public void GetActivityCostItem(ActivityEntrySheet entrySheet, int diffIndex, ref ItemSheet costItem, ref int costNum, ref int haveNum)
    {
        costItem = null;
        costNum = 0;
        haveNum = 0;
        if (entrySheet == null || entrySheet.GetCostItem() == null || string.IsNullOrEmpty(entrySheet.GetCostItem().CostItemID))
        {
            return;
        }
        costItem = SheetManager.GetInstance().GetItemSheet(entrySheet.GetCostItem().CostItemID);
        if (costItem == null)
        {
            return;
        }
        costNum = entrySheet.GetCostItem().CostNum;
        haveNum = PlayerInvManager.GetInstance().GetItemCount(costItem, TItemAssemble.enBag, false);
    }

    /// <summary>
    /// The break dungeon list lets the player in when he has the level of one of its dungeons.
    /// </summary>
    public bool IsCanEntryBreakDungeon(string breakSheetName)
    {
        BreakDungeonSheet sheet = SheetManager.GetInstance().GetBreakDungeonSheet(breakSheetName);
        if (sheet == null || sheet.GetBreakItemList() == null)
        {
            return true;
        }
        int level = GetUserLevel();
        DfnBreakItem[] items = sheet.GetBreakItemList();
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i] != null && level >= items[i].BreakLevel)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsMultiMatchRoomAct(uint counterType, uint funcId)
    {
        return counterType == (uint)ECounterType.ECT_MultiMatchRoom;
    }

    /// <summary>
    /// Shows the level, in red while the player is below it.
    /// </summary>
    public void SetLevelLabel(UILabel label, int level, Color normalColor)
    {
        if (label == null)
        {
            return;
        }
        label.text = level.ToString();
        label.color = GetUserLevel() >= level ? normalColor : Color.red;
    }
    #endregion

    #region 匹配
    /// <summary>
    /// Notes a matching entry of the team's match list under its tab and item.
    /// </summary>
    public void MatchingListChange(uint funcId, uint funcType)
    {
        int dif;
        ActivityEntrySheet sheet = GetActivitySheetContainDungeon(funcId, out dif);
        if (sheet == null || sheet.sheetID == null)
        {
            return;
        }
        int tabType = -1;
        int itemIndex = -1;
        if (!GetActivityTabIndex(ref tabType, ref itemIndex, sheet.sheetID.Name))
        {
            return;
        }
        Dictionary<int, uint> items;
        if (!mMatchActivityIndex.TryGetValue(tabType, out items))
        {
            items = new Dictionary<int, uint>();
            mMatchActivityIndex[tabType] = items;
        }
        items[itemIndex] = funcId;
    }

    /// <summary>
    /// Tab type -> (item index -> dungeon) of what the team is matching now.
    /// </summary>
    public Dictionary<int, Dictionary<int, uint>> GetMatchActivityIndex()
    {
        mMatchActivityIndex.Clear();
        List<TeamManager.MacthData> matchList = TeamManager.GetInstance().m_MacthList;
        for (int i = 0; i < matchList.Count; i++)
        {
            MatchingListChange(matchList[i].m_funcId, matchList[i].m_type);
        }
        return mMatchActivityIndex;
    }

    public void GetCurMatchingActivity(ref int tabType, ref int itemIndex)
    {
        foreach (KeyValuePair<int, Dictionary<int, uint>> tab in GetMatchActivityIndex())
        {
            foreach (int index in tab.Value.Keys)
            {
                tabType = tab.Key;
                itemIndex = index;
                return;
            }
        }
    }

    /// <summary>
    /// Number of activities being matched; name gets the first one's name.
    /// </summary>
    public int GetRedCount(ref string name)
    {
        List<TeamManager.MacthData> matchList = TeamManager.GetInstance().m_MacthList;
        int count = 0;
        for (int i = 0; i < matchList.Count; i++)
        {
            int dif;
            ActivityEntrySheet sheet = GetActivitySheetContainDungeon(matchList[i].m_funcId, out dif);
            if (sheet == null)
            {
                continue;
            }
            if (count == 0)
            {
                name = sheet.GetName();
            }
            count++;
        }
        return count;
    }

    public TeamActiveData GetSingleActiveData(uint funcType, uint funcId)
    {
        int dif;
        ActivityEntrySheet sheet = GetActivitySheetContainDungeon(funcId, out dif);
        if (sheet == null || sheet.sheetID == null)
        {
            return null;
        }
        TeamActiveData data = new TeamActiveData();
        data.mActivityType = (int)funcType;
        data.mActivityName = sheet.GetName();
        data.mActSheetName = sheet.sheetID.Name;
        data.mLevel = GetDungeonSheetLevel(sheet, dif);
        data.mDungeonSheet = funcId;
        return data;
    }

    /// <summary>
    /// The matching state tip shows while the team matches something.
    /// </summary>
    public void ShowStateTip()
    {
        List<TeamManager.MacthData> matchList = TeamManager.GetInstance().m_MacthList;
        bool matching = matchList.Count > 0;
        StateTipManager.GetInstance().ChangeState(matching, StateTipType.MultiPveActivity, StateTipStatus.Matching, matching ? matchList[0].m_funcId : 0);
    }

    /// <summary>
    /// Runs affirm at once, or after the player confirms leaving the match he is in.
    /// </summary>
    public void SureEntryOtherActivity(VoidDelegate affirm, string toActivityName)
    {
        if (affirm == null)
        {
            return;
        }
        if (TeamManager.GetInstance().m_MacthList.Count == 0)
        {
            affirm();
            return;
        }
        string tips = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("IsEntryOtherActivity"), toActivityName);
        AffrimManager.GetInstance().ShowAffrimWindow(tips, affirm, null);
    }

    /// <summary>
    /// Cancels the match of the dungeon, or signs up for it (confirming a switch first when
    /// sure is set).
    /// </summary>
    public void MatchTeam(ActivityEntrySheet entrySheet, uint dungeonId, string activityName, int diffIndex, bool sure)
    {
        if (entrySheet == null)
        {
            return;
        }
        uint funcId = dungeonId != 0 ? dungeonId : GetDungeonSheetId(entrySheet, diffIndex);
        if (funcId == 0 && entrySheet.sheetID != null)
        {
            funcId = entrySheet.sheetID.ID;
        }
        uint funcType = (uint)entrySheet.GetCounterType();
        if (TeamManager.GetInstance().IsMatching(funcId, (ECounterType)funcType))
        {
            TeamManager.GetInstance().SendCancleBook(funcId, funcType);
            return;
        }
        VoidDelegate signUp = () => { TeamManager.GetInstance().SendBook(funcId, funcType); };
        if (sure)
        {
            SureEntryOtherActivity(signUp, activityName);
        }
        else
        {
            signUp();
        }
    }

    public void BeginApply(ActivityEntrySheet entrySheet, uint dungeonId, int diffIndex = -1)
    {
        if (entrySheet == null)
        {
            return;
        }
        MatchTeam(entrySheet, dungeonId, entrySheet.GetName(), diffIndex, true);
    }

    public void SendArenaBook()
    {
        uint pvpId = SheetManager.GetInstance().GetSheetIDByName(PvPManager.GetInstance().m_EntryArenaName);
        uint funcType = (uint)ECounterType.counter_arena;
        if (TeamManager.GetInstance().IsMatching(pvpId, ECounterType.counter_arena))
        {
            TeamManager.GetInstance().SendCancleBook(pvpId, funcType);
        }
        else
        {
            SureEntryOtherActivity(() => { TeamManager.GetInstance().SendBook(pvpId, funcType); }, string.Empty);
        }
    }
    #endregion

    #region 进入活动
    /// <summary>
    /// Goes where the activity's join parameter leads.
    /// </summary>
    public void ActivityGoTo(ActivityEntrySheet entrySheet)
    {
        if (entrySheet == null)
        {
            return;
        }
        UIAreaWorldMap.WhereGoStart(entrySheet.GetJoinParam());
    }

    /// <summary>
    /// A dungeon activity enters the chosen dungeon; any other goes where its join parameter
    /// leads.
    /// </summary>
    public void BeginActivity(ActivityEntrySheet entrySheet, uint dungeonId, int diffIndex = -1)
    {
        if (entrySheet == null)
        {
            return;
        }
        List<uint> dungeons = GetDungeonList(entrySheet);
        if (dungeonId != 0 && dungeons.Contains(dungeonId))
        {
            BeginBattle(entrySheet, diffIndex >= 0 ? diffIndex : dungeons.IndexOf(dungeonId));
            return;
        }
        ActivityGoTo(entrySheet);
    }

    /// <summary>
    /// Enters the activity's dungeon at the difficulty (-1: the nearest); without a dungeon it
    /// goes where the join parameter leads.
    /// </summary>
    public void BeginBattle(ActivityEntrySheet entrySheet, int diffIndex)
    {
        if (entrySheet == null)
        {
            return;
        }
        List<uint> diffs = new List<uint>();
        List<uint> dungeons = GetDungeonList(entrySheet, diffs);
        if (diffIndex < 0)
        {
            diffIndex = GetNearDif(entrySheet);
        }
        if (diffIndex < 0 || diffIndex >= dungeons.Count || dungeons[diffIndex] == 0)
        {
            ActivityGoTo(entrySheet);
            return;
        }
        MsgDungeon.SendEnterDungeon(dungeons[diffIndex], (byte)diffs[diffIndex]);
    }

    /// <summary>
    /// Begins the battle when the bag holds the entry cost, else opens the quick buy.
    /// </summary>
    public void TryBeginBattle(ActivityEntrySheet entrySheet, int diffIndex)
    {
        if (entrySheet == null)
        {
            return;
        }
        ItemSheet costItem = null;
        int costNum = 0;
        int haveNum = 0;
        GetActivityCostItem(entrySheet, diffIndex, ref costItem, ref costNum, ref haveNum);
        if (costItem != null && costNum > haveNum && costItem.sheetID != null)
        {
            SuperTradeManager.GetInstance().QuickBuy(costItem.sheetID.Name);
            return;
        }
        BeginBattle(entrySheet, diffIndex);
    }

    public void BuyEquipDungeonTime(uint dungeonSheetId)
    {
        MsgActivity.RequestBuyEquipDungeonTimes(dungeonSheetId);
    }
    #endregion

    private int GetUserLevel()
    {
        UserEntity user = EntityManager.GetInstance().GetUserEntity();
        return user == null ? 0 : user.GetLevelValue();
    }
}
