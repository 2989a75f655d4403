using T3GameClient;
using ZenraLix;

/// <summary>
/// Guild meeting activity (start, times, awards, end), filled from the guild's and the dungeon's
/// impulses (IMMORTAL_UNION:RECEIEVE_MEET_TIMES / FLUSH_ENTER_BUTTON, DUNGN:MEET_*). The impulses
/// carry their fields untagged, in the order read here.
/// </summary>
public class GroupMeetManager : Singleton<GroupMeetManager>
{
    // Meeting open, and its activity.
    private bool mMeetOpen = false;
    private uint mMeetActivityId = 0;
    // Meetings the guild may still hold.
    private int mMeetTimes = 0;
    // The enter button of the meeting is shown.
    private bool mShowEnterButton = false;
    // Exp the meeting's last calculation gave.
    private int mMeetExp = 0;

    public void Init()
    {
        Clear();
    }

    public void Clear()
    {
        mMeetOpen = false;
        mMeetActivityId = 0;
        mMeetTimes = 0;
        mShowEnterButton = false;
        mMeetExp = 0;
    }

    /// <summary>
    /// The meeting started: its activity id.
    /// </summary>
    public void OnRecvStart(ref BitMemStream impulse)
    {
        if (impulse == null)
        {
            return;
        }
        impulse.Serial(ref mMeetActivityId);
        mMeetOpen = true;
        mShowEnterButton = true;
    }

    /// <summary>
    /// The meeting ended: its activity id.
    /// </summary>
    public void OnMeetEnd(ref BitMemStream impulse)
    {
        if (impulse == null)
        {
            return;
        }
        uint activityId = 0;
        impulse.Serial(ref activityId);
        mMeetOpen = false;
        mShowEnterButton = false;
        mMeetActivityId = 0;
    }

    /// <summary>
    /// Meetings the guild may still hold.
    /// </summary>
    public void OnReceiveMeetTimes(ref BitMemStream impulse)
    {
        if (impulse == null)
        {
            return;
        }
        impulse.Serial(ref mMeetTimes);
    }

    /// <summary>
    /// Shows or hides the meeting's enter button.
    /// </summary>
    public void FlushMeetButton(ref BitMemStream impulse)
    {
        if (impulse == null)
        {
            return;
        }
        impulse.Serial(ref mShowEnterButton);
    }

    /// <summary>
    /// The meeting's awards: their number, then each item sheet and count; each pops up as a
    /// reward tip.
    /// </summary>
    public void OnRecvAwardInfo(ref BitMemStream impulse)
    {
        if (impulse == null)
        {
            return;
        }
        int count = 0;
        impulse.Serial(ref count);
        for (int i = 0; i < count; i++)
        {
            uint sheetId = 0;
            uint num = 0;
            impulse.Serial(ref sheetId);
            impulse.Serial(ref num);
            RewardTipsManager.GetInstance().AddReward(sheetId, num);
        }
    }

    /// <summary>
    /// The meeting's calculation: the exp it gave.
    /// </summary>
    public void OnMeetCaculate(ref BitMemStream impulse)
    {
        if (impulse == null)
        {
            return;
        }
        impulse.Serial(ref mMeetExp);
    }
}
