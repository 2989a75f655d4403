using ZentaRix;

namespace LorvoNor
{
    /// <summary>
    /// Commands to the server (MSG_DoCmd_Request): the GM console's server commands, and the
    /// report that a client function has just opened.
    /// </summary>
    public class MsgDebug : MsgSuperFather
    {
        public override void RegisterMessageHandler()
        {
        }

        /// <summary>
        /// A GM command for the server sendTo (e.g. "EGS"): parameters are the server, the command
        /// name, whether it acts on an entity ("1"/"0") and the command's own parameter.
        /// </summary>
        public static void command2Server(bool addEntity, string sendTo, string sendName, string commandParam)
        {
            PBMsgDoCmdRequest pb = new PBMsgDoCmdRequest();
            pb.cmd_type = PBCmdType.enPBCmdType_RawMessage;
            pb.parameters.Add(sendTo ?? string.Empty);
            pb.parameters.Add(sendName ?? string.Empty);
            pb.parameters.Add(addEntity ? "1" : "0");
            pb.parameters.Add(commandParam ?? string.Empty);
            SendToServer(EDalrotecMessageId.MSG_DoCmd_Request, pb);
        }

        /// <summary>
        /// Tells the server that the client function (window) has just opened.
        /// </summary>
        public static void openFunc(Common.Window window)
        {
            PBMsgDoCmdRequest pb = new PBMsgDoCmdRequest();
            pb.cmd_type = PBCmdType.enPBCmdType_OpenUI;
            pb.parameters.Add(window.ToString());
            SendToServer(EDalrotecMessageId.MSG_DoCmd_Request, pb);
        }
    }
}
