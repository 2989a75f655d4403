/*
 * Three tiers numbered 0 to 2; Unkown takes the next value, 3.
 */
namespace Common
{
    public enum TLevel
    {
        Level1st = 0,
        Level2nd = 1,
        Level3rd = 2,
        Unkown,
    };
}
