namespace T3GameClient
{
/// <summary>
/// None is 0 and later states follow in declaration order, so new states belong at the end.
/// </summary>
public enum EmPetAIType
{
    None = 0,				// 空状态
    Born,					// 出生
    Patrol,					// 巡逻
    FollowMaster,		// 跟随主人
    RunAfterMaster,	// 追主人
    Attack,					// 攻击
    Transmit,				// 跳屏
    Relive,             // 复活
    Dead,               // 等待销毁
    RideMount,          // 上马
};
}
