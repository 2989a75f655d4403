/// <summary>
/// Life of a floating message item: unused, waiting, started, disappearing.
/// </summary>
public enum EmFloatMsgStatus
{
    NoUse,
    Wait,
    Start,
    DisAppear,
}
