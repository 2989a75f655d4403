/*
 * Identifies an attack by a type plus a 64-bit payload, which can be read as spell info, a range
 * weapon type, a creature attack index or a damage shield type. BuildSheet always writes the spell
 * view from the raw definition. Equality and ordering of both the struct and the sheet compare
 * only spell ID and level, and ignore Type and spell mode.
 */
using System;
using Common;
using MBEHAV;
using RANGE_WEAPON_TYPE;
namespace BellaZo
{
	public class CAttackIDSheet : EntitySheet
	{
		public enum TType
		{
			Melee,
			Range,
			Magic,
			Creature,
			DamageShield,
			Unknown
		}

		public struct CSpellInfo
		{
			public short ID;
			public short Level;
			public MAGICFX.TSpellMode Mode;
			public override bool Equals(object obj)
			{
				return base.Equals(obj);
			}
			public override int GetHashCode()
			{
				return base.GetHashCode();
			}
			public static bool operator ==(CSpellInfo lhs, CSpellInfo rhs)
			{
				if (lhs == null)
				{
					return rhs == null;
				}
				if (rhs == null)
				{
					return false;
				}
				// Spell mode is not compared, so two spells that differ only in Mode count as
				// equal.
				return lhs.Level == rhs.Level && lhs.ID == rhs.ID;
			}
			public static bool operator !=(CSpellInfo lhs, CSpellInfo rhs)
			{
                return !(lhs == rhs);
			}
			/// <summary>
			/// Orders by id first, then by level when the ids match.
			/// </summary>
			public static bool operator >(CSpellInfo lhs, CSpellInfo rhs)
			{
				return lhs.ID > rhs.ID || (lhs.ID == rhs.ID && lhs.Level > rhs.Level);
			}
			public static bool operator <(CSpellInfo lhs, CSpellInfo rhs)
			{
				return lhs.ID < rhs.ID || (lhs.ID == rhs.ID && lhs.Level < rhs.Level);
			}
		}

		public struct TAttackUnion
		{
			public ulong Data;
			public CSpellInfo SpellInfo
			{
				get
				{
					// ID comes from the low 16 bits, Level from the next 16, and Mode from bit 32
					// upward.
					return new CSpellInfo
					{
						ID = (short)this.Data,
						Level = (short)(this.Data >> 16),
						Mode = (MAGICFX.TSpellMode)(this.Data >> 32)
					};
				}
				set
				{
					ulong data = (ulong)value.ID;
					ulong levelBits = (ulong)((ulong)value.Level << 16);
					ulong modeBits = (ulong)((ulong)((long)value.Mode) << 32);
					// For example, ID 5, Level 2 and Mode 1 give 5 + 131072 + 4294967296, with
					// each part in its own bit range.
					this.Data = data + levelBits + modeBits;
				}
			}
			public TRangeWeaponType RangeWeaponType
			{
				get
				{
					return (TRangeWeaponType)this.Data;
				}
				set
				{
					// Unlike the two uint setters below, this overwrites all 64 bits of Data.
					this.Data = (ulong)((long)value);
				}
			}
			public uint CreatureAttackIndex
			{
				get
				{
					return (uint)this.Data;
				}
				set
				{
					// The mask keeps the upper half of Data, so the addition replaces only the low
					// 32 bits that the getter reads.
					this.Data &= 18446744069414584320uL;
					this.Data += value;
				}
			}
			public uint DamageShieldType
			{
				get
				{
					return (uint)this.Data;
				}
				set
				{
					this.Data &= 18446744069414584320uL;
					this.Data += value;
				}
			}
		}

        private DfnAttackId m2AttackId = new DfnAttackId();
        public TType Type;
        public TAttackUnion AttackInfo;
		public CAttackIDSheet()
		{
		}
        public override bool Serial(ref ZenraLix.MemStream memStream)
        {
            m2AttackId.Serial(ref memStream);
            AfterSerial();
            return true;
        }

		public override bool BuildSheet(SheetDfn sheetDfn)
		{
			DfnAttackId sheet = sheetDfn as DfnAttackId;
			if (sheet == null)
			{
				return false;
			}
			// The given definition replaces the held one, and AfterSerial then runs again. A wrong
			// type returns false and leaves the sheet unchanged.
			this.m2AttackId = sheet;
			this.AfterSerial();
			return true;
		}

		protected override bool BuildSheet()
		{
			// The raw attack type is cast to TType without a range check.
			this.Type = (CAttackIDSheet.TType) this.m2AttackId.AttackeType;
			// The spell setter rebuilds Data from ID, Level and Mode alone, so this replaces the
			// whole payload.
			CAttackIDSheet.CSpellInfo spellInfo = this.AttackInfo.SpellInfo;
			spellInfo.ID = (short)this.m2AttackId.SkillID;
			spellInfo.Level = (short)this.m2AttackId.SkillLevel;
			spellInfo.Mode = this.m2AttackId.SpellMode;
			this.AttackInfo.SpellInfo = spellInfo;
			return true;
		}

		public override void Reset()
		{
			// Puts the sheet back to an unknown type with an all-zero payload.
			this.Type = CAttackIDSheet.TType.Unknown;
			this.AttackInfo.Data = 0uL;
		}

		public override bool Equals(object obj)
		{
			return base.Equals(obj);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static bool operator ==(CAttackIDSheet lhs, CAttackIDSheet rhs)
		{
            // The casts to object keep these null checks from calling this operator again.
            if ((object)lhs == null)
            {
                return (object)rhs == null;
            }
            if ((object)rhs == null)
            {
                return false;
            }
			if (lhs.AttackInfo.SpellInfo == rhs.AttackInfo.SpellInfo)
			{
				return true;
			}
			return false;
		}

		public static bool operator !=(CAttackIDSheet lhs, CAttackIDSheet rhs)
		{
            return !(lhs == rhs);
		}

		public static bool operator <(CAttackIDSheet lhs, CAttackIDSheet rhs)
		{
			if (lhs == rhs)
			{
				return false;
			}
            return lhs.AttackInfo.SpellInfo < rhs.AttackInfo.SpellInfo;
		}

		public static bool operator >(CAttackIDSheet lhs, CAttackIDSheet rhs)
		{
            if (lhs == rhs)
            {
                return false;
            }
            // Because equality already covers a matching ID and Level, anything that is neither
            // equal nor less counts as greater.
            return !(lhs < rhs);
		}
	}
}
