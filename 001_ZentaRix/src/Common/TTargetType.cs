/*
 * Skill target modes 0 to 5, with TARGET_TYPE_NONE an alias of None.
 */
namespace Common
{
    public enum TTargetType
    {
        None,
        Self,
        Target,
        MousePos,
        MouseDir,
        Undefine,
        TARGET_TYPE_NONE = None,
    }
}
