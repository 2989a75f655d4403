/*
 * Holds the text columns of one festival activity: name, time, range, content, reward and a second
 * name column. All six are strings serialized in declaration order with the same true flag. Every
 * accessor returns the stored key translated through KeyToValue rather than the stored value
 * itself.
 */
namespace BellaZo
{
	public class DfnFestActivity : SheetDfn
	{
		private string _ActivityName;
		public string ActivityName { get { return SheetSerialCommon.KeyToValue(_ActivityName); } }
		private string _ActivityTime;
		public string ActivityTime { get { return SheetSerialCommon.KeyToValue(_ActivityTime); } }
		private string _ActivityRange;
		public string ActivityRange { get { return SheetSerialCommon.KeyToValue(_ActivityRange); } }
		private string _ActivityContent;
		public string ActivityContent { get { return SheetSerialCommon.KeyToValue(_ActivityContent); } }
		private string _ActivityReward;
		public string ActivityReward { get { return SheetSerialCommon.KeyToValue(_ActivityReward); } }
		private string _ActivityLName;
		public string ActivityLName { get { return SheetSerialCommon.KeyToValue(_ActivityLName); } }

		public override void Serial (ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialString(ref memStream, ref _ActivityName, true);
			SheetSerialCommon.SerialString(ref memStream, ref _ActivityTime, true);
			SheetSerialCommon.SerialString(ref memStream, ref _ActivityRange, true);
			SheetSerialCommon.SerialString(ref memStream, ref _ActivityContent, true);
			SheetSerialCommon.SerialString(ref memStream, ref _ActivityReward, true);
			SheetSerialCommon.SerialString(ref memStream, ref _ActivityLName, true);
		}
	}
}
