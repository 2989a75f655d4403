/// <summary>
/// Kind of user AI that UserAIManager runs for the local player.
/// </summary>
public enum EmUserAiType
{
    None,
    Collection,
}
