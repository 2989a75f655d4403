/*
 * Damage kinds run 0 to 9. UNDEFINED is 10, and NBTYPES equals it, so NBTYPES is the count of real
 * kinds.
 */
namespace DMGTYPE
{
    public enum EDamageType
    {
        SLASHING = 0,	// Blunt & Bladed
        PIERCING = 1,	// Arrows
        BLUNT = 2,	// Pawn fists
        ROT = 3,
        ACID = 4,
        COLD = 5,
        FIRE = 6,
        POISON = 7,
        ELECTRICITY = 8,
        SHOCK = 9,
        UNDEFINED = 10,
        NBTYPES = UNDEFINED
    };
}
