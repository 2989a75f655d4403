namespace LorvoNor
{
    /// <summary>
    /// Niuer run activity messages.
    /// GameClient registers it with the other handlers; nothing in the client handles or sends a
    /// message of this group, so it adds no handler.
    /// </summary>
    public class MsgNiuerRun : MsgSuperFather
    {
        public override void RegisterMessageHandler()
        {
        }
    }
}
