namespace Common
{
    public enum TRewardStatus
    {
		Empty = 0,	//无
		HasReward = 1, //有
		DrewReward = 2, //已领
		/// <summary>
		/// None is 3 and is distinct from Empty, which is 0.
		/// </summary>
		None = 3,
	}
}
