using T3GameClient;
using ZenraLix;

/// <summary>
/// Guild meeting activity (start, times, awards, end), from the guild's and the dungeon's
/// impulses (IMMORTAL_UNION:RECEIEVE_MEET_TIMES / FLUSH_ENTER_BUTTON, DUNGN:MEET_*). No panel
/// shows the meeting's state, times or exp, so nothing of them is kept; its awards pop up as
/// reward tips.
/// </summary>
public class GroupMeetManager : Singleton<GroupMeetManager>
{
    public void Init()
    {
    }

    public void Clear()
    {
    }

    /// <summary>
    /// The meeting started (its activity id).
    /// </summary>
    public void OnRecvStart(ref BitMemStream impulse)
    {
    }

    /// <summary>
    /// The meeting ended (its activity id).
    /// </summary>
    public void OnMeetEnd(ref BitMemStream impulse)
    {
    }

    /// <summary>
    /// Meetings the guild may still hold.
    /// </summary>
    public void OnReceiveMeetTimes(ref BitMemStream impulse)
    {
    }

    /// <summary>
    /// Shows or hides the meeting's enter button.
    /// </summary>
    public void FlushMeetButton(ref BitMemStream impulse)
    {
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
            uint quantity = 0;
            impulse.Serial(ref sheetId);
            impulse.Serial(ref quantity);
            RewardTipsManager.GetInstance().AddReward(sheetId, quantity);
        }
    }

    /// <summary>
    /// The meeting's calculation (the exp it gave).
    /// </summary>
    public void OnMeetCaculate(ref BitMemStream impulse)
    {
    }
}
