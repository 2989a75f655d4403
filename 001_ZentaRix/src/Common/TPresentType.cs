namespace Common
{
    public enum TPresentType
    {
        /// <summary>
        /// Values begin at 12 and skip 18 and 19; they are fixed numbers, not positions, so gaps
        /// must stay unused.
        /// </summary>
        ChargePresent=12,// 充值礼券
		NewbiewPresent=13,// 新手礼券
		InvitePresent=14,// 活动礼券
		ActivePresent=15,// 好友活跃礼券
		SysPresent=16,// 系统礼券
		UpdateClientPresent = 17,
		PVPReward = 20,// 每日竞技场奖励
		TitleReward=21,// 每月称号奖励
		CharmReward=22,// 月度魅力奖励
		CombatReward=23,// 每日战力奖励
		LevelReward=24,// 每日等级奖励
		LingQiReward=25,// 每日灵气奖励
		ShiLianReward = 26,// 试练
		KillReward = 27,// 切磋赠券
		ChargeFirst = 28,//首充
		ChargePerDay = 29,//每日充值
		ChargeSum =30,//累计充值
		ChargeEach = 31,//累计充值奖励
    }
}
