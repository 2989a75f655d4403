/*
 * Describes per-level skill requirements: costs, refund amounts, a skill book key and a list of
 * prerequisite conditions. Each condition is a DfnBrickPreSkillCondition holding a phrase id and a
 * level. DfnBrickConfig fills that list through SerialList into an array, which sits in the stream
 * between SkillBook and the two refund columns.
 */
namespace BellaZo
{
	public class DfnBrickPreSkillCondition : SheetDfn
	{
		private int _PhraseID;
		/// <summary>
		/// The accessor is named Phrase, but it returns the stored _PhraseID.
		/// </summary>
		public int Phrase { get { return _PhraseID; } }
		private int _PhraseLevel;
		public int PhraseLevel { get { return _PhraseLevel; } }

		public override void Serial (ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialInt32(ref memStream, ref _PhraseID);
			SheetSerialCommon.SerialInt32(ref memStream, ref _PhraseLevel);
		}
	}

	public class DfnBrickConfig : SheetDfn
	{
		private int _Level;
		public int Level { get { return _Level; } }
		private int _MaxLevel;
		public int MaxLevel { get { return _MaxLevel; } }
		/// <summary>
		/// Has no public accessor, yet Serial still processes it, which keeps the columns after it
		/// at their positions in the stream.
		/// </summary>
		private string _Role;
		private int _GenuinuQi;
		public int GenuinuQi { get { return _GenuinuQi; } }
		private int _Tael;
		public int Tael { get { return _Tael; } }
		private int _SkillCultivaionCoef;
		public int SkillCultivaionCoef { get { return _SkillCultivaionCoef; } }
		private string _SkillBook;
		public string SkillBook { get { return SheetSerialCommon.KeyToValue(_SkillBook); } }
		private DfnBrickPreSkillCondition[] _PrePhraseCondition;
		public DfnBrickPreSkillCondition[] PrePhraseCondition { get { return _PrePhraseCondition; } }
		private int _GenuinuQiBack;
		public int GenuinuQiBack { get { return _GenuinuQiBack; } }
		private int _TaelBack;
		public int TaelBack { get { return _TaelBack; } }

		public override void Serial (ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialInt32(ref memStream, ref _Level);
			SheetSerialCommon.SerialInt32(ref memStream, ref _MaxLevel);
			SheetSerialCommon.SerialString(ref memStream, ref _Role, true);
			SheetSerialCommon.SerialInt32(ref memStream, ref _GenuinuQi);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Tael);
			SheetSerialCommon.SerialInt32(ref memStream, ref _SkillCultivaionCoef);
			SheetSerialCommon.SerialString(ref memStream, ref _SkillBook, true);
			// The property returns this array reference itself, not a copy, so any change a caller
			// makes to its elements is seen by every other reader of this record.
			SheetSerialCommon.SerialList<DfnBrickPreSkillCondition>(ref memStream, ref _PrePhraseCondition);
			SheetSerialCommon.SerialInt32(ref memStream, ref _GenuinuQiBack);
			SheetSerialCommon.SerialInt32(ref memStream, ref _TaelBack);
		}
	}
}
