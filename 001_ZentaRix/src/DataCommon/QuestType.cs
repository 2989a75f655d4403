namespace DataCommon
{
    /// <summary>
    /// Quest kinds as the quest panel names the server's quest_type numbers (Common.enQuestType):
    /// the daily quests.
    /// </summary>
    public enum QuestType
    {
        EveryDayActive = Common.enQuestType.MISSION_TYPE_DAILY,
        BianjingDaily = Common.enQuestType.MISSION_TYPE_DAILY_TRACE,
    }
}
