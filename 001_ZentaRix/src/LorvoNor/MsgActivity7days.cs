using Common;
using T3GameClient;
using ZenraLix;
using ZentaRix;

namespace LorvoNor
{
    /// <summary>
    /// 新服七日活动消息: takes the reward of one task (day, task id) of the new-server activity,
    /// the arena-rank tasks through their own request; the tasks and task states the server sends
    /// go to Activity7DaysManager.
    /// </summary>
    public class MsgActivity7days : MsgSuperFather
    {
        public override void RegisterMessageHandler()
        {
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Newserver_Activity_State_Notice, OnActivityStateNotice);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_NewServer_Activity_Response, OnAwardGetResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.Msg_Newserver_Activity_Cfg_Notice, OnActivityCfgNotice);
        }

        public static void OnActivityCfgNotice(ref BitMemStream msg)
        {
            PBMsgNewservreActivityCfgNotice pb = msg.ReadPB<PBMsgNewservreActivityCfgNotice>();
            Singleton<Activity7DaysManager>.GetInstance().OnActivityCfgNotice(pb);
        }

        public static void OnActivityStateNotice(ref BitMemStream msg)
        {
            PBMsgNewserverActivityStateNotice pb = msg.ReadPB<PBMsgNewserverActivityStateNotice>();
            Singleton<Activity7DaysManager>.GetInstance().OnActivityStateNotice(pb);
        }

        /// <summary>
        /// A refused reward is shown by its result code; the new task state follows as a state
        /// notice.
        /// </summary>
        public static void OnAwardGetResponse(ref BitMemStream msg)
        {
            PBMsgNewserverActivityResponse pb = msg.ReadPB<PBMsgNewserverActivityResponse>();
            if (pb != null && pb.ret_code != (int)GameErrorCode.SUCCESS_RETURN)
            {
                MessageCodeMgr.GetInstance().ShowMessage(pb.ret_code.ToString());
            }
        }

        public static void ActivityAwardGetRequest(int day, int id)
        {
            PBMsgNewserverActivityRequest pb = new PBMsgNewserverActivityRequest();
            pb.day = day;
            pb.id = id;
            SendToServer(EDalrotecMessageId.MSG_NewServer_Activity_Request, pb);
        }

        public static void ArenaRankAwardGetRequest(int day, int id)
        {
            PBMsgNewserverActivityRequest pb = new PBMsgNewserverActivityRequest();
            pb.day = day;
            pb.id = id;
            SendToServer(EDalrotecMessageId.MSG_Newserver_ArenaRank_Request, pb);
        }
    }
}
