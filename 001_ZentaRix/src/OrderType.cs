/// <summary>
/// Where an order comes from: the client itself or the server.
/// </summary>
public enum OrderType
{
    OT_Common,
    OT_Server,
}
