using T3GameClient;

/// <summary>
/// Texts of the user agreement.
/// Holds only what the start and T3MemoryManager call (Init at start, the clears when
/// session data is dropped); the members its panels and message handlers use come with them.
/// </summary>
public class UserAgreeManager : Singleton<UserAgreeManager>
{
    public void Init()
    {
    }
}
