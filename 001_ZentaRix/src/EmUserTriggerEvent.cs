/// <summary>
/// Events of the local player that a user AI (CUserAIBase) is told about.
/// </summary>
public enum EmUserTriggerEvent
{
    UserMoveSelf,
    MissionFinish,
    EnterCombatMode,
    CollectStart,
    Collecting,
    CollectFinish,
}
