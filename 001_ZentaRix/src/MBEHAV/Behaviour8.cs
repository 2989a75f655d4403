/*
 * Packs a behaviour record into one 64-bit Data word and offers several overlapping typed views of
 * it. First-level views (Combat, Range, Spell, CreatureAttack, ForageProspection) map one field
 * per byte starting at byte 0. Second-level views (Combat2, Spell2, CreatureAttack2) start at byte
 * 1, and Data2 exposes bits 8–39 as a whole. The public GetT* methods decode a 16-bit compressed
 * value into a view only while the backing bits are still zero, write the result into Data, and
 * from then on return the stored view. TBehaviour8 wraps a single byte compared against EBehaviour
 * values.
 */
using System;

using UnityEngine;

namespace MBEHAV
{
    public struct TBehaviour
    {
        /// <summary>
        /// Getter and setter place these fields in bytes 0–5 of Data, in declaration order.
        /// </summary>
        public struct TCombat
        {
            public byte Time;
            public byte HitType;
            public byte ImpactIntensity;
            public byte ActionDuration;
            public byte Localisation;
            public byte KillingBlow;
        }

        /// <summary>
        /// Occupies bytes 0–4 of Data; byte 0 is Time, as in every first-level view.
        /// </summary>
        public struct TRange
        {
            public byte Time;
            public byte WeaponType;
            public byte ImpactIntensity;
            public byte Localisation;
            public byte Unused;
        }

        /// <summary>
        /// Occupies bytes 0–4 of Data.
        /// </summary>
        public struct TSpell
        {
            public byte Time;
            public byte SpellMode;
            public byte SkillLevel;
            public byte SpellIntensity;
            public byte Resist;
        }

        /// <summary>
        /// Occupies bytes 0–5 of Data.
        /// </summary>
        public struct TCreatureAttack
        {
            public byte Time;
            public byte Resist;
            public byte ImpactIntensity;
            public byte ActionDuration;
            public byte Localisation;
            public byte MagicImpactIntensity;
        }

        /// <summary>
        /// Occupies bytes 0–3 of Data.
        /// </summary>
        public struct TForageProspection
        {
            public byte Time;
            public byte Range;
            public byte Angle;
            public byte Level;
        }

        /// <summary>
        /// Occupies bytes 1–3 of Data, so the byte-0 Time written by a first-level view survives.
        /// </summary>
        public struct TCombat2
        {
            public byte TargetMode;
            public byte DamageType;
            public byte Unused;
        }

        /// <summary>
        /// Occupies bytes 1–2 of Data.
        /// </summary>
        public struct TSpell2
        {
            public byte SelfSpell;
            public byte Unused;
        }

        /// <summary>
        /// Occupies bytes 1–4 of Data.
        /// </summary>
        public struct TCreatureAttack2
        {
            public byte TargetMode;
            public byte HitType;
            public byte DamageType;
            public byte Unused;
        }

        /// <summary>
        /// The only stored state: all views read and write slices of it, so they overlap. For
        /// example, Combat.HitType and Combat2.TargetMode are both bits 8–15, and writing one view
        /// overwrites bytes another view reads.
        /// </summary>
        public ulong Data;

        /// <summary>
        /// Private, so callers reach it only through GetTCombat; field i is read from bits 8i to
        /// 8i+7.
        /// </summary>
        TCombat Combat
        {
            get
            {
                return new TCombat
                {
                    Time = (byte)Data,
                    HitType = (byte)(Data >> 8),
                    ImpactIntensity = (byte)(Data >> 16),
                    ActionDuration = (byte)(Data >> 24),
                    Localisation = (byte)(Data >> 32),
                    KillingBlow = (byte)(Data >> 40)
                };
            }
            set
            {
                ulong tm = value.Time;
                ulong typ = value.HitType;
                ulong itx = value.ImpactIntensity;
                ulong act = value.ActionDuration;
                ulong loc = value.Localisation;
                ulong klb = value.KillingBlow;
                // Clearing the low 48 bits first makes the following += behave like a bitwise OR
                // while keeping the top two bytes. For example, Time=3 and HitType=2 leave the low
                // word as 0x0203.
                Data &= 0xFFFF000000000000;
                Data += tm + (typ << 8) + (itx << 16) + (act << 24) + (loc << 32) + (klb << 40);
            }
        }
        TRange Range
        {
            get
            {
                return new TRange
                {
                    Time = (byte)Data,
                    WeaponType = (byte)(Data >> 8),
                    ImpactIntensity = (byte)(Data >> 16),
                    Localisation = (byte)(Data >> 24),
                    Unused = (byte)(Data >> 32)
                };
            }
            set
            {
                ulong tm = value.Time;
                ulong wea = value.WeaponType;
                ulong itx = value.ImpactIntensity;
                ulong loc = value.Localisation;
                ulong unu = value.Unused;
                // Clears the low 40 bits, one byte for each of the five fields, before adding the
                // new ones.
                Data &= 0xFFFFFF0000000000;
                Data += tm + (wea << 8) + (itx << 16) + (loc << 24) + (unu << 32);
            }
        }
        TSpell Spell
        {
            get
            {
                return new TSpell
                {
                    Time = (byte)Data,
                    SpellMode = (byte)(Data >> 8),
                    SkillLevel = (byte)(Data >> 16),
                    SpellIntensity = (byte)(Data >> 24),
                    Resist = (byte)(Data >> 32)
                };
            }
            set
            {
                ulong tm = value.Time;
                ulong mod = value.SpellMode;
                ulong lev = value.SkillLevel;
                ulong itx = value.SpellIntensity;
                ulong inv = value.Resist;
                Data &= 0xFFFFFF0000000000;
                Data += tm + (mod << 8) + (lev << 16) + (itx << 24) + (inv << 32);
            }
        }
        TCreatureAttack CreatureAttack
        {
            get
            {
                return new TCreatureAttack
                {
                    Time = (byte)Data,
                    Resist = (byte)(Data >> 8),
                    ImpactIntensity = (byte)(Data >> 16),
                    ActionDuration = (byte)(Data >> 24),
                    Localisation = (byte)(Data >> 32),
                    MagicImpactIntensity = (byte)(Data >> 40)
                };
            }
            set
            {
                ulong tm = value.Time;
                ulong res = value.Resist;
                ulong itx = value.ImpactIntensity;
                ulong act = value.ActionDuration;
                ulong loc = value.Localisation;
                ulong mag = value.MagicImpactIntensity;
                Data &= 0xFFFF000000000000;
                Data += tm + (res << 8) + (itx << 16) + (act << 24) + (loc << 32) + (mag << 40);
            }
        }
        TForageProspection ForageProspection
        {
            get
            {
                return new TForageProspection
                {
                    Time = (byte)Data,
                    Range = (byte)(Data >> 8),
                    Angle = (byte)(Data >> 16),
                    Level = (byte)(Data >> 24)
                };
            }
            set
            {
                ulong tm = value.Time;
                ulong ran = value.Range;
                ulong ang = value.Angle;
                ulong lvl = value.Level;
                // Clears only the low 32 bits, because this view has four fields.
                Data &= 0xFFFFFFFF00000000;
                Data += tm + (ran << 8) + (ang << 16) + (lvl << 24);
            }
        }
        /// <summary>
        /// Bits 8–39 as one value. The setter clears exactly that span, so byte 0 and the top three
        /// bytes are kept. For example, with byte 0 = 0x07, setting 0x0102 makes the low three
        /// bytes 0x010207.
        /// </summary>
        public uint Data2
        {
            get { return (uint)(Data >> 8); }
            set
            {
                ulong val = value;
                Data &= 0xFFFFFF00000000FF;
                Data += val << 8;
            }
        }

        TCombat2 Combat2
        {
            get
            {
                return new TCombat2
                {
                    TargetMode = (byte)(Data >> 8),
                    DamageType = (byte)(Data >> 16),
                    Unused = (byte)(Data >> 24)
                };
            }
            set
            {
                ulong tmd = value.TargetMode;
                ulong dmt = value.DamageType;
                ulong unu = value.Unused;
                // Clears only bits 8–31, so byte 4, which Data2 still covers, is left untouched by
                // this view.
                Data &= 0xFFFFFFFF000000FF;
                Data += (tmd << 8) + (dmt << 16) + (unu << 24);
            }
        }
        TSpell2 Spell2
        {
            get
            {
                return new TSpell2
                {
                    SelfSpell = (byte)(Data >> 8),
                    Unused = (byte)(Data >> 16)
                };
            }
            set
            {
                ulong ssp = value.SelfSpell;
                ulong unu = value.Unused;
                // Clears only bits 8–23.
                Data &= 0xFFFFFFFFFF0000FF;
                Data += (ssp << 8) + (unu << 16);
            }
        }
        TCreatureAttack2 CreatureAttack2
        {
            get
            {
                return new TCreatureAttack2
                {
                    TargetMode = (byte)(Data >> 8),
                    HitType = (byte)(Data >> 16),
                    DamageType = (byte)(Data >> 24),
                    Unused = (byte)(Data >> 32)
                };
            }
            set
            {
                ulong tmd = value.TargetMode;
                ulong tht = value.HitType;
                ulong dmt = value.DamageType;
                ulong unu = value.Unused;
                Data &= 0xFFFFFF00000000FF;
                Data += (tmd << 8) + (tht << 16) + (dmt << 24) + (unu << 32);
            }
        }

        /// <summary>
        /// Returns the bits of data from position 16-size upward, then subtracts them so the next
        /// call sees only the lower bits. size is therefore a running count from the top, not a
        /// field width. For example, with data=0xB6A5, size 1 returns 1 and leaves 0x36A5; then
        /// size 4 returns 3 and leaves 0x06A5.
        /// </summary>
        byte Serial(ref ushort data, int size)
        {
            byte result = (byte)(data >> (16 - size));
            data = (ushort)(data - (result << (16 - size)));
            return result;
        }
        public TCombat GetTCombat(ushort data)
        {
            TCombat result = Combat;
            // Decodes only when Data is still empty and the input is non-zero. Otherwise it
            // returns the stored view, or an all-zero view when both are zero.
            if (Data != 0 || data == 0)
                return result;
            ushort wrk = data;
            // Layout from the top bit down: bit 15 KillingBlow, 12–14 Localisation, 10–11
            // ActionDuration, 7–9 ImpactIntensity, 4–6 HitType, 0–3 Time. 0xB6A5 decodes to 1, 3,
            // 1, 5, 2, 5.
            result.KillingBlow = Serial(ref wrk, 1);
            result.Localisation = Serial(ref wrk, 4);
            result.ActionDuration = Serial(ref wrk, 6);
            result.ImpactIntensity = Serial(ref wrk, 9);
            result.HitType = Serial(ref wrk, 12);
            result.Time = Serial(ref wrk, 16);
            // Writing the result back makes Data non-zero in this case, so later calls return this
            // stored view and ignore their argument.
            Combat = result;
            return result;
        }
        public TRange GetTRange(ushort data)
        {
            TRange result = Range;
            if (Data != 0 || data == 0)
                return result;
            ushort wrk = data;
            // Layout: bits 12–15 Unused, 9–11 Localisation, 6–8 ImpactIntensity, 4–5 WeaponType,
            // 0–3 Time.
            result.Unused = Serial(ref wrk, 4);
            result.Localisation = Serial(ref wrk, 7);
            result.ImpactIntensity = Serial(ref wrk, 10);
            result.WeaponType = Serial(ref wrk, 12);
            result.Time = Serial(ref wrk, 16);
            Range = result;
            return result;
        }
        public TSpell GetTSpell(ushort data)
        {
            TSpell result = Spell;
            if (Data != 0 || data == 0)
                return result;
            ushort wrk = data;
            // Layout: bit 15 Resist, 12–14 SpellIntensity, 6–11 SkillLevel, 4–5 SpellMode, 0–3
            // Time.
            result.Resist = Serial(ref wrk, 1);
            result.SpellIntensity = Serial(ref wrk, 4);
            result.SkillLevel = Serial(ref wrk, 10);
            result.SpellMode = Serial(ref wrk, 12);
            result.Time = Serial(ref wrk, 16);
            Spell = result;
            return result;
        }
        public TCreatureAttack GetTCreatureAttack(ushort data)
        {
            TCreatureAttack result = CreatureAttack;
            if (Data != 0 || data == 0)
                return result;
            ushort wrk = data;
            // Layout: bits 13–15 MagicImpactIntensity, 10–12 Localisation, 8–9 ActionDuration, 5–7
            // ImpactIntensity, bit 4 Resist, 0–3 Time.
            result.MagicImpactIntensity = Serial(ref wrk, 3);
            result.Localisation = Serial(ref wrk, 6);
            result.ActionDuration = Serial(ref wrk, 8);
            result.ImpactIntensity = Serial(ref wrk, 11);
            result.Resist = Serial(ref wrk, 12);
            result.Time = Serial(ref wrk, 16);
            CreatureAttack = result;
            return result;
        }
        public TForageProspection GetTForageProspection(ushort data)
        {
            TForageProspection result = ForageProspection;
            if (Data != 0 || data == 0)
                return result;
            ushort wrk = data;
            // Layout: bits 13–15 Level, 11–12 Angle, 4–10 Range, 0–3 Time.
            result.Level = Serial(ref wrk, 3);
            result.Angle = Serial(ref wrk, 5);
            result.Range = Serial(ref wrk, 12);
            result.Time = Serial(ref wrk, 16);
            ForageProspection = result;
            return result;
        }
        public TCombat2 GetTCombat2(ushort data)
        {
            TCombat2 result = Combat2;
            // Tests Data2 rather than Data, so a Time value already in byte 0 does not block
            // decoding of the second-level fields.
            if (Data2 != 0 || data == 0)
                return result;
            ushort wrk = data;
            // Layout: bits 11–15 Unused, 9–10 DamageType, bit 8 TargetMode. Bits 0–7 remain in wrk
            // and are not read.
            result.Unused = Serial(ref wrk, 5);
            result.DamageType = Serial(ref wrk, 7);
            result.TargetMode = Serial(ref wrk, 8);
            Combat2 = result;
            return result;
        }
        public TSpell2 GetTSpell2(ushort data)
        {
            TSpell2 result = Spell2;
            if (Data2 != 0 || data == 0)
                return result;
            ushort wrk = data;
            // Layout: bits 9–15 Unused, bit 8 SelfSpell. Bits 0–7 are not read.
            result.Unused = Serial(ref wrk, 7);
            result.SelfSpell = Serial(ref wrk, 8);
            Spell2 = result;
            return result;
        }
        public TCreatureAttack2 GetTCreatureAttack2(ushort data)
        {
            TCreatureAttack2 result = CreatureAttack2;
            if (Data2 != 0 || data == 0)
                return result;
            ushort wrk = data;
            // Layout: bits 14–15 Unused, 12–13 DamageType, 9–11 HitType, bit 8 TargetMode. Bits
            // 0–7 are not read.
            result.Unused = Serial(ref wrk, 2);
            result.DamageType = Serial(ref wrk, 4);
            result.HitType = Serial(ref wrk, 7);
            result.TargetMode = Serial(ref wrk, 8);
            CreatureAttack2 = result;
            return result;
        }
    }

    public struct TBehaviour8
    {
        public byte Behaviour8;

        public void Init(EBehaviour b)
        {
            // The cast keeps only the low 8 bits of the enum's numeric value.
            Behaviour8 = (byte)b;
        }

        public override bool Equals(object obj)
        {
            // Delegates to the default struct equality, which compares field contents. The
            // operators below compare only against EBehaviour, not against another TBehaviour8.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// These operators compare the raw byte with the enum's byte value, so ordering follows the
        /// enum's numeric values.
        /// </summary>
        public static bool operator >=(TBehaviour8 lhs, EBehaviour rhs)
        {
            return lhs.Behaviour8 >= (byte)rhs;
        }
        public static bool operator <=(TBehaviour8 lhs, EBehaviour rhs)
        {
            return lhs.Behaviour8 <= (byte)rhs;
        }
        public static bool operator ==(TBehaviour8 lhs, EBehaviour rhs)
        {
            return lhs.Behaviour8 == (byte)rhs;
        }
        public static bool operator !=(TBehaviour8 lhs, EBehaviour rhs)
        {
            return lhs.Behaviour8 != (byte)rhs;
        }
    }

}
