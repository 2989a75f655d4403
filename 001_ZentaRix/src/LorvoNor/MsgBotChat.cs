using T3GameClient;
using ZenraLix;
using ZentaRix;

namespace LorvoNor
{
    /// <summary>
    /// NPC talk (BOTCHAT) requests: an NPC's function list, the NPC info around the player, the end
    /// of a story, the VIP-name flag and the UI-repair guide. Each goes out only when the message
    /// table knows its name. The NPC infos the server sends go to NPCManager, the function lists
    /// to NpcFunctionManager.
    /// </summary>
    public class MsgBotChat : MsgSuperFather
    {
        public override void RegisterMessageHandler()
        {
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_NPCInfo_Response, OnNPCInfoResponse);
            AddMessageHandler("BOTCHAT:NPC_FUNCTION_INFO", ImpulseNpcFunctionInfo);
        }

        // The function list of the NPC asked about in getNpcFunctionInfo.
        public static void ImpulseNpcFunctionInfo(ref BitMemStream impulse)
        {
            Singleton<NpcFunctionManager>.GetInstance().OnNpcFunctionInfo(ref impulse);
        }

        public static void OnNPCInfoResponse(ref BitMemStream msg)
        {
            PBNPCInfoList pb = msg.ReadPB<PBNPCInfoList>();
            NPCManager.GetInstance().SetNPCInfoList(pb);
        }

        private static void SendNamed(string name)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream mOutMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream(name, ref mOutMsg))
            {
                PushToServer(mOutMsg, false);
            }
        }

        /// <summary>
        /// 请求NPC的功能列表
        /// </summary>
        public static void getNpcFunctionInfo(string npcName)
        {
            if (string.IsNullOrEmpty(npcName))
            {
                return;
            }
            MsgClient.mOutMsg.Reset();
            BitMemStream mOutMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("BOTCHAT:NPC_FUNCTION_INFO", ref mOutMsg))
            {
                mOutMsg.SerialUnicodeString(ref npcName);
                PushToServer(mOutMsg, false);
            }
        }

        /// <summary>
        /// 0 shows the VIP name, 1 hides it.
        /// </summary>
        public static void sendChangeVipNameFlag(uint flag)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream mOutMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("BOTCHAT:CHANGE_VIP_NAME_FLAG", ref mOutMsg))
            {
                mOutMsg.Serial(ref flag);
                PushToServer(mOutMsg, false);
            }
        }

        public static void sendStoryEnd()
        {
            SendNamed("BOTCHAT:STORY_END");
        }

        public static void SendRequestNPCInfo()
        {
            SendNamed("BOTCHAT:REQUIRE_NPC_INFO");
        }

        public static void sendRepairUI()
        {
            SendNamed("BOTCHAT:REPAIR_UI");
        }
    }
}
