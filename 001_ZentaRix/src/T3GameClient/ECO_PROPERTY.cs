namespace T3GameClient
{
    /// <summary>
    /// Property codes of a database change that are not visual properties: create and remove an
    /// entity (as DecodeProperties queues them). Codes below PROPERTY_CREATE are visual property
    /// updates.
    /// </summary>
    public enum ECO_PROPERTY
    {
        PROPERTY_CREATE = 128,
        PROPERTY_REMOVE = 129,
    }
}
