namespace Common
{
    /// <summary>
    /// The five characteristics, in the order the sheets store them (constitution, energy,
    /// strength, intelligence, dexterity) and the server numbers its CHARACTERISTICSn branches.
    /// CEnd is their count.
    /// </summary>
    public enum CharacteristicsType
    {
        CCons,
        CEne,
        CStr,
        CIntl,
        CDex,
        CEnd,
    }
}
