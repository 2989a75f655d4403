namespace T3GameClient
{
    /// <summary>
    /// One side's result of a PvP (arena) fight as the summary window shows it: won or lost, the
    /// player's name, level, camp, battle score and data set id, and the honour and PvP score gained.
    /// </summary>
    public class DungeonPvPStatics
    {
        public bool mIsVictor;
        public int mPlayerBattleScore;
        public uint mPlayerDataSetId;
        public int mPvPHonor;
        public int mPvPScore;
        public int mPlayerLevel;
        public string mPlayerName = string.Empty;
        public int mPlayerCamp;

        public void Clear()
        {
            mIsVictor = false;
            mPlayerBattleScore = 0;
            mPlayerDataSetId = 0;
            mPvPHonor = 0;
            mPvPScore = 0;
            mPlayerLevel = 0;
            mPlayerName = string.Empty;
            mPlayerCamp = 0;
        }
    }
}
