/*
 * Defines a client report atom whose Serial leaves the stream untouched.
 */
using ZenraLix;

internal class CT3ClientReportAtom {
	public CT3ClientReportAtom () {}
	
	public void Serial(ref BitMemStream impulse) {
		
     }
}
