namespace T3GameClient
{
    /// <summary>
    /// Bits of the character property set (Propertis) that tell how a hit moved the character:
    /// knocked down (60), hurled back (61), sent flying (62).
    /// </summary>
    public enum TPE_AnimalClass
    {
        ANIMAL_CLASS_DOWN = 60,
        ANIMAL_CLASS_HURL = 61,
        ANIMAL_CLASS_FLY = 62,
    }
}
