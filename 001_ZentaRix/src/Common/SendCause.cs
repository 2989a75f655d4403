namespace Common
{
    /// <summary>
    /// Why a position is sent to the server.
    /// </summary>
    public enum SendCause
    {
        Move,
        Stop,
        Attack,
        PosTeleport,
    }
}
