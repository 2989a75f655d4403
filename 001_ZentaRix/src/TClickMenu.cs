/// <summary>
/// Entries of the click menu on a player; the player menu config names them by number.
/// </summary>
public enum TClickMenu
{
    LookInfo,
    PrivateChat,
    Friend,
    TeamInvite,
    GroupInvite,
    VisitFriend,
    GiveFlower,
    LookPetInfo,
    Blacklist,
    Challenge,
    ClearChatInfo,
}
