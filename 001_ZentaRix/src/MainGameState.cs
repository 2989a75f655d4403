/*
 * Main-game state that forwards updates and late updates to MainGame once
 * GameStateManager.mIsEnter is set. Entering initializes MainGame, sets that flag, turns on
 * connection checks and picks the performance state. Leaving sets the state to busy, hides the
 * mini-client and active UI, and calls MainGame.OnExit.
 */
using ZentaRix;

public class MainGameState : GameState
{
    public MainGameState()
    {
        this.GSType = GameStateType.EMainGame;
    }

    public override void OnUpdate(float deltaTime)
    {
        if (GameStateManager.mIsEnter)
        {
            T3GameClient.Singleton<MainGame>.GetInstance().OnUpdate(deltaTime);
        }
        else
        {
            // If the flag is unset, the state enters itself here, and MainGame starts updating
            // from the next frame.
            this.EnterState(this);
        }
    }

    public override void OnLateUpdate(float deltaTime)
    {
        if (GameStateManager.mIsEnter)
        {
            T3GameClient.Singleton<MainGame>.GetInstance().OnLateUpdate(deltaTime);
        }
    }

    #region 生命周期接口实现

    public void ExitGame()
    {
        T3GameClient.Singleton<MainGame>.GetInstance().OnExit();
    }

    public override bool TryEnterState(GameState preState)
    {
        return true;
    }
    public override void EnterState(GameState preState)
    {
        // OnInit receives true when mIsEnter was false before this entry, including the self-entry
        // made from OnUpdate.
        T3GameClient.Singleton<MainGame>.GetInstance().OnInit(!GameStateManager.mIsEnter);
        GameStateManager.mIsEnter = true;

        T3GameClient.GameClient.GetInstance().GetNetManager().SetCheckConnection(true);
        // The state is idle when the setting is missing or state changes are disabled, idle in the
        // main city, and busy for every other scene play type.
        if (null == xyjClient.Setting || !xyjClient.Setting.EnableChangeCurtState)
        {
            T3GameClient.Singleton<PerformanceStateMgr>.GetInstance().currentState = EPerformanceState.EState_Idle;
        }
        else if (T3GameClient.CMapManager.GetInstance().CurScenePlayType == PBEScenePlayType.eSPT_MainCity)
        {
            T3GameClient.Singleton<PerformanceStateMgr>.GetInstance().currentState = EPerformanceState.EState_Idle;
        }
        else
        {
            T3GameClient.Singleton<PerformanceStateMgr>.GetInstance().currentState = EPerformanceState.EState_Busy;
        }
    }

    public override bool TryLeaveState(GameState nextState)
    {
        return true;
    }

    public override void LeaveState(GameState nextState)
    {
        T3GameClient.Singleton<PerformanceStateMgr>.GetInstance().currentState = EPerformanceState.EState_Busy;
        if (T3GameClient.Singleton<MiniClientControl>.GetInstance().bMiniClient)
            T3GameClient.Singleton<MiniClientControl>.GetInstance().ShowMiniMainUI(false);
        GameUIManager.instance.HideAllActivePanel(false);
        GameUIManager.instance.HideLeaveWindow();
        ExitGame();
    }
    #endregion

}
