namespace Common
{
    public enum enQuestOpType
    {
        /// <summary>
        /// enInit is 0; operations take implicit values 0-3.
        /// </summary>
        enInit, //全部任务初始化
        enAdd, //添加任务
        enRemove, //移除任务
        enChange, //完成状态改变
        QCT_DEL_LIST = enRemove,
    }
}
