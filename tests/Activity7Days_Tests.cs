using System.Collections.Generic;
using T3GameClient;
using Xunit;
using ZentaRix;

// The new-server seven-days activity as the game drives it: the server's state notice fills the
// tasks of each day, the red dot counts the rewards waiting on the days reached, and the
// activity closes after the seventh day.
[Collection("Engine, own setup")]
public class Activity7Days_Tests
{
    private static PBMsgNewserverActivityStateList Task(int day, int id, Activity7DaysStauts state, int cur, int max)
    {
        PBMsgNewserverActivityStateList s = new PBMsgNewserverActivityStateList();
        s.days = day;
        s.id = id;
        s.state = (int)state;
        s.cur = cur;
        s.max = max;
        return s;
    }

    [Fact]
    public void StateNoticeFillsDaysAndCountsWaitingRewards()
    {
        Activity7DaysManager manager = Singleton<Activity7DaysManager>.GetInstance();
        manager.Init();
        manager.AddTask(3, 31, Activity7DaysManager.Activity7DaysDataType.Arena, null, "arena top 10");

        PBMsgNewserverActivityStateNotice notice = new PBMsgNewserverActivityStateNotice();
        notice.day = 2;
        notice.state_list.Add(Task(1, 11, Activity7DaysStauts.TAWARD_CAN_GET, 5, 5));
        notice.state_list.Add(Task(1, 12, Activity7DaysStauts.TAWARD_HAS_GOT, 3, 3));
        notice.state_list.Add(Task(2, 21, Activity7DaysStauts.TAWARD_CAN_GET, 1, 1));
        notice.state_list.Add(Task(2, 22, Activity7DaysStauts.TAWARD_CANNOT_GET, 1, 4));
        notice.state_list.Add(Task(3, 31, Activity7DaysStauts.TAWARD_CAN_GET, 1, 1)); // day not reached yet
        manager.OnActivityStateNotice(notice);

        Assert.Equal(2, manager.mNewserverActivityDay);
        List<Activity7DaysData> day2 = manager.GetActivity7DaysData(2);
        Assert.Equal(2, day2.Count);
        Assert.Equal(1, day2[1].mCur);
        Assert.Equal(4, day2[1].mMax);
        Assert.Equal("1/4", string.Format(manager.GetTaskProgressFormat(), day2[1].mCur, day2[1].mMax));
        Activity7DaysData arena = manager.FindTask(3, 31);
        Assert.Equal(Activity7DaysManager.Activity7DaysDataType.Arena, arena.mType);
        Assert.Equal((int)Activity7DaysStauts.TAWARD_CAN_GET, arena.GetServerStatus());
        Assert.Empty(manager.GetActivity7DaysData(5));
        Assert.Equal(2u, manager.GetNewServerActivityDotNum());
        Assert.False(manager.IsActivityClose());

        // Day 1's reward taken: the server reports it claimed.
        PBMsgNewserverActivityStateNotice taken = new PBMsgNewserverActivityStateNotice();
        taken.state_list.Add(Task(1, 11, Activity7DaysStauts.TAWARD_HAS_GOT, 5, 5));
        manager.OnActivityStateNotice(taken);
        Assert.Equal(2, manager.mNewserverActivityDay);
        Assert.Equal(1u, manager.GetNewServerActivityDotNum());

        // Eighth day: the activity is over, no red dot.
        PBMsgNewserverActivityStateNotice over = new PBMsgNewserverActivityStateNotice();
        over.day = 8;
        manager.OnActivityStateNotice(over);
        Assert.True(manager.IsActivityClose());
        Assert.Equal(0u, manager.GetNewServerActivityDotNum());

        manager.ClearSysData();
        Assert.Equal(0, manager.mNewserverActivityDay);
        Assert.Empty(manager.GetActivity7DaysData(2));
    }
}
