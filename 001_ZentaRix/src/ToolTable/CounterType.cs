namespace ToolTable
{
    /// <summary>
    /// Counter types as the ints that ActivityEntrySheet.GetCounterType returns.
    /// </summary>
    public static class CounterType
    {
        public const int CTDuildBoss = (int)T3GameClient.ECounterType.counter_guild_boss;
    }
}
