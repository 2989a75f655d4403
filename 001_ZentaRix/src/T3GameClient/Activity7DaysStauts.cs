namespace T3GameClient
{
    /// <summary>
    /// Reward state of a seven-days task as the server sends it (PBMsgNewserverActivityStateList.state);
    /// the same numbers as EServerStatus: 0 still running, 1 reached and claimable, 2 claimed.
    /// </summary>
    public enum Activity7DaysStauts
    {
        TAWARD_CANNOT_GET = 0,
        TAWARD_CAN_GET = 1,
        TAWARD_HAS_GOT = 2,
    }
}
