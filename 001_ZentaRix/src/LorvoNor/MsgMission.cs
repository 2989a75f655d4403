using T3GameClient;
using ZenraLix;

namespace LorvoNor
{
    /// <summary>
    /// Mission requests of the old named-message protocol: client events that quests wait for,
    /// the offline friend points to collect, quick team matching and the lottery state. Each goes
    /// out only when the message table knows its name.
    /// </summary>
    public class MsgMission : MsgSuperFather
    {
        public override void RegisterMessageHandler()
        {
        }

        /// <summary>
        /// Tells the server that a client-side event a quest waits for has happened (-1: a guild
        /// chat line was sent).
        /// </summary>
        public static void SendClientEvent(int eventId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream mOutMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MISSION:CLIENT_EVENT", ref mOutMsg))
            {
                mOutMsg.Serial(ref eventId);
                PushToServer(mOutMsg, false);
            }
        }

        /// <summary>
        /// Collects the friend points gathered while offline.
        /// </summary>
        public static void SendRewardFriendPoint(int friendPoint)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream mOutMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MISSION:REWARD_FRIEND_POINT", ref mOutMsg))
            {
                mOutMsg.Serial(ref friendPoint);
                PushToServer(mOutMsg, false);
            }
        }

        /// <summary>
        /// Quick team matching for the activity sheet sheetId.
        /// </summary>
        public static void SendQuickTeam(uint sheetId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream mOutMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MISSION:QUICK_TEAM", ref mOutMsg))
            {
                mOutMsg.Serial(ref sheetId);
                PushToServer(mOutMsg, false);
            }
        }

        public static void SendRequireLotteryState()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream mOutMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MISSION:REQUIRE_LOTTERY_STATE", ref mOutMsg))
            {
                PushToServer(mOutMsg, false);
            }
        }
    }
}
