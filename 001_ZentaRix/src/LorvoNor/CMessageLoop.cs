using UnityEngine;

namespace LorvoNor
{
    /// <summary>
    /// Failed is 0, so a default or zeroed value reads as failure.
    /// </summary>
    internal enum SpeedUpResult
    {
        Failed, // 失败
        Success, // 成功
    } // SpeedUpResult

    /// <summary>
    /// Only LineLevelUpSuccess, value 4, marks success; the four values before it are failure
    /// reasons.
    /// </summary>
    internal enum LineLevelUpResult
    {
        LineLevelupFailedBecauseOfMoney, // 因为金钱不够所以道具升级失败
        LineLevelupFailedBecauseOfZhenqi,	// 因为真气不足所以道具升级失败
        LineLevelupFailedBecauseOfItem,	// 因为道具不足所以道具升级失败
        PointNotFull,	// 经验点不满，所以道具升级失败
        LineLevelUpSuccess, // 道具升级成功
    } // LineLevelUpResult

    internal enum PointLevelUpResult
    {
        PointLevelFailedBecauseOfMoney, // 因为金钱不够所以命脉升级失败
        PointLevelFailedBecauseOfZhenqi,	// 因为真气不足所以命脉升级失败
        NeedLineLevepUp,	// 道具需要升级，所以命脉升级失败
        PointLevelUpSuccess, // 经脉更新成功
        PointLevelFailedBecauseOfTime, // CD时间没到
    } // PointLevelUpResult

    /// <summary>
    /// Values are explicit; 0 to 2 are results of a match request, and the negative values are
    /// refusal and ask-again.
    /// </summary>
    internal enum PVPMatchResult
    {
        PVP_LATE_IN = 0,//轮空
        PVP_ASK_MATCH_OK = 1,//比赛成功
        PVP_ASK_MATCH_SPAN_OK = 2,//跨服比赛成功
        PVP_OTHER_PLAYER_DENY_IN = -1,//对方拒绝进入
        PVP_ASK_MATCH_AGAIN = -2,
    } // PVPMatchResult
    /// <summary>
    /// 领取获得的离线经验Item中的原因
    /// </summary>
    internal enum ObtainOfflineExpResult
    {
        ItemNotEnough,//道具数量不够
        Success,//成功
        UnKnonError//未知错误
    }

    /// <summary>
    /// Values are explicit and sparse; 2, 3 and 7 to 10 are not used.
    /// </summary>
    public enum MsgFlag
    {
        BOSS_SAY_ALL_MAP = 0,  // 表示广播BOSS所在的地图
        TIMELINE_ANIMATOR = 1,  // 表示播放timeline animator
        FB_NEXTGRPPOS = 4,  // 表示设置副本下一组生成点设置
        GUIDES = 5,		   // 表示显示新手指引对话提示
        TASKDIALOG = 6,				// 表示显示任务对话提示
        SCENE_DOOR = 11, //区域的NPC共用模型标记 
        HEAD_ARROW = 12,  // 表示添加头顶箭头
        FB_TIME_DS = 13,  // 表示副本倒计时
        FB_PVP_COUNTDOWN = 14,  // 表示副本PVP倒计时
        UNKNOWN = 15,							// 表示特殊的模型

        /// <summary>
        /// The count aliases UNKNOWN at 15, so a table sized by it has slots 0 to 14 and none for
        /// UNKNOWN.
        /// </summary>
        MSGFLAG_CNT = UNKNOWN     // 表示类别总数。
    } // eMsgFlag
} // namespace LorvoNor
