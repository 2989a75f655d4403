/*
 * Base control atom whose virtual SerialFrame does nothing unless a subclass overrides it.
 */
using ZenraLix;

internal class CT3ControlAtom {

    public CT3ControlAtom () {}

	public virtual void SerialFrame (ref BitMemStream impulse) {		
	
	}	
}
