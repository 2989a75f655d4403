namespace T3GameClient
{
    /// <summary>
    /// Kind of resource an entity loads its model as.
    /// </summary>
    public enum EResType
    {
        EResType_Other = 0,
        ELoadRes,
        EWeaponRes,
        NpcCharacter,
        MonsterCharacter,
        WningPlayer,
        WningPlayerSub,
    }
}
