namespace LorvoNor
{
    /// <summary>
    /// 转职消息: the handler of the job change message group.
    /// GameClient registers it with the other handlers; nothing in the client handles or sends a
    /// message of this group, so it adds no handler.
    /// </summary>
    public class MsgChangeJob : MsgSuperFather
    {
        public override void RegisterMessageHandler()
        {
        }
    }
}
