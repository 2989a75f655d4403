namespace ZenraLix
{
    /// <summary>
    /// The connection NetManager is built on: a Connection, whose Recv reads the socket.
    /// </summary>
    public class ThreadReviceConnection : Connection
    {
    }
}
