
/*
 * Result codes for guild actions, numbered by their position, and a currency choice for group
 * creation.
 */
namespace LorvoNor
{
    /// <summary>
    /// No member has an explicit value, so each takes its position from 0. AGREE_JOIN_IN_SUC is 0,
    /// CREAT_IU_SUC is 22 and APPLY_FAILED_LEVEL_LIMIT is 67, across 68 members. Inserting or
    /// moving a member renumbers every member after it.
    /// </summary>
    public enum IuStatus
    {
        AGREE_JOIN_IN_SUC,		/*同意玩家申请信息*/
        AGREE_JOIN_IN_FAILED,
        TOLEAVE_SUC,	/*离开行会信息*/
        TOLEAVE_FAILED,
        DISBAND_SUC,	/*解散行会信息*/
        DISBAND_FAILED,
        APPLY_FOR_SUC,	/*申请信息*/
        APPLY_FOR_FAILED,
        IS_IN_IU,		/*已在行会*/
        NOT_IN_IU,		/*不在行会*/
        REFUSE_SUC,		/*拒绝玩家加入行会*/
        REFUSE_FAILED,
        FIRE_OUT_SUC,	/*开除行会成员信息*/
        FIRE_OUT_FAILED,
        IS_GROUP_LEADER,/*已经是帮主*/
        DEMISS_SUCCESS,/*卸位成功*/
        DEMISS_FAILED,/*卸位失败*/
        CANCEL_FOR_JOIN_SUCC,
        CANCEL_FRO_JOIN_FAILED,
        NEED_HIGHER_LEVEL,
        NEED_MORE_MONEY,
        NAME_ERROR,
        CREAT_IU_SUC,	/*成功创建行会*/
        WRONG_CHAR,
        NAME_EXISTED,
        IU_EXISTED,     /*行会已存在*/
        HAD_IN_IU,			/*已加入行会*/
        BE_REFUSED,			/*被拒绝加入行会*/
        BE_KICKED,			/*被踢除出行会*/
        GROUP_IS_FULL,
        GROUP_NAME_TOO_SHORT,
        HAVE_PLAYER_APPLIED,
        NEED_MORE_BLUE_DIAMAND,
        NEED_MORE_CAPITAL_IU,
        NEED_MORE_GROWUP_IU,
        LEVEL_UPGRADE_IU_SUC,	/*成功升级行会*/
        NOT_LEADER,			/*不是帮主，不能执行当前操作*/
        LEARNED_SKILL_SUC,	/*成功学习技能*/
        OPEN_SKILL_SUC,	/*成功开启技能*/
        JOIN_IN_CD_ING,		/*行会申请冷却*/
        SET_JOININ_CONDITION_SUC,	/*行会加入条件设置成功*/
        NEED_MORE_PK_VALUE,
        NOTICE_CHANGED_SUC, /*更改公告说明成功*/
        NEED_MORE_TIME,
        GRADE_DOWN,
        NUM_ASSISTANT_MAX_OVER,
        INVOIT_TO_IU_SUC,
        CAN_NOT_LEARN,
        NEED_MORE_PER_CONTR,
        NOT_CAPITAL_OK,
        REMOVE_JOIN_CD_IU_SUC,
        REMOVE_JOIN_CD_IU_FAILED,
        /// <summary>
        /// A distinct code, 52, separate from JOIN_IN_CD_ING at 39; the two never compare equal.
        /// </summary>
        JOIN_IN_CD_ING2,
        WRONG_CHAR_IN_NOTICE_IU,
        WRONG_AMOUNT_DONATE_IU,
        DOWN_TO_ASSIANT,
        DOWN_TO_MEMBER,
        UP_TO_LEADER,
        UP_TO_ASSIANT,
        UPGRADE_TO_TOP,
        NO_POWER_AS_MEMBER,
        BUILD_CANNOT_LEVELUP,
        BUILD_MAX_LEVEL,
        BUILD_TIME_NOT_OVER,
        GROUP_LIST_LAST_PAGE,
        GROUP_LIST_BEFORE_FIRST_PAGE,
        MEET_OPEN_SUCCESS,
        /// <summary>
        /// Last member. A code added after it takes 68 and leaves the earlier numbers alone.
        /// </summary>
        APPLY_FAILED_LEVEL_LIMIT,   
    } /*IuStatus*/

    /// <summary>
    /// Gold 0 and Ubyb 1 are set explicitly, so reordering these lines keeps their values.
    /// </summary>
    public enum GroupCreateMoneyType
    {
        Gold = 0,
        Ubyb = 1,
    }
}
