namespace LorvoNor
{
    /// <summary>
    /// 角色消息: the handler of the actor message group.
    /// GameClient registers it with the other handlers; nothing in the client handles or sends a
    /// message of this group, so it adds no handler.
    /// </summary>
    public class MsgActor : MsgSuperFather
    {
        public override void RegisterMessageHandler()
        {
        }
    }
}
