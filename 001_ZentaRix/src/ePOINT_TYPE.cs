/// <summary>
/// Kind of a map mark (CMarkInfo.type) as UIAreaMapPath names the MarkType
/// numbers: a visible NPC, a teleporter, a visible monster.
/// </summary>
public enum ePOINT_TYPE
{
    ePOINT_NPCVISIBLE = MarkType.MarkType_NPC,
    ePOINT_AREAPORT = MarkType.MarkType_Teleport,
    ePOINT_MONSTERVISIBLE = MarkType.MarkType_Monster,
}
