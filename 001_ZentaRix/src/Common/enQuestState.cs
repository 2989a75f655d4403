namespace Common
{
    public enum enQuestState
    {
        /// <summary>
        /// States are implicit 0-3; accept states come before commit states.
        /// </summary>
        enCannotAcc, //不满足领取条件
        enCanAcc, //满足领取条件
        enCannotCommit,  //不满足提交条件
        enCanCommit, //满足提交条件
        /// <summary>
        /// The server's quest_state names the same four states by the quest's progress: not
        /// acceptable, acceptable, accepted (not yet to hand in), completed (to hand in).
        /// </summary>
        enCannotAccept = enCannotAcc,
        enCanAccept = enCanAcc,
        enAccepted = enCannotCommit,
        enCommitted = enCanCommit,
    }
}
