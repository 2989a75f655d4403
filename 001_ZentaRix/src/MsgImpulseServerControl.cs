/*
 * Binds PANEL:IMPULSE_ACTION to a handler that leaves the impulse stream unread, so nothing is
 * forwarded.
 */
using ZenraLix;
using LorvoNor;

public class MsgImpulseServerControl : MsgSuperFather {
	
	public MsgImpulseServerControl() : base() {		
	}	
		        
	public override void RegisterMessageHandler()
    {
        AddMessageHandler("PANEL:IMPULSE_ACTION",  new MsgHeaderDelegate(ImpulsePanelAction));
    }
	
	public void ImpulsePanelAction(ref ZenraLix.BitMemStream impulse) {
	}
}
