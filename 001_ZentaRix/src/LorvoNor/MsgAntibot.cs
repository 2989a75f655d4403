namespace LorvoNor
{
    /// <summary>
    /// 反外挂消息: the handler of the anti-bot message group.
    /// GameClient registers it with the other handlers; nothing in the client handles or sends a
    /// message of this group, so it adds no handler.
    /// </summary>
    public class MsgAntibot : MsgSuperFather
    {
        public override void RegisterMessageHandler()
        {
        }
    }
}
