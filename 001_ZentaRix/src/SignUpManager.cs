using T3GameClient;

/// <summary>
/// The sign-up (报名) state of the player as the client knows it, and the flag that the function
/// guide is due once the announcement closes after login.
/// </summary>
public class SignUpManager : Singleton<SignUpManager>
{
    /// <summary>
    /// Set when the announcement panel closes for the first time outside the login screen.
    /// </summary>
    public bool forFuncGuide = false;

    private int mState = 0;

    /// <summary>
    /// The current sign-up state (GuideExManager queues its login tips only in state 2).
    /// </summary>
    public int GetState()
    {
        return mState;
    }
}
