namespace Common
{
	public enum enQuestType
	{
		MISSION_TYPE_ZHENGZHUAN,	// 主线
		MISSION_TYPE_ZHIXIAN,		// 支线
		MISSION_TYPE_JUQING,		// 剧情
		MISSION_TYPE_JUNTUAN,		// 阵营
		MISSION_TYPE_DAILY,			// 日常（师门）
		MISSION_TYPE_HUODONG,		// 活动
		MISSION_TYPE_VIP,			// VIP任务
		MISSION_TYPE_GROUP,			// 组队
		MISSION_TYPE_RAND,			// 随机
		MISSION_TYPE_SHIMEN,
		MISSION_TYPE_ACHIEVE,
		MISSION_TYPE_LOGIN,
		MISSION_TYPE_GROWUP,
		MISSION_TYPE_SERVER_OPEN,//新服计划
		MISSION_TYPE_PVP_RANK,	 //金榜题名
		MISSION_TYPE_BATTLE_RANK, //大杀四方
		MISSION_TYPE_GUILD_BUILDING, //修身养性
		MISSION_TYPE_GUILD_DAILY, //家族日常
		MISSION_TYPE_HIDE,		  //不可见任务
		MISSION_TYPE_BIANJING, //！汴京
		MISSION_TYPE_DAILY_TRACE, //天涯宗日常

		/// <summary>
		/// Unknown is 21, the last implicit value; new types go before it to keep earlier numbers.
		/// </summary>
		MISSION_TYPE_UNKNOWN	// 未知
	}

	public enum livenessState
	{
		/// <summary>
		/// Values start at -1, so CanCommit is 1.
		/// </summary>
		CannotAcc = -1,	//不满足领取条件
		CannotCommit = 0,	//满足领取条件
		CanCommit			//已领取
	}
}
