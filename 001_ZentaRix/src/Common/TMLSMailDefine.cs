namespace Common
{
    //邮件列表中的邮件状态(type-status)
    public enum TMLSMailStatus
    {
        /// <summary>
        /// Statuses start at 1, so a zero value matches no status.
        /// </summary>
        ENormal = 1,				//正常状态的普通邮件
        EUnreadNormal = 2,			//未读的普通邮件
        EReadall = 3,				//已读没有附件或附件已被全部领取的邮件
        EUnReasHasAcs = 4,			//未读且有未领取的附件
        EReadHasAcs = 5,			//已读但还有附件未领取
        EDeleting = 6,				//删除中的邮件
        Unknown = 7,
        /// <summary>
        /// An unread mail without attachments.
        /// </summary>
        MSG_UNREAD = EUnreadNormal,
    };

    //邮件列表中的邮件类别
    //注意：由于在客户端强行混在一起 mail 和 request 需要统一处理，所以，在rho中的值 必须每一个都是不重复的
    public enum TMLSMailType
    {
        /// <summary>
        /// Types start at 1, so 0 matches no mail type.
        /// </summary>
        EPlayer = 1,				//玩家类型邮件
        ESystem = 2,				//服务机系统邮件
        Unknown = 3,
    };
}
