namespace Common
{
    /// <summary>
    /// Activity types. The server's activity messages carry one of the values below enNbActType
    /// (ClientEventExManager rejects any index at or above it); the enClient values are activities
    /// the client builds itself, and Unknown marks a tab with no activity yet.
    /// </summary>
    public enum TActivityTypeEx
    {
        Unknown = -1,
        enActNiuerRun = 0,
        enActMystShop,
        enChargeFirst,
        enChargePerDay,
        enChargeSum,
        enChargeEach,
        enExpBonus,
        // The tabs the client adds itself come before enWebEvent: ActivityTabItem.Fill takes a type
        // only below enWebEvent.
        enClientVip,
        enClientFavorableAct,
        enClientFirstCharge,
        enClientTimeLimitedShop,
        enWebEvent,
        enTreasureBowl,
        enConsumeFirst,
        enConsumePerDay,
        enConsumeSum,
        enConsumeEach,
        enWisdomQuest,
        enActivityDungeon,
        enMulti,
        enMultipve,
        enMeet,
        enKunLunJing,
        enImbattle,
        enGuide,
        enChallenge,
        enNbActType,
    }
}
