using ZenraLix;
using ZentaRix;

namespace LorvoNor
{
    /// <summary>
    /// Client-side reports to the server. mOutMsg is the one outgoing buffer that the impulse
    /// senders of every handler share: each sender resets it, writes its impulse and pushes it.
    /// </summary>
    public class MsgClient : MsgSuperFather
    {
        public static BitMemStream mOutMsg = new BitMemStream(false);

        /// <summary>
        /// The client only reports; it handles no incoming message here.
        /// </summary>
        public override void RegisterMessageHandler()
        {
        }

        /// <summary>
        /// Tells the server the role has finished loading in the new scene.
        /// </summary>
        public static void LoadNewSceneComplete()
        {
            SendToServer(EDalrotecMessageId.MSG_ClientLoadRoleOK_Report, new PBMsgClientLoadRoleOKReport());
        }

        /// <summary>
        /// Reports the map and the position where the client found itself blocked.
        /// </summary>
        public static void SendClientInBlockReport(int mapId, int x, int y, int z)
        {
            PBMsgClientInBlockReport report = new PBMsgClientInBlockReport();
            report.map_id = mapId;
            report.x = x;
            report.y = y;
            report.z = z;
            SendToServer(EDalrotecMessageId.MSG_ClientInBlock_Report, report);
        }

        /// <summary>
        /// Asks the server to delete every role of the account.
        /// </summary>
        public static void SenDelAllRoleRequest()
        {
            SendToServer(EDalrotecMessageId.MSG_DeleteAllRole_Request, new PBDeleteAllRoleRequest());
        }
    }
}
