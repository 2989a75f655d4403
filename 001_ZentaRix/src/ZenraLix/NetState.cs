namespace ZenraLix
{
    /// <summary>
    /// State of a server connection. The disconnect states come after State_ClientClose and
    /// State_Disonnected, so a check such as "state > State_ClientClose" finds a connection that
    /// has already been closed.
    /// </summary>
    public enum NetState
    {
        NS_Null,
        State_Unknown,
        State_Initialized,
        State_Connected,
        State_ConnectFailed,
        State_ClientClose,
        State_Disonnected,
        State_DisconTimeout,
        State_DisconRecvErr1,
        State_DisconRecvErr2,
        State_DisconSendErr1,
    }
}
