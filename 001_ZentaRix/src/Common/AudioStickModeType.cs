namespace Common
{
    /// <summary>
    /// What an effect's sound is attached to; 0, the value taken when the config gives none, is the
    /// user's entity.
    /// </summary>
    public enum AudioStickModeType
    {
        UserEntity = 0,
    }
}
