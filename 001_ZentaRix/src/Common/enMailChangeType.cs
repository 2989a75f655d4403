namespace Common
{
    public enum enMailChangeType
    {
        enChInit, //初始化
        enChAdd, //新增
        enChChange, //改变
        enChDelete,//删除
        /// <summary>
        /// enChUnknown is 4, after the real change kinds.
        /// </summary>
        enChUnknown,
    }
}
