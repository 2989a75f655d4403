/*
 * Range weapon kinds 0 to 2; the count, 3, also serves as Unknown.
 */
namespace RANGE_WEAPON_TYPE
{
    public enum TRangeWeaponType
    {
        Generic = 0,
        Gatlin = 1,
        Missile = 2,
        RangeWeaponTypeCount = 3,
        Unknown = RangeWeaponTypeCount,
    }
}
