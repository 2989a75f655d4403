/// <summary>
/// A quest as the talk panel names its states.
/// </summary>
public static class QuestItem
{
    /// <summary>
    /// The server's quest_state numbers (Common.enQuestState): acceptable, being done, to hand in.
    /// </summary>
    public enum QuestStatus
    {
        ACCEPTABLE = Common.enQuestState.enCanAccept,
        EXCUTING = Common.enQuestState.enAccepted,
        FINISH = Common.enQuestState.enCommitted,
    }
}
