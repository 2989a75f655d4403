/// <summary>
/// Match status of a cross-server group battle.
/// </summary>
public enum ProgressStatus
{
    enInvalid,
    enRace,
}
