/*
 * Takes the property refresh notice, drops it when the protobuf read gives null, and passes the
 * decoded notice unchanged to PropertyManager.RefreshProperty.
 */
using UnityEngine;
using T3GameClient;
using Common;
using ZenraLix;
using ZentaRix;


namespace LorvoNor
{
    public class MsgProperty : MsgSuperFather
    {
        public MsgProperty()
        {
        }
        public override void RegisterMessageHandler()
        {
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_RefreshProperty_Notice, OnRefreshPropertyNotice);
        }

        public static void OnRefreshPropertyNotice(ref BitMemStream msg)
        {
            PBMsgRefreshPropertyNotice changeNotice = msg.ReadPB<PBMsgRefreshPropertyNotice>();
            if (changeNotice == null)
            {
                return;
            }

            PropertyManager.GetInstance().RefreshProperty(changeNotice);
        }
    }
}
