/// <summary>
/// Bits of a character's char_state as the server sends it (PBCharBase.char_state); bit 0 says the
/// character is online (FriendManager tests the same bit).
/// </summary>
[System.Flags]
public enum EBase
{
    ECharBase_IsOnline = 0x1,
}
