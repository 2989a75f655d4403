namespace Common
{
    /// <summary>
    /// Equipment slot a gem is set in. GemSlotNum is the count and the "no slot" value.
    /// </summary>
    public enum TGemSlotType
    {
        GemSlotHead = 0,
        GemSlotNecklace,
        GemSlotChest,
        GemSlotArms,
        GemSlotWristL,
        GemSlotWristR,
        GemSlotFingerL,
        GemSlotFingerR,
        GemSlotLegs,
        GemSlotFeet,
        GemSlotWeapon,
        GemSlotShield,
        GemSlotNum,
    }
}
