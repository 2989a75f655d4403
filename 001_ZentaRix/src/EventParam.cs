/// <summary>
/// Index of a parameter of a client event (ClientEvent.GetParameter*), counted from zero.
/// </summary>
public enum EventParam
{
    ParamOne = 0,
}
