/*
 * Holds a pet's battle stats: maximum HP and MP, physical and magical attack ranges, defences,
 * accuracy, dodge, bonuses, parry and break, plus a growth id with its minimum and maximum. Serial
 * processes them in declaration order: sixteen ints, one string, then two more ints.
 */
namespace BellaZo
{
	public class DfnPetBattleProperty : SheetDfn
	{
		private int _MaxHp;
		public int MaxHp { get { return _MaxHp; } }
		private int _MaxMp;
		public int MaxMp { get { return _MaxMp; } }
		/// <summary>
		/// For both attack ranges the maximum comes before the minimum, the reverse of the Min/Max
		/// order in DfnPetBaseProperty. A new column added here must follow this file's own order.
		/// </summary>
		private int _PAttackMax;
		public int PAttackMax { get { return _PAttackMax; } }
		private int _PAttackMin;
		public int PAttackMin { get { return _PAttackMin; } }
		private int _MAttackMax;
		public int MAttackMax { get { return _MAttackMax; } }
		private int _MAttackMin;
		public int MAttackMin { get { return _MAttackMin; } }
		private int _PDefence;
		public int PDefence { get { return _PDefence; } }
		private int _MDefence;
		public int MDefence { get { return _MDefence; } }
		private int _PhyAccurate;
		public int PhyAccurate { get { return _PhyAccurate; } }
		private int _MagAccurate;
		public int MagAccurate { get { return _MagAccurate; } }
		private int _PhyDodge;
		public int PhyDodge { get { return _PhyDodge; } }
		private int _MagDodge;
		public int MagDodge { get { return _MagDodge; } }
		private int _PhyBonus;
		public int PhyBonus { get { return _PhyBonus; } }
		private int _MagBonus;
		public int MagBonus { get { return _MagBonus; } }
		private int _Parry;
		public int Parry { get { return _Parry; } }
		private int _Break;
		public int Break { get { return _Break; } }
		/// <summary>
		/// GrowID is returned as stored, without KeyToValue, the same as GrowId in
		/// DfnPetBaseProperty.
		/// </summary>
		private string _GrowID;
		public string GrowID { get { return _GrowID; } }
		private int _MinGrow;
		public int MinGrow { get { return _MinGrow; } }
		private int _MaxGrow;
		public int MaxGrow { get { return _MaxGrow; } }

		/// <summary>
		/// Neighbouring ints use the same helper, so swapping the PAttackMax and PAttackMin lines
		/// would still load but exchange their values. The GrowID string sits between Break and
		/// MinGrow, and the final two ints are found only after it.
		/// </summary>
		public override void Serial (ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialInt32(ref memStream, ref _MaxHp);
			SheetSerialCommon.SerialInt32(ref memStream, ref _MaxMp);
			SheetSerialCommon.SerialInt32(ref memStream, ref _PAttackMax);
			SheetSerialCommon.SerialInt32(ref memStream, ref _PAttackMin);
			SheetSerialCommon.SerialInt32(ref memStream, ref _MAttackMax);
			SheetSerialCommon.SerialInt32(ref memStream, ref _MAttackMin);
			SheetSerialCommon.SerialInt32(ref memStream, ref _PDefence);
			SheetSerialCommon.SerialInt32(ref memStream, ref _MDefence);
			SheetSerialCommon.SerialInt32(ref memStream, ref _PhyAccurate);
			SheetSerialCommon.SerialInt32(ref memStream, ref _MagAccurate);
			SheetSerialCommon.SerialInt32(ref memStream, ref _PhyDodge);
			SheetSerialCommon.SerialInt32(ref memStream, ref _MagDodge);
			SheetSerialCommon.SerialInt32(ref memStream, ref _PhyBonus);
			SheetSerialCommon.SerialInt32(ref memStream, ref _MagBonus);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Parry);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Break);
			SheetSerialCommon.SerialString(ref memStream, ref _GrowID, true);
			SheetSerialCommon.SerialInt32(ref memStream, ref _MinGrow);
			SheetSerialCommon.SerialInt32(ref memStream, ref _MaxGrow);
		}
	}
}
