/*
 * Holds a pet's base value range, growth ranges, growth id, quality and growth type, serialized in
 * declaration order. Ints go through SerialInt32, the id through SerialString, and the growth type
 * as an unsigned value through SerialUInt32.
 */
namespace BellaZo
{
	public class DfnPetBaseProperty : SheetDfn
	{
		private int _IninMin;
		public int IninMin { get { return _IninMin; } }
		private int _IninMax;
		public int IninMax { get { return _IninMax; } }
		private int _GrowIninMin;
		public int GrowIninMin { get { return _GrowIninMin; } }
		private int _GrowIninMax;
		public int GrowIninMax { get { return _GrowIninMax; } }
		private int _GrowMin;
		public int GrowMin { get { return _GrowMin; } }
		private int _GrowMax;
		public int GrowMax { get { return _GrowMax; } }
		/// <summary>
		/// Unlike most string columns in these records, GrowId returns the stored string directly,
		/// without passing it through KeyToValue.
		/// </summary>
		private string _GrowId;
		public string GrowId { get { return _GrowId; } }
		private int _Quality;
		public int Quality { get { return _Quality; } }
		private uint _GrowType;
		public uint GrowType { get { return _GrowType; } }

		public override void Serial (ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialInt32(ref memStream, ref _IninMin);
			SheetSerialCommon.SerialInt32(ref memStream, ref _IninMax);
			SheetSerialCommon.SerialInt32(ref memStream, ref _GrowIninMin);
			SheetSerialCommon.SerialInt32(ref memStream, ref _GrowIninMax);
			SheetSerialCommon.SerialInt32(ref memStream, ref _GrowMin);
			SheetSerialCommon.SerialInt32(ref memStream, ref _GrowMax);
			SheetSerialCommon.SerialString(ref memStream, ref _GrowId, true);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Quality);
			SheetSerialCommon.SerialUInt32(ref memStream, ref _GrowType);
		}
	}
}
