/// <summary>
/// The states that GameStateManager registers, in the order the start passes through them.
/// ENone stands for no state; GetCurrentStateType gives EMaxType while no state is active.
/// </summary>
public enum GameStateType
{
    ENone = 0,
    EGameUpdate,
    ELogin,
    EChrSelect,
    ELoadScene,
    EMainGame,
    EMaxType,
    EGS_LoadScheme = ELoadScene,
}
