namespace Common
{
    /// <summary>
    /// Group of a character property that an item modifies; the server sends it in the 4 low
    /// bits of a property word, where 0 means no property, so the groups start at 1.
    /// Characteristics is the same group as Characteristic. NB_CharacterPropertyType is one past
    /// the last group.
    /// </summary>
    public enum CharacterPropertyType
    {
        Characteristic = 1,
        Characteristics = Characteristic,
        Score,
        BattleProperty,
        SpecialProperty,
        NB_CharacterPropertyType,
    }
}
