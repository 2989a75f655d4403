using T3GameClient;

/// <summary>
/// Dungeon rush (sweeping dungeons). Holds only what T3MemoryManager calls; the members the
/// rush panels and message handlers use come with them.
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

    public void Reset()
    {
    }

    /// <summary>
    /// Entering a scene drops what the scene before held.
    /// </summary>
    public void ConnectedInScence()
    {
    }
}
