namespace Common
{
    /// <summary>
    /// Chat channel. The server sends it as a byte (8 system, 9 horn notice, as ChatManager's
    /// processContent reads them); the values up to all index the eleven per-channel lists of
    /// ChatManager.
    /// </summary>
    public enum TChatChannel
    {
        speak = 0,
        say = speak,
        universe = 1,
        guild = 2,
        team = 3,
        camp = 4,
        activity = 5,
        callFriend = 6,
        p2p = 7,
        privateChat = p2p,
        system = 8,
        HornNotice = 9,
        all = 10,
        speackChannelCount = 11,
        clientChannelCount = 12,
    }
}
