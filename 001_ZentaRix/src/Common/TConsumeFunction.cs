namespace Common
{
    /// <summary>
    /// What a virtual-item consumption pays for; VItemManager indexes its table by this number. The vitalize steps follow EConsumeFunc_VITAL_Begin one per ball.
    /// </summary>
    public enum TConsumeFunction
    {
        None,
        BagExpand,
        ClearXiuxianCd,
        CreateImmortal,
        DungeonInspire1,
        DungeonInspire2,
        EnergyValue,
        GemCompose,
        GoldenBag,
        PetTrain,
        PetUpgrate,
        PlayPet,
        RuneLoterry,
        CombineLegacy,
        DunRewardUnBoundYuanBao,
        Enchant,
        FashionAdvance,
        enBuyBYBGoods,
        enBuyEquipdgTimes,
        EConsumeFunc_VITAL_Begin,
        CONSUME_VITA_B1 = EConsumeFunc_VITAL_Begin,
        eTCFEquipVitalize = EConsumeFunc_VITAL_Begin,
    }
}
