using T3GameClient;

/// <summary>
/// Effects placed in the current scene. Holds only what the main loop calls.
/// </summary>
public class SceneFxManager : Singleton<SceneFxManager>
{
    public void OnUpdate()
    {
    }
}
