/*
 * Sends a rename request and handles its reply. A result code of 1 is success. Any other code is
 * shown to the player as its text. GEChangeNameResponse is raised in both cases and carries the
 * code.
 */
using Common;
using T3GameClient;
using ZenraLix;
using ZentaRix;

namespace LorvoNor
{
    /// <summary>
    /// 角色改名消息: the rename request (with the rename item's bag slot) and its result, raised
    /// as GEChangeNameResponse for the rename panel.
    /// </summary>
    public class MsgChangeName : MsgSuperFather
    {
        public override void RegisterMessageHandler()
        {
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_CharNameChange_Response, OnChangeNameResponse);
        }

        public static void OnChangeNameResponse(ref BitMemStream msg)
        {
            PBMsgCharNameChangeResponse pb = msg.ReadPB<PBMsgCharNameChangeResponse>();
            if (pb == null)
            {
                return;
            }
            if (pb.ret_code != 1)
            {
                MessageCodeMgr.GetInstance().ShowMessage(pb.ret_code.ToString());
            }
            // The event is raised even after a failure, so listeners learn the outcome from the
            // code it carries.
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEChangeNameResponse, pb.ret_code);
        }

        public static void ChangeNameRequest(int itemSlot, string newName)
        {
            PBMsgCharNameChangeRequest pb = new PBMsgCharNameChangeRequest();
            pb.item_slot = itemSlot;
            pb.new_name = newName;
            SendToServer(EDalrotecMessageId.MSG_CharNameChange_Request, pb);
        }
    }
}
