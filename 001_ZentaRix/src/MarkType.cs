/// <summary>
/// Kind of mark on the area map. The mark tabs map to the values after MarkType_Unknown in order.
/// </summary>
public enum MarkType
{
    MarkType_Unknown = 0,
    MarkType_NPC,
    MarkType_Monster,
    MarkType_Teleport,
}
