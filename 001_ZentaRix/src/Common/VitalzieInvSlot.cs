/*
 * Two fixed slot numbers, 100 and 101, for the vitalize item and the lucky stone.
 */
namespace Common
{
    public enum VitalzieInvSlot
    {
        CurrentVitalizeItemSlot = 100,
        CurrentLuckyStoneSlot = 101,
    }
}
