namespace Common
{
    /// <summary>
    /// Why the team cannot enter the dungeon yet.
    /// </summary>
    public enum VerificationResut
    {
        VR_NotInMainCity = 1,
        VR_NotInBianjing = 2,
        VR_WaitEnter = 3,
    }
}
