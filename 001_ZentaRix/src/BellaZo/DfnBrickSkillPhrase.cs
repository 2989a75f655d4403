/*
 * Holds two small skill records. DfnBrickClient carries a skill's display strings and item class,
 * and DfnBrickSkillUI carries its open and learn costs. Both serialize their fields in declaration
 * order through SheetSerialCommon.
 */
namespace BellaZo
{
	public class DfnBrickClient : SheetDfn
	{
		private string _AtlasName;
		public string AtlasName { get { return SheetSerialCommon.KeyToValue(_AtlasName); } }
		private string _Icon;
		public string Icon { get { return SheetSerialCommon.KeyToValue(_Icon); } }
		private string _SkillTypeDes;
		public string SkillTypeDes { get { return SheetSerialCommon.KeyToValue(_SkillTypeDes); } }
		private string _Name;
		public string Name { get { return SheetSerialCommon.KeyToValue(_Name); } }
		private string _Description;
		public string Description { get { return SheetSerialCommon.KeyToValue(_Description); } }
		private Common.TItemClass _SkillClass;
		public Common.TItemClass SkillClass { get { return _SkillClass; } }

		public override void Serial (ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialString(ref memStream, ref _AtlasName, true);
			SheetSerialCommon.SerialString(ref memStream, ref _Icon, true);
			SheetSerialCommon.SerialString(ref memStream, ref _SkillTypeDes, true);
			SheetSerialCommon.SerialString(ref memStream, ref _Name, true);
			SheetSerialCommon.SerialString(ref memStream, ref _Description, true);
			// Unlike the other fields, the class comes from the return value of SerialEnum rather
			// than from a ref argument. It is converted to int and then to TItemClass, so any
			// integer in the stream is kept even when TItemClass has no member for it.
			_SkillClass = (Common.TItemClass)(int)SheetSerialCommon.SerialEnum(ref memStream);
		}
	}

	public class DfnBrickSkillUI : SheetDfn
	{
		private int _OpenCost;
		public int OpenCost { get { return _OpenCost; } }
		private int _LearnCost;
		public int LearnCost { get { return _LearnCost; } }

		public override void Serial (ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialInt32(ref memStream, ref _OpenCost);
			SheetSerialCommon.SerialInt32(ref memStream, ref _LearnCost);
		}
	}
}
