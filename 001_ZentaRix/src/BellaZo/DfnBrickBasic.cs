/*
 * Carries the basic columns of one skill row: ids, level, cooldowns, cost, cast time, range, skill
 * count, and a set of string flags, states and formulas. Serial passes each field by ref to a
 * SheetSerialCommon helper in one fixed order, and that order sets where each value sits in the
 * MemStream. Integer columns are returned as stored, while string columns keep their raw key and
 * run it through KeyToValue on every property read.
 */
using System;

namespace BellaZo
{
	public class DfnBrickBasic : SheetDfn
	{
		private int _ID;
		public int ID { get { return _ID; } }
		private int _SpecialEffectID;
		public int SpecialEffectID { get { return _SpecialEffectID; } }
		private int _Level;
		public int Level { get{ return _Level; } }
		private int _CDTime;
		public int CDTime { get { return _CDTime; } }
		private string _Cost;
		public string Cost { get { return SheetSerialCommon.KeyToValue(_Cost); } }
		/// <summary>
		/// The field and its accessor are spelled differently: the stored column is _ActionNature,
		/// while callers read it as Action_Nature.
		/// </summary>
		private string _ActionNature;
		public string Action_Nature { get { return SheetSerialCommon.KeyToValue(_ActionNature); } }
		private int _CastTime;
		public int CastTime { get { return _CastTime; } }
		private int _Range;
		public int Range { get { return _Range; } }
		/// <summary>
		/// This is its own int column, separate from _CDTime, with its own slot in the stream right
		/// after Range. This class never combines the two.
		/// </summary>
		private int _CDTimeTime;
		public int CDTimeTime { get { return _CDTimeTime; } }
		private string _AutoSkill;
		public string AutoSkill { get { return SheetSerialCommon.KeyToValue(_AutoSkill); } }
		private string _StartAutoState;
		public string StartAutoState { get { return SheetSerialCommon.KeyToValue(_StartAutoState); } }
		private string _StopAutoState;
		public string StopAutoState { get { return SheetSerialCommon.KeyToValue(_StopAutoState); } }
		private string _TargetType;
		public string TargetType { get { return SheetSerialCommon.KeyToValue(_TargetType); } }
		private string _IsPassive;
		public string IsPassive { get { return SheetSerialCommon.KeyToValue(_IsPassive); } }
		private string _IsDrag;
		public string IsDrag { get { return SheetSerialCommon.KeyToValue(_IsDrag); } }
		private int _SkillCount;
		public int SkillCount { get { return _SkillCount; } }
		private string _AOEFormulas;
		public string AOEFormulas { get { return SheetSerialCommon.KeyToValue(_AOEFormulas); } }
		private string _BanContinentIDSet;
		public string BanContinentIDSet { get { return SheetSerialCommon.KeyToValue(_BanContinentIDSet); } }
		private string _IsSilent;
		public string IsSilent { get { return SheetSerialCommon.KeyToValue(_IsSilent); } }

		/// <summary>
		/// Ints and strings alternate here in the order of the sheet columns. Moving a line would
		/// make a helper handle an int where a string belongs, or the reverse, and every field
		/// after it would be misaligned. All string columns pass true as the last argument to
		/// SerialString.
		/// </summary>
		public override void Serial (ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialInt32(ref memStream, ref _ID);
			SheetSerialCommon.SerialInt32(ref memStream, ref _SpecialEffectID);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Level);
			SheetSerialCommon.SerialInt32(ref memStream, ref _CDTime);
			SheetSerialCommon.SerialString(ref memStream, ref _Cost, true);
			SheetSerialCommon.SerialString(ref memStream, ref _ActionNature, true);
			SheetSerialCommon.SerialInt32(ref memStream, ref _CastTime);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Range);
			SheetSerialCommon.SerialInt32(ref memStream, ref _CDTimeTime);
			SheetSerialCommon.SerialString(ref memStream, ref _AutoSkill, true);
			SheetSerialCommon.SerialString(ref memStream, ref _StartAutoState, true);
			SheetSerialCommon.SerialString(ref memStream, ref _StopAutoState, true);
			SheetSerialCommon.SerialString(ref memStream, ref _TargetType, true);
			SheetSerialCommon.SerialString(ref memStream, ref _IsPassive, true);
			SheetSerialCommon.SerialString(ref memStream, ref _IsDrag, true);
			SheetSerialCommon.SerialInt32(ref memStream, ref _SkillCount);
			SheetSerialCommon.SerialString(ref memStream, ref _AOEFormulas, true);
			SheetSerialCommon.SerialString(ref memStream, ref _BanContinentIDSet, true);
			SheetSerialCommon.SerialString(ref memStream, ref _IsSilent, true);
		}
	}
}
