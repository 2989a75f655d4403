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
        /// Sends a talk text (a FBTALK clause) to the dungeon instance instId. Goes out only when
        /// the message table knows the name.
        /// </summary>
        public static void FBTalk(uint instId, ref string text)
        {
            mOutMsg.Reset();
            BitMemStream outMsg = mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("DUNGN:FB_TALK", ref outMsg))
            {
                outMsg.Serial(ref instId);
                outMsg.SerialUnicodeString(ref text);
                PushToServer(outMsg, false);
            }
        }

        /// <summary>
        /// Asks the server to start the running dungeon (its AI): the dungeon start request.
        /// </summary>
        public static void RequestFbStart()
        {
            MsgDungeon.SendActivateAI();
        }

        /// <summary>
        /// Tells the server that a platform purchase has finished. Goes out only when the message
        /// table knows the name.
        /// </summary>
        public static void DoBuyNotify()
        {
            mOutMsg.Reset();
            BitMemStream outMsg = mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("USER:BUY_NOTIFY", ref outMsg))
            {
                PushToServer(outMsg, false);
            }
        }

        /// <summary>
        /// Asks the login server (LoginCfg.RandomNameURL on the active login address) for count
        /// random role names of the given sex. The answer is a JSON array of names, which
        /// GameClient keeps for the role creation; an empty or broken answer keeps none.
        /// </summary>
        public static void GetRandomRoleNameByHttp(int sex, int count)
        {
            string host = T3GameClient.Singleton<T3GameClient.ServiceManager>.GetInstance().ActiveLoginAddr;
            string url = string.Format(xyjClient.LoginCfg.RandomNameURL, host) + string.Format("?sex={0}&count={1}", sex, count);
            int timeout = xyjClient.Setting.NetConfig != null ? xyjClient.Setting.NetConfig.HttpCheckTimeout : RandomNameTimeout;
            HttpAccessorManager.GetInstance().StartRequestGet(url, delegate(string response)
            {
                System.Collections.Generic.List<string> names = null;
                try
                {
                    names = LitJson.JsonMapper.ToObject<System.Collections.Generic.List<string>>(response);
                }
                catch (System.Exception e)
                {
                    UnityEngine.Debug.LogWarning("random role names: " + e.Message);
                }
                if (names != null)
                {
                    T3GameClient.GameClient.GetInstance().SerialRandomRoleNameByList(names, sex);
                }
            }, timeout);
        }

        private const int RandomNameTimeout = 10000;

        /// <summary>
        /// Asks the server to delete every role of the account.
        /// </summary>
        public static void SenDelAllRoleRequest()
        {
            SendToServer(EDalrotecMessageId.MSG_DeleteAllRole_Request, new PBDeleteAllRoleRequest());
        }
    }
}
