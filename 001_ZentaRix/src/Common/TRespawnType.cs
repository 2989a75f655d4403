namespace Common
{
    public enum TRespawnType
    {
        PointRespawn = 0,//寄存灵魂复活
        PayRespawn = 1,//殒命复活
        GiveUpDungeonRespawn = 2,//离开复活点
        GMRespawn = 3,//GM复活
        StrengthenRespawn = 4,//强化复活
        HelpClan = 5,//营地之心复活
		/// <summary>
		/// NB_RespawnType is 6, the number of types; UnKnown shares it, so it lies outside every
		/// valid type.
		/// </summary>
		NB_RespawnType,
		UnKnown = NB_RespawnType,
    }
}
