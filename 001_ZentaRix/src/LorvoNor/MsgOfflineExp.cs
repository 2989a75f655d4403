namespace LorvoNor
{
    /// <summary>
    /// 离线经验消息: the handler of the offline experience message group.
    /// GameClient registers it with the other handlers; nothing in the client handles or sends a
    /// message of this group, so it adds no handler.
    /// </summary>
    public class MsgOfflineExp : MsgSuperFather
    {
        public override void RegisterMessageHandler()
        {
        }
    }
}
