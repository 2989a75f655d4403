/*
 * Keeps the multi-player PvE activities read from the server data tree, along with a per-sheet map
 * of whether the player is matching for each. Init first calls Clear, which removes the three
 * quick-join event handlers and empties both collections, then Load builds one DbTeamPvE per
 * branch, and then the handlers are registered again, so they are removed before being added anew.
 * OnApplyTeamPvEOK or SetMatching sets the matching state, which is queried per sheet or across
 * all sheets, and Reset announces every tracked sheet as not matching before clearing. The
 * quick-join handlers check the dungeon's level requirement, join a team or start team matching,
 * and open the activity panel on the matching tab.
 */
using System;
using System.Collections.Generic;
using Common;
using UnityEngine;
using T3GameClient;
using BellaZo;
using ZenraLix;

class TeamPvEManager : Singleton<TeamPvEManager>
{
    //多人PVE
    public List<DbTeamPvE>      mPves           = new List<DbTeamPvE>();
    // 匹配状态
    public Dictionary<uint, bool> mMatchStates = new Dictionary<uint,bool>();  // ActivitySheet.sheetId
    /// <summary>
    /// Clear sets this back to true, so after a reload PVEActivitySort sorts once more.
    /// </summary>
    private bool sortFang = true;  // 仅仅需要一次数据整理

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        Clear();
        this.Load();
        ClientEventManager.Instance.AddProcessFunction(GameEventID.GEQuickJoin, this.OnQuickJoin);
		ClientEventManager.Instance.AddProcessFunction(GameEventID.GECallFriendTeam, this.OnQuickJoinTeam);
		ClientEventManager.Instance.AddProcessFunction(GameEventID.GECALLFRIENDNEW, this.OnQuickJoinTeamNew);
    }

    /// <summary>
    /// 清除
    /// </summary> 
    public void Clear()
    {  
		ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GECALLFRIENDNEW, this.OnQuickJoinTeamNew);
        ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GECallFriendTeam, this.OnQuickJoinTeam);
        ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEQuickJoin, this.OnQuickJoin);
        if (null != mPves)
        {
            mPves.Clear();
        }
        if (null != mMatchStates)
        {
            mMatchStates.Clear();
        }
        sortFang = true;
    }

    /// <summary>
    /// 重置
    /// </summary>
    public void Reset()
    {
        if (null != mMatchStates)
        {
            foreach (var pair in mMatchStates)
            {
                // An event is raised for every tracked sheet, including sheets already false, each
                // carrying the sheet id and false, before the map is cleared.
                ClientEvent eve = ClientEventManager.Instance.AddEvent(GameEventID.GEApplyTeamPvEOK);
                if (eve != null)
                {
                    eve.AddParameter(pair.Key);
                    eve.AddParameter(false);
                }
            }
            if (null != mMatchStates)
            {
                mMatchStates.Clear();
            }
        }
    }

    /// <summary>
    /// 读取数据库
    /// </summary>
    private void Load()
    {
        long mulPvEBranch = DBRoot.Instance.GetServerDBBranch("MultiPvE");
      
       // Returns without adding anything when the MultiPvE branch is absent, which leaves mPves
       // empty.
       if (!DBRoot.CheckBranchNode(mulPvEBranch))
       {
            return;
       }

       // Child branches are named by index starting at "0"; loading stops at the first missing
       // one, so a gap hides later entries, and at most MULTIPVE__COUNT are read.
       for ( int i = 0; i < DBNodeCount.MULTIPVE__COUNT;i++) 
       {
            long branch = DBRoot.Instance.GetBranch(mulPvEBranch, i.ToString());
            if (!DBRoot.CheckBranchNode(branch))
            {
                break;
            }

            
            DbTeamPvE DBKamel = new DbTeamPvE();
            DBKamel.Build(branch);
            mPves.Add(DBKamel);
       }
       mMatchStates.Clear();
    }

    /// <summary>
    /// 活动排序
    /// </summary>
    public void PVEActivitySort()
    {
        if (true == sortFang)
        {
            sortFang = false;   // 仅需一次排序， 2013.1.24
            // Sorted ascending by the activity sheets' sort weight, so lower weights come first.
            mPves.Sort(this.Compare);
        }        
    }

    private int Compare(DbTeamPvE a,DbTeamPvE b)
    {
        uint id = a.GetSheetId();
        ActivitySheet sheetA = SheetManager.Instance.GetActivitySheet(id);
        uint idb = b.GetSheetId();
        ActivitySheet sheetB = SheetManager.Instance.GetActivitySheet(idb);
        // If either activity sheet is missing, the pair counts as equal, and since List.Sort is
        // not stable, such entries have no guaranteed order.
        if (null != sheetA && null != sheetB && sheetA.GetSortWeight() > sheetB.GetSortWeight())
        {
            return 1;
        }
        else if (null != sheetA && null != sheetB && sheetA.GetSortWeight() < sheetB.GetSortWeight())
        {
            return -1;
        }  
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// 根据SheetId返回数据,没有返回空
    /// </summary>
    /// <param name="sheetId"></param>
    public DbTeamPvE GetActivityBySheetId(uint sheetId)
    {
        // Linear search that reads each entry's current sheet id and returns the first match.
        for (int i = 0; i < mPves.Count; i++)
        {
            if (mPves[i].GetSheetId() == sheetId)
            {
                return mPves[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 多人活动操作成功
    /// </summary>
    /// <param name="sheetId"></param>
    /// <param name="matchingStatus"></param>
    public void OnApplyTeamPvEOK(uint sheetId, bool matchingStatus)
    {
        this.SetMatching(sheetId, matchingStatus);
        // The confirmation message appears only when matching starts, but the event is raised for
        // both start and stop.
        if (matchingStatus)
        {
            MessageCodeMgr.Instance.ShowMessage("APPLY_TEAM_PVE_OK");
        }

        ClientEvent eve = ClientEventManager.Instance.AddEvent(GameEventID.GEApplyTeamPvEOK);
        if (eve != null)
        {
            eve.AddParameter(sheetId);
            eve.AddParameter(matchingStatus);
        }
    }

    public void SetMatching(uint sheetId, bool bMatch)
    {
        // Inserts a new sheet or overwrites the existing flag.
        if (this.mMatchStates.ContainsKey(sheetId))
        {
            this.mMatchStates[sheetId] = bMatch;
        }
        else
        {
            this.mMatchStates.Add(sheetId, bMatch);
        }
    }

    public void CancleAllMatching()
    {
        // Clears without raising any events, unlike Reset.
        this.mMatchStates.Clear();
    }

    public bool IsMatching(uint sheetId)
    {
        // Sheets never set count as not matching.
        if (this.mMatchStates.ContainsKey(sheetId))
        {
            return this.mMatchStates[sheetId];
        }
        return false;
    }

    public bool IsAnyPvEMatching()
    {
        foreach (var pair in this.mMatchStates)
        {
            if (pair.Value == true)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 快速加入
    /// </summary>
    /// <param name="sheetId">活动表ID</param>
    public void SendQuickMatch(uint sheetId)
    {
        LorvoNor.MsgMission.SendQuickTeam(sheetId);
    }

    //就是由加入队伍按钮点击触发的队长进入地图事件的回应,为了防止消息反向，另外取一个通知.
	private void OnQuickJoinTeamNew(ClientEvent eve)
	{
        try
        {
            string activityIDString = string.Empty;
            // Parameter 2 holds the activity id and parameter 0 the character id; non-numeric text
            // makes the conversions throw, which the catch below logs, so the event is ignored.
            eve.GetParameterString(ref activityIDString, 2);

            string charIDString = string.Empty;
            eve.GetParameterString(ref charIDString, 0);
            uint activityID = System.Convert.ToUInt32(activityIDString);
            int charID = System.Convert.ToInt32(charIDString);
            // If the player is below the dungeon's level, IsCanJoinDunegon shows a message, and
            // nothing else happens.
            bool isCanJoin = IsCanJoinDunegon(activityID);
			if(true == isCanJoin)
            {
                {
					int tabId;
					ActivityEntrySheet activity = ActivityManager.Instance.GetActivitySheetContainDungeon(activityID, out tabId);
					// The dungeon must belong to an activity entry that has a sheet id; otherwise
					// the handler stops before matching or opening the panel.
					if (null == activity || null == activity.sheetID)
					{
						return;
					}
					// Unlike the other two handlers, this one starts team matching for the
					// activity instead of joining the friend directly.
					ActivityManager.Instance.MatchTeam(activity, activityID, activity.GetName(), -1, true);

                    int tabIndex = 0;
                    int subType = 0;
                    // The tab and sub-type are looked up from the activity's sheet name and passed
                    // as strings so activity_panel opens at that tab.
                    ActivityManager.Instance.GetActivityTabIndex(ref tabIndex, ref subType, activity.sheetID.Name);
                    List<string> tabIndexStringList = new List<string>();
                    tabIndexStringList.Add(tabIndex.ToString());
                    tabIndexStringList.Add(subType.ToString());

                    GameUIManager.instance.ShowWindow("activity_panel", true, tabIndexStringList);
                }
            }          
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
	}

	private void OnQuickJoinTeam(ClientEvent eve)
	{
        try
        {
            string activityIDString = string.Empty;
            eve.GetParameterString(ref activityIDString, 2);

            string charIDString = string.Empty;
            eve.GetParameterString(ref charIDString, 0);
            uint activityID = System.Convert.ToUInt32(activityIDString);
            int charID = System.Convert.ToInt32(charIDString);
            bool isCanJoin = IsCanJoinDunegon(activityID);
			if(true == isCanJoin)
            {
                {
                    // The join request is sent before the activity entry is checked, so it goes
                    // out even if no panel opens afterward.
                    TeamManager.Instance.SendJoinFriend(charID);
					int activityTabIndex;
					ActivityEntrySheet activity = ActivityManager.Instance.GetActivitySheetContainDungeon(activityID, out activityTabIndex);
					if (null == activity || null == activity.sheetID)
					{
						return;
					}
                    int tabIndex = 0;
                    int subType = 0;
                    ActivityManager.Instance.GetActivityTabIndex(ref tabIndex, ref subType, activity.sheetID.Name);
                    List<string> tabIndexStringList = new List<string>();
                    tabIndexStringList.Add(tabIndex.ToString());
                    tabIndexStringList.Add(subType.ToString());

                    GameUIManager.instance.ShowWindow("activity_panel", true, tabIndexStringList);
                }
            }
           
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
	}

    private void OnQuickJoin(ClientEvent eve)
    {
        try
        {
            string activityIDString = string.Empty;
            eve.GetParameterString(ref activityIDString, 2);

            string charIDString = string.Empty;
            eve.GetParameterString(ref charIDString, 0);
            uint activityID = System.Convert.ToUInt32(activityIDString);
            int charID = System.Convert.ToInt32(charIDString);
            bool isCanJoin = IsCanJoinDunegon(activityID);
			if(true == isCanJoin)
            {
                {
                    // Same steps as OnQuickJoinTeam: join the friend, then open the activity panel
                    // on the activity's tab.
                    TeamManager.Instance.SendJoinFriend(charID);
					int activityTabIndex;
					ActivityEntrySheet activity = ActivityManager.Instance.GetActivitySheetContainDungeon(activityID, out activityTabIndex);
					if (null == activity || null == activity.sheetID)
					{
						return;
					}
                    int tabIndex = 0;
                    int subType = 0;
                    ActivityManager.Instance.GetActivityTabIndex(ref tabIndex, ref subType, activity.sheetID.Name);
                    List<string> tabIndexStringList = new List<string>();
                    tabIndexStringList.Add(tabIndex.ToString());
                    tabIndexStringList.Add(subType.ToString());

                    GameUIManager.instance.ShowWindow("activity_panel", true, tabIndexStringList);
                }
            }
           
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
    }

    /// <summary>
    /// 判断是否可以进入
    /// </summary>
    /// <param name="sheetId"></param>
    /// <returns></returns>
    public bool IsCanJoinActivity(uint sheetId)
    {
        // The as-cast gives null for ids that are not activity sheets, which returns false without
        // a message.
        ActivitySheet sheet = SheetManager.Instance.GetSheetByID(sheetId) as ActivitySheet;
        if (null == sheet)
        {
            return false;
        }
        UserEntity user = EntityManager.Instance.GetUserEntity();
        if (null == user)
        {
            return false;
        }
        // The open level is formatted into the JoinTeamPVE text and shown; a level 30 player
        // facing open level 35 sees the text with 35 and gets false.
        if (user.GetLevelValue() < sheet.GetOpenLevel())
        {
            string message = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("JoinTeamPVE"), sheet.GetOpenLevel());
            MessageCodeMgr.Instance.ShowClauseText(message);
            return false;
        }
        return true;
    }


    /// <summary>
    /// 判断是否可以进入
    /// </summary>
    /// <param name="sheetId"></param>
    /// <returns></returns>
    public bool IsCanJoinDunegon(uint sheetId)
    {
        // Same check as IsCanJoinActivity, but against a dungeon sheet's LevelValue.
        DungeonSheet sheet = SheetManager.Instance.GetSheetByID(sheetId) as DungeonSheet;
        if (null == sheet)
        {
            return false;
        }
        UserEntity user = EntityManager.Instance.GetUserEntity();
        if (null == user)
        {
            return false;
        }
        if (user.GetLevelValue() < sheet.LevelValue)
        {
            string message = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("JoinTeamPVE"), sheet.LevelValue.ToString());
            MessageCodeMgr.Instance.ShowClauseText(message);
            return false;
        }
        return true;
    }
	
	// 2015.7.21 创建时候执行
	public void OnMultiPveOpen( ref BitMemStream impulse )
	{
		if(null == impulse)
		{
			return;
		}
		uint activityId = 0;
		// The message body is a single uint activity id.
		impulse.Serial(ref activityId);

        // Marks the multi-PvE state tip as open for this activity.
        StateTipManager.Instance.ChangeState(true, StateTipType.MultiPveActivity, StateTipStatus.Open, activityId);
	}
	
	// 2015.7.21 结束时候执行
	public void OnMultiPveEnd( ref BitMemStream impulse )
	{
		if(null == impulse)
		{
			return;
		}
		uint activityId = 0;
		impulse.Serial(ref activityId);

		// Turns the tip off by passing false with the same tip type and status as OnMultiPveOpen.
		StateTipManager.Instance.ChangeState(false, StateTipType.MultiPveActivity, StateTipStatus.Open, activityId);
	}
}
