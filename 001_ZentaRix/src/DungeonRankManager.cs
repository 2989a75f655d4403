using System.Collections.Generic;
using T3GameClient;
using ZenraLix;

/// <summary>
/// Rankings of a dungeon's fastest clears, as the DUNGN:DUN_RANK_INFO impulse answers the rank
/// request (DUNGN:DUN_RANK, sent with the dungeon's sheet id): the sheet id, the number of
/// entries, then each player's name and clear time.
/// </summary>
public class DungeonRankManager : Singleton<DungeonRankManager>
{
    /// <summary>
    /// One place of the ranking.
    /// </summary>
    public class RankEntry
    {
        public string PlayerName = string.Empty;
        public int UsedTime = 0;
    }

    // Dungeon sheet id -> its ranking, best first.
    private Dictionary<uint, List<RankEntry>> mRankMap = new Dictionary<uint, List<RankEntry>>();

    public void OnImpulseDunRankInfo(ref BitMemStream impulse)
    {
        if (impulse == null)
        {
            return;
        }
        uint sheetId = 0;
        int count = 0;
        impulse.Serial(ref sheetId);
        impulse.Serial(ref count);
        List<RankEntry> ranks = new List<RankEntry>();
        for (int i = 0; i < count; i++)
        {
            RankEntry entry = new RankEntry();
            impulse.Serial(ref entry.PlayerName);
            impulse.Serial(ref entry.UsedTime);
            ranks.Add(entry);
        }
        mRankMap[sheetId] = ranks;
    }
}
