/// <summary>
/// Why the client closes a server connection (the reason passed to DisconnectServer). The return
/// to login passes 103 to 105 as plain numbers; nothing numbers the close of the account server
/// connection once the character list is shown, so it takes the next free value.
/// </summary>
public enum DisconnectEvent
{
    eDET_SelectChar = 106,
}
