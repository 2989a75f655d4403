using T3GameClient;

/// <summary>
/// The anti-bot check of the platform. Holds only what the start and the client loop call:
/// InitSDK once the game reaches login, TickUpdate every frame for each client slot; it ticks
/// only once initialised.
/// </summary>
public class AntibotManager : Singleton<AntibotManager>
{
    private bool mInited = false;

    public void InitSDK()
    {
        mInited = true;
    }

    public void TickUpdate()
    {
        if (!mInited)
        {
            return;
        }
    }
}
