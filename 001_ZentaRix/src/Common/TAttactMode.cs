namespace Common
{
    /// <summary>
    /// Attack (PK) mode of the player; the mode list rows follow these numbers (0 to 3).
    /// </summary>
    public enum TAttactMode
    {
        Peace,
        AllKill,
        Camp,
        Guide,
    }
}
