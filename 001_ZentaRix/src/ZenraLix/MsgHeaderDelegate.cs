namespace ZenraLix
{
    /// <summary>
    /// Handler of one incoming message: it reads its fields from the stream, which stands just past
    /// the message header.
    /// </summary>
    public delegate void MsgHeaderDelegate(ref BitMemStream msgin);
}
