namespace Src
{
    /// <summary>
    /// Values of GameSetting.Platform. The other files compare it with 0 for the PC build.
    /// </summary>
    public static class eDefine
    {
        public const int PC = 0;
    }
}
