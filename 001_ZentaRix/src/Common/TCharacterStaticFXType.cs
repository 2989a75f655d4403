namespace Common
{
    /// <summary>
    /// Event on which a character's static effects play; the number is the GroundID of the
    /// effect rows in the creature and race sheets (below 19).
    /// </summary>
    public enum TCharacterStaticFXType
    {
        Normal,
        Death,
        Dialogue,
        Harvest,
        Transmit,
        LevelUpFx,
        ReliveFx,
        MountRideFx,
        MountRestFx,
        CreateBoy,
        CreateGirl,
    }
}
