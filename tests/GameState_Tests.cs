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
}
