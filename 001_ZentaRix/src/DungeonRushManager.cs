using Common;
using T3GameClient;
using ZenraLix;

/// <summary>
/// Dungeon rush (sweeping dungeons): the DUNGN:DUNGEON_RUSH_INFO impulse, which has the layout
/// of the rush request: an info type byte, then the dungeon's sheet id and a count. No panel
/// shows the rush tasks, so nothing of them is kept; each answer refreshes the dungeon counts.
/// </summary>
public class DungeonRushManager : Singleton<DungeonRushManager>
{
    /// <summary>
    /// One item got from a rush: its sheet and its count (shown as the number).
    /// </summary>
    public struct SLootItem
    {
        public uint sheetId;
        public int quality;
    }

    /// <summary>
    /// Nothing of the rush is kept, so there is nothing to clear.
    /// </summary>
    public void Reset()
    {
    }

    /// <summary>
    /// Entering a scene drops what the scene before held; the rush holds nothing of a scene.
    /// </summary>
    public void ConnectedInScence()
    {
    }

    /// <summary>
    /// The rush info after its type byte: the sheet id and the count are read past.
    /// </summary>
    public void OnImpulseDungeonRushInfo(TDungeonRushInfoType infoType, ref BitMemStream impulse)
    {
        if (impulse == null)
        {
            return;
        }
        uint sheetId = 0;
        int count = 0;
        impulse.Serial(ref sheetId);
        impulse.Serial(ref count);
        ClientEventManager.GetInstance().AddEvent(GameEventID.GERefreshDungeonNum);
    }
}
