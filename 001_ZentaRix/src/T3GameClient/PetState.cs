namespace T3GameClient
{
    /// <summary>
    /// State of a pet in the pet house, as the pet house messages send it (one byte): an egg still
    /// hatching, or a grown pet that can be played with.
    /// </summary>
    public enum PetState
    {
        Normal = 0,
        Hatch = 1,
    }
}
