namespace Common
{
    /// <summary>
    /// Whether a combine takes over the legacy of another item.
    /// </summary>
    public enum Legacy_State
    {
        Legacy_State_No = 0,
        Legacy_State_Yes = 1,
    }
}
