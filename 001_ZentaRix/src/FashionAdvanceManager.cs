using T3GameClient;

/// <summary>
/// Advancing fashions (main and vice fashion, costs). Holds only what T3MemoryManager calls; the
/// members the fashion panels use come with them.
/// </summary>
public class FashionAdvanceManager : Singleton<FashionAdvanceManager>
{
    public void Init()
    {
    }

    public void Clear()
    {
    }

    public void ResetInfo()
    {
    }
}
