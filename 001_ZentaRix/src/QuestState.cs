/// <summary>
/// A quest's state as the quest panel names the server's quest_state numbers
/// (Common.enQuestState): new (acceptable), being done, to hand in.
/// </summary>
public enum QuestState
{
    QS_New = Common.enQuestState.enCanAccept,
    QS_Processing = Common.enQuestState.enAccepted,
    QS_CanBeSumbit = Common.enQuestState.enCommitted,
}
