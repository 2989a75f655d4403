/// <summary>
/// Index of a value in a quest goal's dyn_str parameters (0 map, 1 x, 2 y, 3 the entity's
/// character id, 4 quest id).
/// </summary>
public enum QuestParamPos
{
    NPC_CHARACTORID = 3,
}
