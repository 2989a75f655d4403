namespace Common
{
    public enum TMWSelectMode //魔武选择模式
    {
        /// <summary>
        /// Active is implicitly 0, so an unset mode means activation.
        /// </summary>
        Active,				//激活模式
        View,				//查看模式
		SwollowSelect,	//吞噬
		AdvanceSelect,	//化形
        UpGradeSelect,	 //兽灵
    }
}
