namespace Common
{
    /// <summary>
    /// Special property of an item modifier (the type index of a SpecialProperty modifier); a
    /// member's name is the key of its label. MAXSPECIALPROPERTY is one past the last.
    /// </summary>
    public enum SpecialPropertyType
    {
        MAXSPECIALPROPERTY,
    }
}
