/*
 * Converts between spell and effect enums. toMagicFx maps each listed damage type to the effect of
 * the same kind, while the string conversions return null and toSpellMode returns SpellModeCount
 * for any input.
 */
using UnityEngine;
using System.Xml.Serialization;
using Common;

namespace MAGICFX
{
    public class MagicFX
    {
        public const uint NUM_SPELL_POWER = 5;

        public MagicFX()
        {
        }

        public string toString(TSpellMode mode){
            return null;
        }

        public string toString(TSpellType mode)
        {
            return null;
        }

        public string toString(TSpellCastStage mode)
        {
            return null;
        }

        /// <summary>
        /// Returns SpellModeCount for every string, including null.
        /// </summary>
        public TSpellMode toSpellMode(string str) {
            return TSpellMode.SpellModeCount;
        }

        /// <summary>
        /// The Link flag does not affect the result; SHOCK maps to Shockwave, ELECTRICITY to
        /// Electric, and any type not listed maps to Unknown.
        /// </summary>
        public TMagicFx toMagicFx(DMGTYPE.EDamageType type, bool Link)
        {
            switch (type)
            {
                case DMGTYPE.EDamageType.BLUNT:   return TMagicFx.Blunt; 
                case DMGTYPE.EDamageType.SLASHING: return TMagicFx.Slashing;
                case DMGTYPE.EDamageType.PIERCING:return TMagicFx.Piercing;
                case DMGTYPE.EDamageType.ROT:     return TMagicFx.Rot;  
                case DMGTYPE.EDamageType.ACID:    return TMagicFx.Acid;
                case DMGTYPE.EDamageType.COLD:    return TMagicFx.Cold;
                case DMGTYPE.EDamageType.FIRE:    return TMagicFx.Fire; 
                case DMGTYPE.EDamageType.POISON:  return TMagicFx.Poison;
                case DMGTYPE.EDamageType.ELECTRICITY: return TMagicFx.Electric;  
                case DMGTYPE.EDamageType.SHOCK:   return TMagicFx.Shockwave;
                default:                          return TMagicFx.Unknown; 
            }
        }
    }
}
