/*
 * Kinds of use-item event, numbered 0 to 3 in declaration order.
 */
namespace Common
{
    public enum UseItemEventType
    {
        Unknown,
        Common,
        UseItem,
        UseDesigner
    }
}
