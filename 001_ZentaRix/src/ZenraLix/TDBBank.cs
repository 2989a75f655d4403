namespace ZenraLix
{
    /// <summary>
    /// The banks of the client database, in the order of DbBranch.DBBankNames: player, guild and
    /// outpost. BankCount (3, the "&lt;NB&gt;" name) counts them and marks a leaf with no bank.
    /// </summary>
    public enum TDBBank
    {
        PLR = 0,
        GUILD = 1,
        OUTPOST = 2,
        BankCount = 3,
    }
}
