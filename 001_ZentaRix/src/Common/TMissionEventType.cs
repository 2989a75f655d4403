namespace Common
{
    //任务事件，用于任务提示
    public enum TMissionEventType
    {
        /// <summary>
        /// Members are implicit 0-2, so inserting one shifts every later value.
        /// </summary>
        MissionDone,//任务完成
		MissionFinish,//任务达成
        MissionAccept//任务接收
    }
}
