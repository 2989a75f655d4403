namespace Common
{
    /// <summary>
    /// Result of a challenge (PK) between two players, as PBMsgPlayerPKResultNotice.result gives it
    /// (PvPManager.OnPkPlayerResult(isWin)): 0 lost, 1 won; a tie takes the next number.
    /// </summary>
    public enum PvPResult
    {
        Loss = 0,
        Win = 1,
        Tie = 2,
    }
}
