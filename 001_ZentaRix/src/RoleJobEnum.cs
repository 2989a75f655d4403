/// <summary>
/// A guild member's job as the president-change list reads it from the member's occupation.
/// No data numbers these: RJ_INVALID is 0 and the others follow in the order the list names them.
/// </summary>
public enum RoleJobEnum
{
    RJ_INVALID,
    RJ_WARRIOR,
    RJ_HAWKEYE,
    RJ_MAGE,
    RJ_BOW,
    RJ_CONVOKER,
}
