using T3GameClient;

/// <summary>
/// The player's riches (money of each kind). Holds only what T3MemoryManager calls (Init once the
/// configs are loaded); the members the panels use come with them.
/// </summary>
public class Riches : Singleton<Riches>
{
    public void Init()
    {
    }

    public void Clear()
    {
    }
}
