using T3GameClient;

/// <summary>
/// Teleport triggers of the maps. Their settings would come with the bag item function config
/// (LoadConfig, after the tool tip manager read the same text), but nothing asks for a teleport
/// setting, so none is kept.
/// </summary>
public class TeleportTriggerManager : Singleton<TeleportTriggerManager>
{
    public void Init()
    {
    }

    public void Free()
    {
    }

    /// <summary>
    /// False without a text, as the other readers of the config answer.
    /// </summary>
    public bool LoadConfig(string xmlText)
    {
        return xmlText != null;
    }
}
