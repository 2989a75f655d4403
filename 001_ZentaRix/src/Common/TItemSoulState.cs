namespace Common
{
    public enum TItemSoulState
    {
        Normal,
		/// <summary>
		/// These values start at 101, so they never overlap Normal, which is 0.
		/// </summary>
		Empty = 101,        // 空
		NoCanVitalize = 103, // 不能注灵
		Valid = 102,        // 可以注灵
		Invalid = 103,      // 不可注灵
		Full = 104,         // 注灵满

		UnKnown = 200,		//未知
    };
}
