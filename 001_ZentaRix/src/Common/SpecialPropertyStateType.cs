namespace Common
{
    /// <summary>
    /// State of a special property; NB_SpecialProperty, one past the states, marks a property
    /// that has none.
    /// </summary>
    public enum SpecialPropertyStateType
    {
        NB_SpecialProperty,
    }
}
