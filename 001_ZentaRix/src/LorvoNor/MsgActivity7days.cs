using ZentaRix;

namespace LorvoNor
{
    /// <summary>
    /// 新服七日活动消息: takes the reward of one task (day, task id) of the new-server activity,
    /// the arena-rank tasks through their own request.
    /// </summary>
    public class MsgActivity7days : MsgSuperFather
    {
        public override void RegisterMessageHandler()
        {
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
