/*
 * Wraps a raw attack definition. At build time it turns the string flags, the target type and the
 * casting and aiming points into typed fields. FX names, delays, speeds and hit count are read
 * straight from the raw entry on each access. The sheet is filled either from a stream through
 * Serial or from an already-read entry through BuildSheet(SheetDfn), which AttackListSheet uses.
 * Both paths then call AfterSerial.
 */
using Common;
namespace BellaZo
{
	public class CAttackSheet : EntitySheet
	{
        private DfnAttackEntry m2Attack = new DfnAttackEntry();
        private MAGICFX.TSpellMode _ProjectileMode;
		private bool _IsImpactLocalised;
		private bool _PlayImpactFXOnleyMainTarget;
		private bool _PlayImpatcAnim;
		private bool _LetProjectileStickedOnTarget;
		private bool _ForceUseProjectileDelay;
		private bool _ApplyItemOffsetToWeaponBone;
		private Common.TTargetType _TargetType;
		private FxStickMode _DefaultCastingPoint;
		private FxStickMode _DefaultAimingPoint;

        public override bool Serial(ref ZenraLix.MemStream memStream)
        {
            m2Attack.Serial(ref memStream);
            AfterSerial();
            return true;
        }

		/// <summary>
		/// An argument that is not a DfnAttackEntry is ignored, but the method still returns true
		/// and keeps the previous definition.
		/// </summary>
		public override bool BuildSheet(SheetDfn sheetDfn)
		{
			DfnAttackEntry sheet = sheetDfn as DfnAttackEntry;
			if (sheet != null)
			{
				this.m2Attack = sheet;
				this.AfterSerial();
			}
			return true;
		}

		protected override bool BuildSheet()
		{
			this._ProjectileMode = this.m2Attack.ProjectileMode;
			// Always false, whatever the raw data holds.
			this._IsImpactLocalised = false;
			// The string-to-flag rules live in SheetSerialCommon.StringToBoolean.
			this._PlayImpactFXOnleyMainTarget = SheetSerialCommon.StringToBoolean(this.m2Attack.PlayImpactFxOnlyOnMainTarget);
			this._PlayImpatcAnim = SheetSerialCommon.StringToBoolean(this.m2Attack.PlayImpactAnim);
			this._LetProjectileStickedOnTarget = SheetSerialCommon.StringToBoolean(this.m2Attack.LetProjectieStickedOnTarget);
			this._ForceUseProjectileDelay = SheetSerialCommon.StringToBoolean(this.m2Attack.ForceUseProjectileDelay);
			this._ApplyItemOffsetToWeaponBone = SheetSerialCommon.StringToBoolean(this.m2Attack.ApplyItemOffsetToWeaponBone);
			// The parsed integer is cast to the enum without a range check.
			this._TargetType = (Common.TTargetType)SheetSerialCommon.StringToInt32(this.m2Attack.TargetType);
			// When a raw point is absent, the field keeps whatever value it already had.
			if (this.m2Attack.DefaultCastingPoint != null)
			{
				this._DefaultCastingPoint.Build(this.m2Attack.DefaultCastingPoint);
			}
			if (this.m2Attack.DefalultAimingPoint != null)
			{
				this._DefaultAimingPoint.Build(this.m2Attack.DefalultAimingPoint);
			}
			// The base class's BuildSheet runs last, and its result becomes this method's result.
			return base.BuildSheet();
		}

		public MAGICFX.TSpellMode ProjectileMode
		{
			get
			{
				return this._ProjectileMode;
			}
		}

		public string AttackBeginFX
		{
			get
			{
				return this.m2Attack.AttackBeginFx;
			}
		}
		public string AttackLoopFX
		{
			get
			{
				return this.m2Attack.AttackLoopFx;
			}
		}
		public string AttackEndFX
		{
			get
			{
				return this.m2Attack.AttackEndFx;
			}
		}
		public string AttackStaticObjectCastFX
		{
			get
			{
				return this.m2Attack.AttackStaticObjectCastFx;
			}
		}
		/// <summary>
		/// Always empty, since nothing in the raw entry backs it.
		/// </summary>
		public string AttackFailFX
		{
			get
			{
				return string.Empty;
			}
		}
		public string projectileFX
		{
			get
			{
				return this.m2Attack.ProjectileFx;
			}
		}
		public string ImpactFX
		{
			get
			{
				return this.m2Attack.ImpactFx;
			}
		}
		/// <summary>
		/// The raw value is only converted to float here, with no unit change, unlike the
		/// millisecond delays in AudioSheet.
		/// </summary>
		public float ProjectileDelay
		{
			get
			{
				return (float)this.m2Attack.ProjectileDelay;
			}
		}
		public float StaticObjectProjectileDelay
		{
			get
			{
				return (float)this.m2Attack.StaticObjectProjectileDelay;
			}
		}
		public bool IsImpactLocalised
		{
			get
			{
				return this._IsImpactLocalised;
			}
		}
		public FxStickMode DefaultCastingPoint
		{
			get
			{
				return this._DefaultCastingPoint;
			}
		}
		public FxStickMode DefaultAimingPoint
		{
			get
			{
				return this._DefaultAimingPoint;
			}
		}
		public bool PlayImpactFXOnleyMainTarget
		{
			get
			{
				return this._PlayImpactFXOnleyMainTarget;
			}
		}
		public bool PlayImpatcAnim
		{
			get
			{
				return this._PlayImpatcAnim;
			}
		}
		public bool LetProjectileStickedOnTarget
		{
			get
			{
				return this._LetProjectileStickedOnTarget;
			}
		}
		public bool ForceUseProjectileDelay
		{
			get
			{
				return this._ForceUseProjectileDelay;
			}
		}
		public bool ApplyItemOffsetToWeaponBone
		{
			get
			{
				return this._ApplyItemOffsetToWeaponBone;
			}
		}
		public Common.TTargetType TargetType
		{
			get
			{
				return this._TargetType;
			}
		}
		public float ProjectileSpeed
		{
			get
			{
				return (float)this.m2Attack.ProjectilSpeed;
			}
		}
		public float ParabolaHeith
		{
			get
			{
				return (float)this.m2Attack.ParabolaHeight;
			}
		}
		public float RascallyTime
		{
			get
			{
				return (float)this.m2Attack.RascallyTime;
			}
		}
		/// <summary>
		/// Returned exactly as stored in the raw entry.
		/// </summary>
		public int HitCount
		{
			get
			{
				return this.m2Attack.HitCount;
			}
		}
	}
}
