/// <summary>
/// A quest's goal event (event_type) as QuestMgrEx names it, in the numbers of
/// Common.EQuestEventType: clicking an entity is the goal of reaching the NPC whose entity is at
/// goal parameter 3, the find-NPC event (EGameEventTypes.CONVERSATION).
/// </summary>
public enum QuestEventType
{
    QCT_CLICK_ENTITY = Common.EQuestEventType.EFindNpc,
}
