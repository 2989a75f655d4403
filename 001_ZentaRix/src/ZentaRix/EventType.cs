namespace ZentaRix
{
    /// <summary>
    /// A quest's event (PBQuest.event_type) as the task list names the Common.EQuestEventType
    /// numbers.
    /// </summary>
    public enum EventType
    {
        EVENT_NPC_DIALOG = (int)Common.EQuestEventType.EFindNpc,
        EVENT_BATTLEFIELD = (int)Common.EQuestEventType.BattleField,
        EVENT_ITEM_DONATE = (int)Common.EQuestEventType.ECollectItem,
        EVENT_COPY_CLEARUP = (int)Common.EQuestEventType.EDungeon,
    }
}
