/// <summary>
/// Which item containers a list gathers; the values combine as flags.
/// </summary>
public enum TItemAssemble
{
    enEmpty = 0,
    enEquip = 1 << 0,
    enBag = 1 << 1,
    enRune = 1 << 2,
    enBagEquip = enBag | enEquip,
}
