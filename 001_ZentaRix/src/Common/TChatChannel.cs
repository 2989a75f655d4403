namespace Common
{
    /// <summary>
    /// Chat channel. The server sends it as a byte; the values up to HornNotice index the
    /// eleven per-channel lists of ChatManager. all (the combined view) is speackChannelCount.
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
        speackChannelCount = 8,
        all = speackChannelCount,
        system = 9,
        HornNotice = 10,
        clientChannelCount = 11,
    }
}
