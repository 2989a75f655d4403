/// <summary>
/// Whether a timed activity's open time has arrived.
/// </summary>
public enum EActivityTimeStatus
{
    e_NotArrive,
    e_Arrive,
}
