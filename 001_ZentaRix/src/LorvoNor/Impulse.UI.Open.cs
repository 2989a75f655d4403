/*
 * Bridges UI-open traffic between the server and the client UI. One incoming notice is decoded and
 * handed to the UIController singleton, while two static helpers build report messages and send
 * them to the server. The notice handler only runs once RegisterMessageHandler has attached it to
 * its message ID.
 */
using ZentaRix;
using System;
using T3GameClient;
using id_t = System.UInt64;

namespace LorvoNor
{
	public class MsgUIOpen : MsgSuperFather
	{
        public MsgUIOpen()
		{	}

		/// <summary>
		/// Must run before any notice arrives, otherwise MSG_UIOpenInfo_Notice has no handler here.
		/// </summary>
		public override void RegisterMessageHandler()
		{
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_UIOpenInfo_Notice, OnMessageUIOpenInfoNotice);
	    }

        static void OnMessageUIOpenInfoNotice(ref ZenraLix.BitMemStream bms)
        {
            PBMsgUIOpenInfoNotice openInfo = bms.ReadPB<PBMsgUIOpenInfoNotice>();
            Singleton<UIController>.GetInstance().OnUIOpenInfoNotice(openInfo);
        }

        public static void OnMessageUIStoryReport(int storyID, uint saveFlag)
        {
		    PBMsgUIStoryReport req = new PBMsgUIStoryReport();
            req.ui_story = (uint)storyID;
            req.save_flag = saveFlag;
		    SendToServer(EDalrotecMessageId.MSG_UIStory_Report, req);
		}

		public static void OnMessageUIGuideReport(int guideType)
		{
		    PBMsgUIGuideReport req = new PBMsgUIGuideReport();
		    req.ui_guide = (uint)guideType;
		    SendToServer(EDalrotecMessageId.MSG_UIGuide_Report, req);
		}
	}
}
