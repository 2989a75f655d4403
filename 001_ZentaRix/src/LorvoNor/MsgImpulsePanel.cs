using ZenraLix;

namespace LorvoNor
{
	public class MsgImpulsePanel : MsgSuperFather
	{		
		public MsgImpulsePanel() : base() {}		
		        
		public override void RegisterMessageHandler()
        {
            // Registers under the same message name as MsgImpulseServerControl. The handler body
            // reads nothing from the stream.
            AddMessageHandler ("PANEL:IMPULSE_ACTION",  new MsgHeaderDelegate(ImpulsePanelAction));
        }
		
		private void ImpulsePanelAction(ref BitMemStream impulse) {
		}
	}
}
