using ZenraLix;

namespace LorvoNor
{
	public class MsgImpulsePanel : MsgSuperFather
	{		
		public MsgImpulsePanel() : base() {}		
		        
		public override void RegisterMessageHandler()
        {
            // Registers under the same message name as MsgImpulseServerControl; GameClient.InitMsg
            // registers this one.
            AddMessageHandler ("PANEL:IMPULSE_ACTION",  new MsgHeaderDelegate(ImpulsePanelAction));
        }
		
		/// <summary>
		/// Reads the panel id (one bit a panel) and the action, and hands them on as
		/// "id action" through GEUIAction, which GameUIManager passes to ImpulsePanelManager.
		/// </summary>
		private void ImpulsePanelAction(ref BitMemStream impulse) {
			ulong panelId = 0;
			uint action = 0;
			impulse.Serial(ref panelId);
			impulse.Serial(ref action);
			ClientEvent eve = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEUIAction);
			if (eve != null)
			{
				eve.AddParameter(panelId + " " + action);
			}
		}
	}
}
