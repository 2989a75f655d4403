/*
 * Builds a creature's base definition from nested sheet records. DfnCreatureItem describes one
 * worn item, DfnCreatureEquipment groups nineteen item slots, DfnCreatureMoveSpeed holds movement
 * values, and DfnCreatureBasic ties a level, the equipment, the speeds and a type key together.
 * Each Serial override hands its fields to SheetSerialCommon in declaration order, and each nested
 * record is handled by SerialDfn at the point where its call stands, so the layout of one record
 * depends on the layouts of all records it contains.
 */
namespace BellaZo
{
	/// <summary>
	/// One item slot: an item key, three integer values for quality, texture and color, and a bind
	/// point key, serialized in that order.
	/// </summary>
	public class DfnCreatureItem : SheetDfn
	{
		private string _Item;
		public string Item { get { return SheetSerialCommon.KeyToValue(_Item); } }
		private int _Quality;
		public int Quality { get { return _Quality; } }
		private int _Texture;
		public int Texture { get { return _Texture; } }
		private int _Color;
		public int Color { get { return _Color; } }
		private string _BindPoint;
		public string BindPoint { get { return SheetSerialCommon.KeyToValue(_BindPoint); } }

		public override void Serial (ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialString(ref memStream, ref _Item, true);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Quality);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Texture);
			SheetSerialCommon.SerialInt32(ref memStream, ref _Color);
			SheetSerialCommon.SerialString(ref memStream, ref _BindPoint, true);
		}
	}

	/// <summary>
	/// Each of the nineteen slots is a separate DfnCreatureItem field with a read-only accessor.
	/// The left and right ears, wrists, fingers, ankles and hands are distinct fields.
	/// </summary>
	public class DfnCreatureEquipment : SheetDfn
	{
		private DfnCreatureItem _Body;
		public DfnCreatureItem Body { get { return _Body; } }
		private DfnCreatureItem _Legs;
		public DfnCreatureItem Legs { get { return _Legs; } }
		private DfnCreatureItem _Arms;
		public DfnCreatureItem Arms { get { return _Arms; } }
		private DfnCreatureItem _Hands;
		public DfnCreatureItem Hands { get { return _Hands; } }
		private DfnCreatureItem _Feet;
		public DfnCreatureItem Feet { get { return _Feet; } }
		private DfnCreatureItem _Head;
		public DfnCreatureItem Head { get { return _Head; } }
		private DfnCreatureItem _Face;
		public DfnCreatureItem Face { get { return _Face; } }
		private DfnCreatureItem _Headdress;
		public DfnCreatureItem Headdress { get { return _Headdress; } }
		private DfnCreatureItem _EarL;
		public DfnCreatureItem EarL { get { return _EarL; } }
		private DfnCreatureItem _EarR;
		public DfnCreatureItem EarR { get { return _EarR; } }
		private DfnCreatureItem _Neck;
		public DfnCreatureItem Neck { get { return _Neck; } }
		private DfnCreatureItem _WristL;
		public DfnCreatureItem WristL { get { return _WristL; } }
		private DfnCreatureItem _WristR;
		public DfnCreatureItem WristR { get { return _WristR; } }
		private DfnCreatureItem _FingerL;
		public DfnCreatureItem FingerL { get { return _FingerL; } }
		private DfnCreatureItem _FingerR;
		public DfnCreatureItem FingerR { get { return _FingerR; } }
		private DfnCreatureItem _AnkleL;
		public DfnCreatureItem AnkleL { get { return _AnkleL; } }
		private DfnCreatureItem _AnkleR;
		public DfnCreatureItem AnkleR { get { return _AnkleR; } }
		private DfnCreatureItem _HandL;
		public DfnCreatureItem HandL { get { return _HandL; } }
		private DfnCreatureItem _HandR;
		public DfnCreatureItem HandR { get { return _HandR; } }

		/// <summary>
		/// Slots are processed from Body through HandR exactly as listed. Every slot has the same
		/// type, so if two of these calls were swapped the data would still load, but each item
		/// would land in the wrong slot.
		/// </summary>
		public override void Serial (ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialDfn<DfnCreatureItem>(ref memStream, ref _Body);
			SheetSerialCommon.SerialDfn<DfnCreatureItem>(ref memStream, ref _Legs);
			SheetSerialCommon.SerialDfn<DfnCreatureItem>(ref memStream, ref _Arms);
			SheetSerialCommon.SerialDfn<DfnCreatureItem>(ref memStream, ref _Hands);
			SheetSerialCommon.SerialDfn<DfnCreatureItem>(ref memStream, ref _Feet);
			SheetSerialCommon.SerialDfn<DfnCreatureItem>(ref memStream, ref _Head);
			SheetSerialCommon.SerialDfn<DfnCreatureItem>(ref memStream, ref _Face);
			SheetSerialCommon.SerialDfn<DfnCreatureItem>(ref memStream, ref _Headdress);
			SheetSerialCommon.SerialDfn<DfnCreatureItem>(ref memStream, ref _EarL);
			SheetSerialCommon.SerialDfn<DfnCreatureItem>(ref memStream, ref _EarR);
			SheetSerialCommon.SerialDfn<DfnCreatureItem>(ref memStream, ref _Neck);
			SheetSerialCommon.SerialDfn<DfnCreatureItem>(ref memStream, ref _WristL);
			SheetSerialCommon.SerialDfn<DfnCreatureItem>(ref memStream, ref _WristR);
			SheetSerialCommon.SerialDfn<DfnCreatureItem>(ref memStream, ref _FingerL);
			SheetSerialCommon.SerialDfn<DfnCreatureItem>(ref memStream, ref _FingerR);
			SheetSerialCommon.SerialDfn<DfnCreatureItem>(ref memStream, ref _AnkleL);
			SheetSerialCommon.SerialDfn<DfnCreatureItem>(ref memStream, ref _AnkleR);
			SheetSerialCommon.SerialDfn<DfnCreatureItem>(ref memStream, ref _HandL);
			SheetSerialCommon.SerialDfn<DfnCreatureItem>(ref memStream, ref _HandR);
		}
	}

	/// <summary>
	/// Movement settings: walk speed, run speed and group dispersion as doubles, a hit-run key
	/// resolved on read, and an integer death-fly stage.
	/// </summary>
	public class DfnCreatureMoveSpeed : SheetDfn
	{
		private double _WalkSpeed;
		public double WalkSpeed { get { return _WalkSpeed; } }
		private double _RunSpeed;
		public double RunSpeed { get { return _RunSpeed; } }
		private double _GroupDispersion;
		public double GroupDispersion { get { return _GroupDispersion; } }
		private string _CanHitRun;
		/// <summary>
		/// Like the other string columns here, CanHitRun resolves its stored key through
		/// KeyToValue.
		/// </summary>
		public string CanHitRun { get { return SheetSerialCommon.KeyToValue(_CanHitRun); } }
		private int _DeathFlyStage;
		public int DeathFlyStage { get { return _DeathFlyStage; } }

		public override void Serial (ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialDouble(ref memStream, ref _WalkSpeed);
			SheetSerialCommon.SerialDouble(ref memStream, ref _RunSpeed);
			SheetSerialCommon.SerialDouble(ref memStream, ref _GroupDispersion);
			SheetSerialCommon.SerialString(ref memStream, ref _CanHitRun, true);
			SheetSerialCommon.SerialInt32(ref memStream, ref _DeathFlyStage);
		}
	}

	public class DfnCreatureBasic : SheetDfn
	{
		private int _Level;
		public int Level { get { return _Level; } }
		private DfnCreatureEquipment _Equipment;
		/// <summary>
		/// Equipment is the only member of this class with a setter, so callers can replace the
		/// whole equipment set after loading. Level, MoveSpeeds and CreatureBasicType keep the
		/// values Serial gave them.
		/// </summary>
		public DfnCreatureEquipment Equipment { get { return _Equipment; } set { _Equipment = value; } }
		private DfnCreatureMoveSpeed _MoveSpeeds;
		public DfnCreatureMoveSpeed MoveSpeeds { get { return _MoveSpeeds; } }
		private string _CreatureBasicType;
		public string CreatureBasicType { get { return SheetSerialCommon.KeyToValue(_CreatureBasicType); } }

		/// <summary>
		/// The order is level, equipment record, move-speed record, then the type key. The
		/// equipment record brings all nineteen item slots with it, so any change to
		/// DfnCreatureItem or DfnCreatureEquipment shifts where MoveSpeeds and CreatureBasicType
		/// are found.
		/// </summary>
		public override void Serial (ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialInt32(ref memStream, ref _Level);
			SheetSerialCommon.SerialDfn<DfnCreatureEquipment>(ref memStream, ref _Equipment);
			SheetSerialCommon.SerialDfn<DfnCreatureMoveSpeed>(ref memStream, ref _MoveSpeeds);
			SheetSerialCommon.SerialString(ref memStream, ref _CreatureBasicType, true);
		}
	}
}
