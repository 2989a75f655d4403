namespace Common
{
    public enum TServerItemClass
    {
        White = 0,	//白色
        Green = 1,	//绿色
        Blue = 2,	//蓝色
        Purple = 3,	 //紫色
        Orange = 4,  //橙色
		UnKnown = 5,
		/// <summary>
		/// NB_ITME_CLASS equals UnKnown, 5, the number of colours.
		/// </summary>
		NB_ITME_CLASS = UnKnown,
    };
}
