/*
 * Mount fashion purchase durations: None is 0 and Forever is last, 3.
 */
namespace Common
{
    public enum TMountFashionBuyType
    {
        None,
        SevenDays,
        ThirtyDays,
        Forever,
    }
}
