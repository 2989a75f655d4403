/*
 * Loads the activity enroll XML into three lists (tabs, team-activity sheet names and enrollable
 * activity items) and ranks the items for a recommendation list. Init registers
 * LoadActivityEnrollConfig and Clear with ConfigLoaderManager under eCActivityEnroll. Each load
 * clears everything, parses the elements, then calls GenerateSortList to wrap every item in an
 * ActivityItemWeight. GetActivityEnrollList recomputes each wrapper's weight from the activity
 * sheet and the player's team PvE run counts, then sorts ascending. IsTeamActivity and
 * IsShowCallFriendUI resolve stored sheet names to IDs through SheetManager on each call.
 */
using System.Collections.Generic;
using BellaZo;
using T3GameClient;
using Common;
using System;
using System.Xml;
using System.IO;

public class ActivityEnrollTab
{
    string mActivityTabName;
	int mActivityTabType;

    public string ActivityTabName { get { return mActivityTabName; } set { mActivityTabName = value; } }
	public int ActivityTabType{ get{ return mActivityTabType;} set{mActivityTabType = value;} }
}

public class TeamActivityItem
{
	string mTeamActivitySheet = string.Empty;
	public string TeamActivitySheet { get { return mTeamActivitySheet; } set { mTeamActivitySheet = value; } }
}

public class ActivityEnrollItem
{
    string mActivityId;
    string mActivityType;
    string mActivityIcon;
    int mWeight;

    public string ActivityId { get { return mActivityId; } set { mActivityId = value; } }
    public string ActivityType { get { return mActivityType; } set { mActivityType = value; } }
    public string ActivityIcon { get { return mActivityIcon; } set { mActivityIcon = value; } }
    public int Weight { get { return mWeight; } set { mWeight = value; } }
}

/// <summary>
/// Sortable wrapper around an enroll item. mWeight is the adjusted value that ChangeWeight
/// rewrites, and it is kept apart from the item's base Weight, so each recomputation starts again
/// from the configured value.
/// </summary>
public class ActivityItemWeight : IComparable
{
    public ActivityEnrollItem mItem;
    public int mWeight;

    /// <summary>
    /// Orders by mWeight ascending, so List.Sort puts the smallest adjusted weight first. An
    /// argument that is not an ActivityItemWeight, including null, compares as greater than this
    /// one.
    /// </summary>
    public int CompareTo(object obj)
    {
        try
        {
            ActivityItemWeight itemWeight = obj as ActivityItemWeight;
            if (itemWeight == null)
                return -1;

            if (mWeight < itemWeight.mWeight)
                return -1;
            else if (mWeight == itemWeight.mWeight)
                return 0;
            else
                return 1;

        }
        catch (System.Exception e)
        {
            throw new System.Exception(e.Message);
        }
    }
}
public class ActivityEnrollManager : Singleton<ActivityEnrollManager> 
{
    /// <summary>
    /// Multipliers used by ChangeWeight: TIMES_RATIO when the run count is full, DATA_TATIO when
    /// today is not an open weekday.
    /// </summary>
    const int TIMES_RATIO = 1000;
    const int DATA_TATIO = 100;

    /// <summary>
    /// Raw items in file order; the wrappers in activitySortList reference these same objects.
    /// </summary>
    List<ActivityEnrollItem> activityItemList = new List<ActivityEnrollItem>();

    List<TeamActivityItem> teamActivityList = new List<TeamActivityItem>(2);

	List<ActivityEnrollTab> activityTabList = new List<ActivityEnrollTab>(2);
	
    List<ActivityItemWeight> activitySortList = new List<ActivityItemWeight>();

    public void Init()
    {
        ConfigLoaderManager.GetInstance().AddLoadConfigFunction(EConfigID.eCActivityEnroll, "activity_enroll_config", LoadActivityEnrollConfig, Clear);
    }

    void LoadActivityEnrollConfig(string activityEnrollConfig)
    {
		// Clearing first means a null or empty config string leaves every list empty instead of
		// keeping the previous load.
		Clear ();
        if (string.IsNullOrEmpty(activityEnrollConfig))
            return;

        using (XmlReader reader = XmlReader.Create(new StringReader(activityEnrollConfig)))
        {
			if(reader == null)
				return;
            if (activityItemList != null)
                activityItemList.Clear();

	        if (teamActivityList != null)
				teamActivityList.Clear();
			if(activityTabList != null)
				activityTabList.Clear();
            ActivityEnrollItem item = null;
			ActivityEnrollTab itemTab = null;
			TeamActivityItem teamActivityItem = null;
            // The three element checks run in turn on the same node. MoveToContent skips
            // whitespace, comments and declarations, and it does not move off an element, so all
            // three checks see the same element name.
            while(reader.Read())
            {
				if (reader.MoveToContent()== XmlNodeType.Element && reader.Name== "activitytab")
                {
                    itemTab = new ActivityEnrollTab();
                    // A tab is added even when it has no attributes; a missing or unparsable
                    // enrolltype leaves ActivityTabType at 0.
                    if (reader.HasAttributes)
                    {
						if (reader.GetAttribute("enrollname") != null)
							itemTab.ActivityTabName = reader.GetAttribute("enrollname");
						
						if (reader.GetAttribute("enrolltype") != null)
						{
							string strActiveTabType = reader.GetAttribute("enrolltype");
							int iActiveTabType = 0;
							if (!int.TryParse(strActiveTabType, out iActiveTabType))
							{
								DebugLog.LogError("ActivityTabType can't parse Int32! Value = " + strActiveTabType);
							}
							else
							{
								itemTab.ActivityTabType = iActiveTabType;
							}
						}
						
                    }
					activityTabList.Add(itemTab);
                }
				
				
				if (reader.MoveToContent()== XmlNodeType.Element && reader.Name== "teamactivity")
                {
					teamActivityItem = new TeamActivityItem();
                    // A teamactivity element without sheet_id still adds an entry, and its sheet
                    // name stays empty.
                    if (reader.HasAttributes && reader.GetAttribute("sheet_id") != null)
                    {
						teamActivityItem.TeamActivitySheet = reader.GetAttribute("sheet_id");
                    }
					teamActivityList.Add(teamActivityItem);
                }

                if (reader.MoveToContent() == XmlNodeType.Element && reader.Name == "activityitem")
                {
                    item = new ActivityEnrollItem();
                    // Every activityitem element adds an entry. Missing attributes leave
                    // ActivityId, ActivityType and ActivityIcon null. A non-numeric weight such as
                    // "high" logs an error and leaves Weight at 0.
                    if(reader.HasAttributes)
                    {
                        if(reader.GetAttribute("sheet_id") != null)
                        {
                            item.ActivityId= reader.GetAttribute("sheet_id");
                        }

                        if(reader.GetAttribute("activity_type") != null)
                        {
                            item.ActivityType = reader.GetAttribute("activity_type");
                        }

                        if(reader.GetAttribute("activity_icon") != null)
                        {
                            item.ActivityIcon = reader.GetAttribute("activity_icon");
                        }

                        if(reader.GetAttribute("weight") != null)
                        {
                            string strWeight = reader.GetAttribute("weight");
                            int weight = 0;
                            if(!int.TryParse(strWeight,out weight))
                            {
                                DebugLog.LogError("string Convert to Int32 faild!");
                            }
                            else
                            {
                                item.Weight = weight;
                            }
                        }
                    }
                    activityItemList.Add(item);
                }

             
              }
              // Runs only after every item is parsed, so the sort list covers the whole
              // activityItemList.
              GenerateSortList();
			  reader.Close();
        }
    }

    /// <summary>
    /// Returns the manager's own list, sorted in place, so callers share it and see later reorders.
    /// Weights are recomputed on every call, so the order follows the current day and run counts.
    /// </summary>
    public List<ActivityItemWeight> GetActivityEnrollList()
    {
        if (activitySortList == null)
            return null;
        int nCount = activitySortList.Count;

        ActivityItemWeight itemWeight = null;
        for(int i = 0; i < nCount;++i)
        {
            itemWeight = activitySortList[i];
            if(itemWeight == null)
            {
                continue;
            }

            ChangeWeight(ref itemWeight);
        }

        activitySortList.Sort();

        return activitySortList;
    }

	
	public List<ActivityEnrollTab> GetEnrollTabList()
	{
		if(activityTabList != null)
		{
			return activityTabList;
		}
		return null;
	}

    public bool IsTeamActivity(uint sheetId)
    {
        if (teamActivityList == null || teamActivityList.Count <= 0)
        {
            return false;
        }
        TeamActivityItem tmp = null;
		// The first resolved ID that equals sheetId returns true; an empty list gives false.
		for(int i = teamActivityList.Count, j=0; j< i; ++j)
        {
            tmp = teamActivityList[j];
            if (tmp == null)
            {
                continue;
            }
            uint id = SheetManager.GetInstance().GetSheetIDByName(tmp.TeamActivitySheet);
            if (id == sheetId)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Matches against the sheet_id values of the activityitem entries, not against the
    /// teamactivity list.
    /// </summary>
    public bool IsShowCallFriendUI(uint sheetId) 
    {
        if (activityItemList == null)
        {
            return false;
        }
        ActivityEnrollItem tmp = null;
		for(int i = activityItemList.Count, j=0; j< i; ++j)
		{			
            tmp = activityItemList[j];
			
            if (tmp == null)
			{
                continue;
			}
			
            uint id = SheetManager.GetInstance().GetSheetIDByName(tmp.ActivityId);
			
            if (id == sheetId)
            {
                return true;
            }
        }
        return false;
    }

    public void Clear()
    {
        if (activityItemList != null)
            activityItemList.Clear();

        if (teamActivityList != null)
            teamActivityList.Clear();

		if(activityTabList != null)
			activityTabList.Clear();
		
		if(activitySortList != null)
            activitySortList.Clear();
    }

    /// <summary>
    /// Rebuilds activitySortList with each wrapper set to its item's base Weight, skipping null
    /// items. Returns false and leaves the list empty when there are no items.
    /// </summary>
    public bool GenerateSortList()
    {
        if(activitySortList == null)
            activitySortList = new List<ActivityItemWeight>();
        else
            activitySortList.Clear();

        if(activityItemList == null || activityItemList.Count <= 0)
        {
            return false;
        }

        int nCount = activityItemList.Count;

        ActivityItemWeight itemWeight = null;
        ActivityEnrollItem tmpItem = null;

        for(int i = 0;i < nCount; ++i)
        {
            tmpItem = activityItemList[i];

            if(tmpItem == null)
            {
                continue;
            }

            itemWeight = new ActivityItemWeight();
            itemWeight.mItem = tmpItem;
            itemWeight.mWeight = tmpItem.Weight;

            activitySortList.Add(itemWeight);
        }

        return true;
    }

    /// <summary>
    /// The week check runs after the times check and overwrites it. With base 5: full runs alone
    /// give 5000, an off day alone gives 500, both give 500, neither gives 5. A name that does not
    /// resolve to an ActivitySheet fails both checks, so the base weight is used. A missing item or
    /// ActivityId returns false and leaves the weight unchanged.
    /// </summary>
    bool ChangeWeight(ref ActivityItemWeight tmpItemWeight)
    {
        if(tmpItemWeight == null || tmpItemWeight.mItem == null)
        {
            return false;
        }

        bool bIsFitTimes = false;
        bool bIsFitWeek = false;

        if (string.IsNullOrEmpty(tmpItemWeight.mItem.ActivityId))
        {
            return false;
        }

        ActivitySheet tmpActivitySheet = SheetManager.GetInstance().GetSheetByName(tmpItemWeight.mItem.ActivityId) as ActivitySheet;
        
        bIsFitTimes = IsFitTimes(tmpActivitySheet);
        if (bIsFitTimes)
        {
            tmpItemWeight.mWeight = tmpItemWeight.mItem.Weight*TIMES_RATIO;
        }

        bIsFitWeek = IsFitWeek(tmpActivitySheet);
        if (bIsFitWeek)
        {
            tmpItemWeight.mWeight = tmpItemWeight.mItem.Weight*DATA_TATIO;
        }

        if(!bIsFitWeek && !bIsFitTimes)
        {
            tmpItemWeight.mWeight = tmpItemWeight.mItem.Weight;
        }
        
        return true;
    }

    /// <summary>
    /// True when today is not one of the sheet's open weekdays, compared as DayOfWeek ints from
    /// Sunday 0 to Saturday 6. A null sheet or an empty or null open-day list gives false.
    /// </summary>
    bool IsFitWeek(ActivitySheet sheet)
    {
        if (sheet == null)
            return false;

        DateTime dt = DateTime.Now;
        int iWeek = (int)dt.DayOfWeek;

        List<int> openWeekDay = sheet.GetOpenWeekDay();
        if (openWeekDay == null || openWeekDay.Count <= 0)
            return false;

		for(int i = openWeekDay.Count, j = 0; j < i; ++j)
        {
            if (iWeek == openWeekDay[j])
            {
                return false; //开放日不显示在推荐
            }
        }

        return true;
    }

    /// <summary>
    /// True when the team PvE record for this sheet's ID shows runs at or above the maximum, for
    /// example 3 of 3. No record, or no sheet ID, gives false.
    /// </summary>
    bool IsFitTimes(ActivitySheet sheet)
    {
        if(sheet == null || sheet.sheetID == null)
        {
            return false;
        }

        DbTeamPvE dbActivity = TeamPvEManager.GetInstance().GetActivityBySheetId(sheet.sheetID.ID);
        if(dbActivity != null)
        {
            if (dbActivity.GetTimes() >= dbActivity.GetMaxTimes())
            {
                return true; //次数已满的显示到推荐
            }
            else
            {
                return false;
            }
        }
        return false;
    }
}
