namespace T3GameClient
{
    /// <summary>
    /// Result of a spawn step: success, or the NPC's assets could not be loaded.
    /// </summary>
    public enum FuncRetCode
    {
        SUCCESS = 0,
        NPC_LOAD_ASSET_ERROR,
    }
}
