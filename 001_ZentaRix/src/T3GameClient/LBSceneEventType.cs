namespace T3GameClient
{
    /// <summary>
    /// Step of the login scene that is reported while it runs (server list, update control).
    /// </summary>
    public enum LBSceneEventType
    {
        LOAD_SERVERLIST_START = 0,
        LOAD_UPDATECONTROL_START,
    }
}
