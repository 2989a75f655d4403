namespace T3GameClient
{
    /// <summary>
    /// Entry of FriendManager's mCurObj list; no caller reads a member of it.
    /// </summary>
    public class friendItem
    {
    }
}
