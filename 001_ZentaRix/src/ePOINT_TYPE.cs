/// <summary>
/// Kind of a map mark (CMarkInfo.type) as UIAreaMapPath names the MarkType
/// numbers: a visible NPC, a teleporter, a visible monster.
/// </summary>
public enum ePOINT_TYPE
{
    ePOINT_NPCVISIBLE = (int)MarkType.MarkType_NPC,
    ePOINT_AREAPORT = (int)MarkType.MarkType_Teleport,
    ePOINT_MONSTERVISIBLE = (int)MarkType.MarkType_Monster,
}
