/*
 * Carries quest traffic between client and server. Each registered reply id gets a static handler
 * that decodes a PBQuestChangeResponse and passes it to the matching method on the QuestMgrEx
 * singleton, so quest state changes are applied there rather than here. Most requests wrap a
 * single quest id in a PBQuest and differ only in the message id they send. Teleport and phone
 * binding use their own message types. The teleport reply is the only one whose ret_code is
 * checked here, and it raises QuestMgrEx.mPortalFlag on success.
 */
using UnityEngine;
using Common;
using T3GameClient;
using ZenraLix;
using ZentaRix;

namespace LorvoNor
{
    public class MsgQuest : MsgSuperFather
    {
        public MsgQuest()
        {
        }

        public override void RegisterMessageHandler()
        {
            // All ten quest-change ids share the PBQuestChangeResponse layout; only the teleport
            // id has its own reply type.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_QuestCanAcc_Response, OnAccQuestResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_QuestAccepted_Response, OnAcceptedQuestResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Daily_RESPONSE, OnDailyResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_QuestOther_Response, OnOtherQuestResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_QuestVIP_Response, OnVIPQuestResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_QuestCanAward_Response, OnCanQuestResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_QuestGroup_Response, OnQuestGroupResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_QuestRand_Response, OnQuestRandResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_QuestGroupCanAcc_Response, OnGroupCanAccResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_QuestRandCanAcc_Response, OnRandCanAccResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_QuestTeleport_Response, OnPortal);
        }

        public static void OnAccQuestResponse(ref BitMemStream msg)
        {
            // The ReadPB result is forwarded without a null check, so OnCacAccQuestResonse
            // receives whatever was decoded, including null.
            PBQuestChangeResponse rsp = msg.ReadPB<PBQuestChangeResponse>();

            Singleton<QuestMgrEx>.GetInstance().OnCacAccQuestResonse(rsp);
        }
        public static void OnAcceptedQuestResponse(ref BitMemStream msg)
        {
            PBQuestChangeResponse rsp = msg.ReadPB<PBQuestChangeResponse>();
            Singleton<QuestMgrEx>.GetInstance().OnAcceptedQuestResponse(rsp);
        }
        public static void OnDailyResponse(ref BitMemStream msg)
        {
            PBQuestChangeResponse rsp = msg.ReadPB<PBQuestChangeResponse>();
            Singleton<QuestMgrEx>.GetInstance().OnDailyResponse(rsp);
        }
        public static void OnOtherQuestResponse(ref BitMemStream msg)
        {
            PBQuestChangeResponse rsp = msg.ReadPB<PBQuestChangeResponse>();
            Singleton<QuestMgrEx>.GetInstance().OnOtherQuestResponse(rsp);
        }
        public static void OnVIPQuestResponse(ref BitMemStream msg)
        {
            PBQuestChangeResponse rsp = msg.ReadPB<PBQuestChangeResponse>();
            Singleton<QuestMgrEx>.GetInstance().OnVIPQuestResponse(rsp);
        }
        public static void OnCanQuestResponse(ref BitMemStream msg)
        {
            // As in every handler above, the reply is not inspected here; the QuestMgrEx method
            // alone decides what an award reply changes.
            PBQuestChangeResponse rsp = msg.ReadPB<PBQuestChangeResponse>();
            Singleton<QuestMgrEx>.GetInstance().OnCanQuestResponse(rsp);
        }
        public static void OnQuestGroupResponse(ref BitMemStream msg)
        {
            PBQuestChangeResponse rsp = msg.ReadPB<PBQuestChangeResponse>();
            Singleton<QuestMgrEx>.GetInstance().OnQuestGroupResponse(rsp);
        }
        public static void OnQuestRandResponse(ref BitMemStream msg)
        {
            PBQuestChangeResponse rsp = msg.ReadPB<PBQuestChangeResponse>();
            Singleton<QuestMgrEx>.GetInstance().OnQuestRandResponse(rsp);
        }
        public static void OnGroupCanAccResponse(ref BitMemStream msg)
        {
            PBQuestChangeResponse rsp = msg.ReadPB<PBQuestChangeResponse>();
            Singleton<QuestMgrEx>.GetInstance().OnGroupCanAccResponse(rsp);
        }
        public static void OnRandCanAccResponse(ref BitMemStream msg)
        {
            PBQuestChangeResponse rsp = msg.ReadPB<PBQuestChangeResponse>();
            Singleton<QuestMgrEx>.GetInstance().OnRandCanAccResponse(rsp);
        }


        public static void SendAcceptQuest(uint questId)
        {
            // Only quest_id is set, so accept, commit and abandon are told apart solely by the
            // message id passed to SendToServer.
            PBQuest msg = new PBQuest();
            msg.quest_id = questId;
            SendToServer(EDalrotecMessageId.MSG_QuestAccept_Request, msg);
        }
        public static void SendCommitQuest(uint questId)
        {
            PBQuest msg = new PBQuest();
            msg.quest_id = questId;
            SendToServer(EDalrotecMessageId.MSG_QuestCommit_Request, msg);
        }
        public static void SendAbandonQuest(uint questId)
        {
            PBQuest msg = new PBQuest();
            msg.quest_id = questId;
            SendToServer(EDalrotecMessageId.MSG_QuestAbandon_Request, msg);
        }
        public static void SendCommitDaily(uint questId)
        {
            // Daily commits carry the same PBQuest body as SendCommitQuest but go out under a
            // separate message id.
            PBQuest msg = new PBQuest();
            msg.quest_id = questId;
            SendToServer(EDalrotecMessageId.MSG_DailyCommit_Request, msg);
        }
        public static void SendCommitOther(uint questId)
        {
            PBQuest msg = new PBQuest();
            msg.quest_id = questId;
            SendToServer(EDalrotecMessageId.MSG_QuestOther_Commit, msg);
        }
        public static void SendAwardOther(uint questId)
        {
            PBQuest msg = new PBQuest();
            msg.quest_id = questId;
            // This sends on MSG_QuestAward_Ruquest, the enum member as it is spelled in
            // EDalrotecMessageId.
            SendToServer(EDalrotecMessageId.MSG_QuestAward_Ruquest, msg);
        }
        public static void SendAwardVIP(uint questId)
        {
            PBQuest msg = new PBQuest();
            msg.quest_id = questId;
            SendToServer(EDalrotecMessageId.MSG_QuestVIPAward_Request, msg);
        }
        public static void SendPhoneBindSuccess()
        {
            PBPhoneBindSuccessRequest msg = new PBPhoneBindSuccessRequest();
            // status is always 1, and the request carries no other data.
            msg.status = 1;
            SendToServer(EDalrotecMessageId.MSG_BindPhoneSuccess_Request, msg);
        }
        public static void SendAwardCan(uint questId)
        {
            PBQuest msg = new PBQuest();
            msg.quest_id = questId;
            SendToServer(EDalrotecMessageId.MSG_QuestCanAward_Request, msg);
        }
        public static void SendPortal(uint questId,uint Optype=1)
        {
            PBQuestTeleportRequest msg = new PBQuestTeleportRequest();
            msg.quest_id = questId;
            // Optype is 1 when omitted and is copied unchanged into op_type.
            msg.op_type = Optype;
            SendToServer(EDalrotecMessageId.MSG_QuestTeleport_Request, msg);
        }

        public static void OnPortal(ref BitMemStream msg)
        {
            PBQuestTeleportResponse rsp = msg.ReadPB<PBQuestTeleportResponse>();
            if (rsp == null) return;
            // On a failure code the message key is shown and the flag is left as it was. Only
            // ret_code 1 sets mPortalFlag, and nothing in this class clears it.
            if (rsp.ret_code != 1)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(rsp.ret_code.ToString());
                return;
            }
            Singleton<QuestMgrEx>.GetInstance().mPortalFlag = true;
        }

    }
}
