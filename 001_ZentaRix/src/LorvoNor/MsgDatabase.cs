using T3GameClient;
using ZenraLix;

namespace LorvoNor
{
    /// <summary>
    /// 数据库消息: the handler of the database message group: the server's updates of the
    /// player's bank of the client database, handed to DBRoot, whose observers pass them on.
    /// </summary>
    public class MsgDatabase : MsgSuperFather
    {
        public override void RegisterMessageHandler()
        {
            // No line of the client names this message; the shipped msg tree calls it DATABASE:UPDATE_PLR.
            AddMessageHandler("DATABASE:UPDATE_PLR", ImpulseUpdatePlayerDatabase);
        }

        /// <summary>
        /// The server's game cycle, then the changes of the player's bank (DBRoot.ReadDelta).
        /// </summary>
        static void ImpulseUpdatePlayerDatabase(ref BitMemStream msgin)
        {
            uint gc = 0;
            msgin.Serial(ref gc);
            Singleton<DBRoot>.GetInstance().ReadDelta(gc, ref msgin, TDBBank.PLR);
        }
    }
}
