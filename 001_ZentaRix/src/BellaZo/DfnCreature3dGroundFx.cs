/*
 * Maps a ground id to an effect name key, a protect interval and an event-control value, and
 * Serial handles them in that order. The last value goes through SerialUInt32 as an unsigned
 * 32-bit number, and the effect name is resolved through KeyToValue when read.
 */
namespace BellaZo
{
	public class DfnCreature3dGroundFx : SheetDfn
	{
		private int _GroundID;
		public int GroundID { get { return _GroundID; } }
		private string _FxName;
		public string FxName { get { return SheetSerialCommon.KeyToValue(_FxName); } }
		private int _ProtectIntervel;
		public int ProtectIntervel { get { return _ProtectIntervel; } }
		private uint _EventControl;
		public uint EventControl { get { return _EventControl; } }

		public override void Serial (ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialInt32(ref memStream, ref _GroundID);
			SheetSerialCommon.SerialString(ref memStream, ref _FxName, true);
			SheetSerialCommon.SerialInt32(ref memStream, ref _ProtectIntervel);
			SheetSerialCommon.SerialUInt32(ref memStream, ref _EventControl);
		}
	}
}
