namespace ZentaRix
{
    /// <summary>
    /// A quest's event (PBQuest.event_type) as the task list names the Common.EQuestEventType
    /// numbers.
    /// </summary>
    public enum EventType
    {
        EVENT_NPC_DIALOG = Common.EQuestEventType.EFindNpc,
        EVENT_BATTLEFIELD = Common.EQuestEventType.BattleField,
        EVENT_ITEM_DONATE = Common.EQuestEventType.ECollectItem,
        EVENT_COPY_CLEARUP = Common.EQuestEventType.EDungeon,
    }
}
