namespace Common
{
	/// <summary>
	/// Unknown is 3 in both enums, after the three real states.
	/// </summary>
	internal enum TTBowlPurchaseState // 购买状态
	{
		TTBowl_NotPurchase,     // 不可购买
		TTBowl_CanPurchase,     // 可购买
		TTBowl_HasPurchased,    // 已购买
		Unknown
	}

	internal enum TTBowlRewardState // 奖励领取状态
	{
		TTBowl_NotReward,       // 不可领取
		TTBowl_CanReward,       // 可领取
		TTBowl_HasRewarded,     // 已领取再让你不可领
		Unknown
	}
}
