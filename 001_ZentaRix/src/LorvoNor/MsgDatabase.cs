namespace LorvoNor
{
    /// <summary>
    /// 数据库消息: the handler of the database message group.
    /// GameClient registers it with the other handlers; nothing in the client handles or sends a
    /// message of this group, so it adds no handler.
    /// </summary>
    public class MsgDatabase : MsgSuperFather
    {
        public override void RegisterMessageHandler()
        {
        }
    }
}
