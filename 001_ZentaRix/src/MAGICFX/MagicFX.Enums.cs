/*
 * Enumerations for auras, magic effect kinds, and spell cast stages, modes and types. The last
 * three end with a count member that doubles as their unknown value.
 */
namespace MAGICFX
{
    public enum TAuraFX
    {
        NoAura = 0,
        Divinity = 1,
        SpeedMove = 2,
        AuraSap = 3,
        AuraSta = 4,
        AuraHp = 5,
        ProtectionMelee = 6,
        ProtectionRange = 7,
        ProtectionMagic = 8,
        WarCry = 9,
        FireWall = 10,
        WaterWall = 11,
        ThornWall = 12,
        LightningWall = 13,
        OtherFireWall = 14,
        TeleportKami = 15,
        TeleportKara = 16,
    }

    public enum TMagicFx
    {
        Piercing = 0,
        Blunt = 1,
        Slashing = 2,
        Cold = 3,
        Rot = 4,
        Acid = 5,
        Fire = 6,
        Shockwave = 7,
        Electric = 8,
        Poison = 9,
        Curse = 10,
        Sickness = 11,
        Hatred = 12,
        Mezz = 13,
        Root = 14,
        /// <summary>
        /// Fear 18 sits out of order between Root 14 and HealHP 15. It is still unique because
        /// every value is explicit.
        /// </summary>
        Fear = 18,
        HealHP = 15,
        HealSap = 16,
        HealSta = 17,
        Stun = 19,
        SlowAttack = 20,
        SlowMove = 21,
        Blind = 22,
        Madness = 23,
        /// <summary>
        /// Range weapon effects start at 128, leaving 24 to 127 unnamed. RangeWeaponGattling shares
        /// 128 with RangeWeaponFirst.
        /// </summary>
        RangeWeaponFirst = 128,
        RangeWeaponGattling = RangeWeaponFirst,
        RangeWeaponMissile = 129,
        Unknown = 130,
    }

    public enum TSpellCastStage
    {
        CastBegin = 0,
        CastLoop = 1,
        CastEnd = 2,
        CastFail = 3,
        /// <summary>
        /// Four real stages, 0 to 3. UnknownSpellCastStage reuses 4, so any valid stage is below
        /// it.
        /// </summary>
        SpellCastStageCount = 4,
        UnknownSpellCastStage = SpellCastStageCount,
    }

    public enum TSpellMode
    {
        Bomb = 0,
        Chain = 1,
        Spray = 2,
        Parabola = 3,
        SpellModeCount = 4,
        UnknownSpellMode = SpellModeCount,
    }

    public enum TSpellType
    {
        Off = 0,
        Cur = 1,
        Mix = 2,
        SpellTypeCount = 3,
        UnknownSpellType = SpellTypeCount,
    }
}
