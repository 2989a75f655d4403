namespace T3GameClient
{
/// <summary>
/// None is 0 and later states number on from it, so only appending keeps existing values.
/// </summary>
public enum EmTeamAIType
{
    None = 0,				// 空状态
    TeamAIBegin,				// 表示自己作为队长发起自动战斗状态机
    TeamAIBeginResponse,        // 表示收到通知双人确认是否要开启自动战斗
    TeamAIMoveTo,				// 队长的目标状态
    FollowTeamLeader,		// 跟随队长的状态
    MissTeamLeader,			// 队长失踪的状态
    TeamAIAutoBattle,           // 自动战斗
    TeamAIBreak,            // 异常结束自动战斗
};
}
