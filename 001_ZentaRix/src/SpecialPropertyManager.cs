using T3GameClient;

/// <summary>
/// Special properties of the player. Holds only what T3MemoryManager calls (Init once the configs
/// are loaded); no config, message or caller in the tree gives it data, so Init has nothing to read.
/// </summary>
public class SpecialPropertyManager : Singleton<SpecialPropertyManager>
{
    public void Init()
    {
    }
}
