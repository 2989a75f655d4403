/*
 * Singleton that holds the activity chosen for display, so one caller can store a DbActivity,
 * DbTeamPvE and ActivitySheet and another can read them back. GetActivityType takes the type from
 * the stored DbActivity and gives Unknown when none is set. The separate actType value is set and
 * read on its own.
 */
using BellaZo;
using T3GameClient;
using Common;

class ActivityInfoManager : Singleton<ActivityInfoManager>
{
    DbActivity mShowDbActivity;
    DbTeamPvE mDbTeamPvE;
    ActivitySheet mActivitySheet;
    Common.EActivityType actType = Common.EActivityType.Multi;

    public void Init()
    {
        Clear();
    }
    public Common.EActivityType GetActivityType()
    {
        if (mShowDbActivity == null)
            return Common.EActivityType.Unknown;

        return mShowDbActivity.GetActType();
    }

    /// <summary>
    /// Resets the three stored objects but keeps actType as last set; actType starts as Multi.
    /// </summary>
    public void Clear()
    {
        mShowDbActivity = null;
        mDbTeamPvE = null;
        mActivitySheet = null;
    }

    public void SetNewActivityType(Common.EActivityType type)
    {
        actType = type;
    }

    public Common.EActivityType GetNewActivityType()
    {
        return actType;
    }

    public void SetShowDbActivity(DbActivity dbActivity)
    {
        mShowDbActivity = dbActivity;
    }

    public DbActivity GetShowDbActivity()
    {
        return mShowDbActivity;
    }

    public void SetShowDbTeamPvE(DbTeamPvE dbTeamPvE)
    {
        mDbTeamPvE = dbTeamPvE;
    }

    public DbTeamPvE GetShowDbTeamPvE()
    {
        return mDbTeamPvE;
    }

    public void SetShowFeatureSheet(ActivitySheet activitySheet)
    {
        mActivitySheet = activitySheet;
    }

    public ActivitySheet GetShowFeatureSheet()
    {
        return mActivitySheet;
    }
}
