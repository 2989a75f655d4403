namespace Common
{
    internal enum enMailOpType
    {
        enOpRequireInit,//请求初始化
        enOpRead, //已读
        enOpDelete, //删除
        enOpGetAttachMent, //领取附件
        /// <summary>
        /// enOpUnknown is 4, after the real operations.
        /// </summary>
        enOpUnknown,
    }
}
