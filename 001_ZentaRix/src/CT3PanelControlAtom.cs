/*
 * Panel control atom holding slot ids, an action and an optional text parameter.
 */
using System;
using ZenraLix;

internal class CT3PanelControlAtom : CT3ControlAtom {	
    public UInt64 idSlots;        	
    public TClientPanelAction action;	
	public String optionalParam;
	
	public CT3PanelControlAtom() {
		this.idSlots = 0;		
        this.action = TClientPanelAction.Nb_PanelAction;
		this.optionalParam = String.Empty;		
	}
	
	/// <summary>
	/// The lowercase name makes this a separate method, not an override of SerialFrame.
	/// </summary>
	public virtual void serialFrame(ref BitMemStream impulse) {		
	}	
}
