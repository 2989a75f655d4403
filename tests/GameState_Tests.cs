using T3GameClient;
using Xunit;

// GameStateManager driven through the game's own states as the start does: xyjClientProxy
// switches to the update state once its settings are loaded, and UpdateControllerEx switches to
// the login state when the update is complete.
[Collection("Engine, own setup")]
public class GameState_Tests
{
    [Fact]
    public void StartGoesFromUpdateToLogin()
    {
        GameStateManager states = Singleton<GameStateManager>.GetInstance();
        if (states.GetCurrentState() == null)
        {
            Assert.Equal(GameStateType.EMaxType, states.GetCurrentStateType());
        }

        states.SetActiveState(GameStateType.EGameUpdate);
        Assert.Equal(GameStateType.EGameUpdate, states.GetCurrentStateType());
        Assert.IsType<UpdateState>(states.GetCurrentState());

        Assert.True(states.SetActiveState(GameStateType.ELogin));
        Assert.Equal(GameStateType.ELogin, states.GetCurrentStateType());
        Assert.IsType<LoginState>(states.GetCurrentState());

        // Asking for the state already active is no transition.
        Assert.False(states.SetActiveState(GameStateType.ELogin));
        Assert.IsType<LoginState>(states.GetCurrentState());
    }

    [Fact]
    public void CharacterSelectOfAnAccountWithCharactersChecksTheConnection()
    {
        GameStateManager states = Singleton<GameStateManager>.GetInstance();
        GameClient client = Singleton<GameClient>.GetInstance();
        ZenraLix.NetManager net = client.GetNetManager();
        states.SetActiveState(GameStateType.ELogin);
        // The login's character list named characters (CreatePlayerManager.OnLoginEnd); the link is
        // closed as the return to character select closes it.
        Singleton<CreatePlayerManager>.GetInstance().m_bHasChars = true;
        net.DisconnectServer(105);
        try
        {
            states.SetActiveState(GameStateType.EChrSelect);
            // Nothing received for longer than the silence allowance (10000 ticks).
            uint silentSince = net.GetTickTime() - 20000;
            net._LastRecvPkgTime = silentSince;
            client.UpdateGameClient(0f);
            // The check timed the link out (the disconnect's Reset stamps the receive time anew).
            Assert.NotEqual(silentSince, net._LastRecvPkgTime);
        }
        finally
        {
            Singleton<CreatePlayerManager>.GetInstance().m_bHasChars = false;
            states.SetActiveState(GameStateType.ELogin);
        }
    }
}
