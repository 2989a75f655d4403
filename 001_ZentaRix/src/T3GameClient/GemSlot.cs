namespace T3GameClient
{
    /// <summary>
    /// State of one gem slot (row Type, column Index of GemSlotManager's matrix) as the server
    /// reports it: whether it is open or can be unlocked, the gem sheet set in it and its battle
    /// score.
    /// </summary>
    public class GemSlot
    {
        public uint Type;
        public uint Index;
        public bool Enable;
        public bool UnLockable;
        public uint Sheetid;
        public int GemBattleScore;
    }
}
