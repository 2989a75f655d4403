/// <summary>
/// A quest's goal event (event_type) as the quest window names it, in the numbers of
/// Common.EQuestEventType: a script event and an item hand-in are EClientEvent and ECollectItem;
/// a conversation is the goal of talking to an NPC (the NPC's entity at goal parameter 3), the
/// find-NPC event; a screenshot has no number there and takes the next free one after EUnknown.
/// </summary>
public enum EGameEventTypes
{
    SCRIPT = Common.EQuestEventType.EClientEvent,
    COMMIT_ITEM = Common.EQuestEventType.ECollectItem,
    CONVERSATION = Common.EQuestEventType.EFindNpc,
    SCREENSHOT = 75,
}
