/*
 * Holds one attack's presentation settings loaded from a sheet: effect keys, projectile timing and
 * motion values, a hit count, and two nested stick-mode records for the casting and aiming points.
 * Serial passes every private field by ref to a SheetSerialCommon helper, which can then assign
 * it, and the fixed order of those calls is the record's layout in the MemStream. String columns
 * keep their stored key and run it through KeyToValue each time their property is read, while
 * numeric columns are returned as stored.
 */
namespace BellaZo
{
	public class DfnAttackEntry : SheetDfn
	{
		/// <summary>
		/// Kept as a plain int because SerialInt32 fills it. The property casts it to TSpellMode on
		/// every read, and C# performs that cast even for numbers that no enum member names.
		/// </summary>
		private int _ProjectileMode;
		public MAGICFX.TSpellMode ProjectileMode { get { return (MAGICFX.TSpellMode)_ProjectileMode; } }
		private string _PlayImpactFxOnlyOnMainTarget;
		public string PlayImpactFxOnlyOnMainTarget { get { return SheetSerialCommon.KeyToValue(_PlayImpactFxOnlyOnMainTarget); } }
		private double _ProjectileDelay;
		public double ProjectileDelay { get { return _ProjectileDelay; } }
		private string _AttackBeginFx;
		public string AttackBeginFx { get { return SheetSerialCommon.KeyToValue(_AttackBeginFx); } }
		private string _AttackLoopFx;
		public string AttackLoopFx { get { return SheetSerialCommon.KeyToValue(_AttackLoopFx); } }
		private string _AttackEndFx;
		public string AttackEndFx { get { return SheetSerialCommon.KeyToValue(_AttackEndFx); } }
		private string _ProjectileFx;
		public string ProjectileFx { get { return SheetSerialCommon.KeyToValue(_ProjectileFx); } }
		private string _ImpactFx;
		public string ImpactFx { get { return SheetSerialCommon.KeyToValue(_ImpactFx); } }
		/// <summary>
		/// Nested record filled by SerialDfn. Unlike most members here it has a setter, so callers
		/// can put another DfnStickMode in place after loading, and the getter returns whatever was
		/// last assigned.
		/// </summary>
		private DfnStickMode _DefaultCastingPoint;
		public DfnStickMode DefaultCastingPoint { get { return _DefaultCastingPoint; } set { _DefaultCastingPoint = value; } }
		private DfnStickMode _DefalultAimingPoint;
		public DfnStickMode DefalultAimingPoint { get { return _DefalultAimingPoint; } set { _DefalultAimingPoint = value; } }
		private string _PlayImpactAnim;
		public string PlayImpactAnim { get { return SheetSerialCommon.KeyToValue(_PlayImpactAnim); } }
		private string _LetProjectieStickedOnTarget;
		public string LetProjectieStickedOnTarget { get { return SheetSerialCommon.KeyToValue(_LetProjectieStickedOnTarget); } }
		private string _AttackStaticObjectCastFx;
		public string AttackStaticObjectCastFx { get { return SheetSerialCommon.KeyToValue(_AttackStaticObjectCastFx); } }
		private double _StaticObjectProjectileDelay;
		public double StaticObjectProjectileDelay { get { return _StaticObjectProjectileDelay; } }
		private string _ForceUseProjectileDelay;
		public string ForceUseProjectileDelay { get { return SheetSerialCommon.KeyToValue(_ForceUseProjectileDelay); } }
		private string _ApplyItemOffsetToWeaponBone;
		public string ApplyItemOffsetToWeaponBone { get { return SheetSerialCommon.KeyToValue(_ApplyItemOffsetToWeaponBone); } }
		private string _TargetType;
		public string TargetType { get { return SheetSerialCommon.KeyToValue(_TargetType); } }
		private double _ProjectilSpeed;
		public double ProjectilSpeed { get { return _ProjectilSpeed; } }
		private double _ParabolaHeight;
		public double ParabolaHeight { get { return _ParabolaHeight; } }
		private double _RascallyTime;
		public double RascallyTime { get { return _RascallyTime; } }
		private int _HitCount;
		public int HitCount { get { return _HitCount; } }
		private string _WeaponEffectParam;
		public string WeaponEffectParam { get { return SheetSerialCommon.KeyToValue(_WeaponEffectParam); } }

		/// <summary>
		/// Columns are handled strictly in this sequence, so adding, removing or reordering a line
		/// shifts every later field against the stream. Any change here must match the order in
		/// which the data was laid out. Ints use SerialInt32, doubles SerialDouble and strings
		/// SerialString with true, so changing a field's type also means changing its helper call.
		/// </summary>
		public override void Serial (ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialInt32(ref memStream, ref _ProjectileMode);
			SheetSerialCommon.SerialString(ref memStream, ref _PlayImpactFxOnlyOnMainTarget, true);
			SheetSerialCommon.SerialDouble(ref memStream, ref _ProjectileDelay);
			SheetSerialCommon.SerialString(ref memStream, ref _AttackBeginFx, true);
			SheetSerialCommon.SerialString(ref memStream, ref _AttackLoopFx, true);
			SheetSerialCommon.SerialString(ref memStream, ref _AttackEndFx, true);
			SheetSerialCommon.SerialString(ref memStream, ref _ProjectileFx, true);
			SheetSerialCommon.SerialString(ref memStream, ref _ImpactFx, true);
			// Both stick-mode records sit between ImpactFx and PlayImpactAnim, and each is handled
			// as a whole nested DfnStickMode.
			SheetSerialCommon.SerialDfn<DfnStickMode>(ref memStream, ref _DefaultCastingPoint);
			SheetSerialCommon.SerialDfn<DfnStickMode>(ref memStream, ref _DefalultAimingPoint);
			SheetSerialCommon.SerialString(ref memStream, ref _PlayImpactAnim, true);
			SheetSerialCommon.SerialString(ref memStream, ref _LetProjectieStickedOnTarget, true);
			SheetSerialCommon.SerialString(ref memStream, ref _AttackStaticObjectCastFx, true);
			SheetSerialCommon.SerialDouble(ref memStream, ref _StaticObjectProjectileDelay);
			SheetSerialCommon.SerialString(ref memStream, ref _ForceUseProjectileDelay, true);
			SheetSerialCommon.SerialString(ref memStream, ref _ApplyItemOffsetToWeaponBone, true);
			SheetSerialCommon.SerialString(ref memStream, ref _TargetType, true);
			SheetSerialCommon.SerialDouble(ref memStream, ref _ProjectilSpeed);
			SheetSerialCommon.SerialDouble(ref memStream, ref _ParabolaHeight);
			SheetSerialCommon.SerialDouble(ref memStream, ref _RascallyTime);
			SheetSerialCommon.SerialInt32(ref memStream, ref _HitCount);
			SheetSerialCommon.SerialString(ref memStream, ref _WeaponEffectParam, true);
		}
	}
}
