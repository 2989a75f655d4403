/*
 * Decodes a packed multi-target hit list into per-target records. UnPack reads a ulong array as a
 * stream of 16-bit words, four per element. Each target is a two-word header (slot and info, then
 * damage count), followed by one two-word entry per damage. Each CTarget sorts its entries into up
 * to four Damage records by damage type, and each Damage holds up to three values. The static
 * TmpTarget is the scratch target that is filled and then copied into Targets.
 */
using UnityEngine;
using System.Collections.Generic;

namespace T3GameClient
{
	public struct Damage
	{
		public byte DamageType;
		public int DamageValue1;
		public int DamageValue2;
		public int DamageValue3;

		public void Reset()
		{
			DamageType = 0;
			DamageValue1 = 0;
			DamageValue2 = 0;
			DamageValue3 = 0;
		}

		/// <summary>
		/// Fills the first slot that is still zero. A value of 0 leaves that slot at zero, so the
		/// next value overwrites it. Once all three slots are non-zero, further values are dropped.
		/// </summary>
		public void SetValue( int value )
		{
			if ( DamageValue1 == 0 )
			{
				DamageValue1 = value;
			}
			else if ( DamageValue2 == 0 )
			{
				DamageValue2 = value;
			}
			else if ( DamageValue3 == 0 )
			{
				DamageValue3 = value;
			}
		}
	}

	public struct CTarget
    {
		public byte TargetSlot;
        public byte Info;

		public Damage Damage1;
		public Damage Damage2;
		public Damage Damage3;
		public Damage Damage4;

		/// <summary>
		/// Number of damage entries announced in the header. It decides how many of Damage1 to
		/// Damage4 SetDamage may use.
		/// </summary>
		byte mCount;

        public void Reset()
        {
			// A slot of 255 marks an empty target, and UnPack treats it as the end of the list.
			TargetSlot = 255;
			Info = 0;
			mCount = 0;
			Damage1.Reset();
			Damage2.Reset();
			Damage3.Reset();
			Damage4.Reset();
        }

		 public void Init(byte slot, bool resist, byte dist)
		 {
			TargetSlot = slot;
			// Bit 7 is the resist flag and bits 0-6 are the distance, so distances are limited to
			// 0-127. For example, resist with dist 10 gives 0x8A.
			Info = (byte)( ( resist ? 0x80 : 0 ) | ( dist & 0x7F ) );
		 }

		/// <summary>
		/// The low byte is the slot and the high byte is Info. GetPacked builds the same layout in
		/// reverse.
		/// </summary>
		public void SetPacked( ushort value)
		{
			TargetSlot = (byte)( value & 0xFF );
			Info = (byte)( value >> 8 );
		}

		public void SetDamageCount( byte count )
		{
			mCount = count;
		}

		/// <summary>
		/// Tries the highest record allowed by mCount first and falls back toward Damage1, taking
		/// the first record whose type is unset or equal. With mCount 2, type 3 lands in Damage2,
		/// and a later type 4 falls through to Damage1. When no record matches, the value is
		/// dropped. index is not read.
		/// </summary>
		public void SetDamage( short index, byte damageType, int value )
		{
			if( mCount > 3 )
			{
				if( Damage4.DamageType == 0 || Damage4.DamageType == damageType )
				{
					Damage4.DamageType = damageType;
					Damage4.SetValue(value);
					return;
				}
			}
			if ( mCount > 2 )
			{
				if( Damage3.DamageType == 0 ||  Damage3.DamageType == damageType )
				{
					Damage3.DamageType = damageType;
					Damage3.SetValue(value);
					return;
				}
			}
			if ( mCount > 1 )
			{
				if( Damage2.DamageType == 0 ||  Damage2.DamageType == damageType )
				{
					Damage2.DamageType = damageType;
					Damage2.SetValue(value);
					return;
				}
			}
			if ( Damage1.DamageType == 0 ||  Damage1.DamageType == damageType )
			{
				Damage1.DamageType = damageType;
				Damage1.SetValue(value);
				return;
			}
		}

		public ushort GetPacked()
		{
			return (ushort)( (ushort)(TargetSlot) | (ushort)( Info << 8 ) );
		}

		public void AddDamage( uint value )
		{
		}
    }

	public class CMultiTarget
	{
		/// <summary>
		/// Shared by every CMultiTarget as UnPack's scratch target. Because CTarget is a struct,
		/// Targets.Add stores a copy of it.
		/// </summary>
		public static CTarget TmpTarget = new CTarget();
		
		public const float MULTI_TARGET_DISTANCE_UNIT = 0.78740156f;
		public List<CTarget> Targets;

		public CMultiTarget()
		{
			Targets = new List<CTarget>();
		}
		
		~CMultiTarget()
		{
			Targets = null;
		}
		
		public void Reset()
		{
			Targets.Clear();
		}
		
		/// <summary>
		/// innerIndex selects the 16-bit word inside srcVP[index]. Headers use two words, so damage
		/// entries always start at word 0 or 2 and take two words each. A finished target is added
		/// only when the next header begins, or after the loop ends.
		/// </summary>
		public void UnPack( ulong[] srcVP, uint numVP )
		{
			Targets.Clear();
			short damageCount = 0;
			int innerIndex = 0;
			uint index = 0;

			int realCount = 0;
			while ( index < numVP )
			{
				if ( damageCount <= 0 )
				{
					// realCount runs one ahead of Targets.Count while a target is being filled.
					// The first header adds nothing, and every later header first stores the
					// previous target.
					if ( realCount > Targets.Count )
					{
						Targets.Add(TmpTarget);
					}
					TmpTarget.Reset();
					TmpTarget.SetPacked( (ushort)( ( (ulong)( srcVP[index] ) >> ( 16 * innerIndex ) ) & 0xFFFF ) );
					// The terminator header returns at once. The previous target was already added
					// just above.
					if ( TmpTarget.TargetSlot == 255 )
					{
						return;
					}
					++realCount;
					++innerIndex;
					damageCount = (short)( ( (ulong)( srcVP[index] ) >> ( 16 * innerIndex ) ) & 0xFFFF );
					TmpTarget.SetDamageCount( (byte)damageCount );
					++innerIndex;
					// When the header ends at word 3, decoding continues at word 0 of the next
					// element, and any damage entries are read from there.
					if ( innerIndex > 3 )
					{
						++index;
						innerIndex = 0;
						continue;
					}
				}
				while ( damageCount > 0 )
				{
					// The low byte of the 32-bit entry is the damage type and the upper 24 bits
					// are the value. For example, 0x00012C05 gives type 5 and value 300.
					int x = (int)( ( (ulong)( srcVP[index] ) >> ( 16 * innerIndex ) ) & 0xFFFFFFFF );
					byte t = (byte)( x );
                    int v = (int)(x >> (8)) & 0xFFFFFF;

					--damageCount;
					TmpTarget.SetDamage( damageCount, t, v );
					innerIndex += 2;
					// The inner loop stops at each element boundary. The outer loop then resumes
					// the same target's damages, because damageCount is still above zero.
					if ( innerIndex > 3 )
					{
						++index;
						innerIndex = 0;
						break;
					}
				}
			}
			// Stores the last target when the data runs out without a 255 terminator.
			if ( realCount > Targets.Count )
			{
				Targets.Add(TmpTarget);
			}
		}
	}
}
