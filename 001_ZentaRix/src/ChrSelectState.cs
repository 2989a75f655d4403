/*
 * Character-select game state: each frame it advances effects, audio and camera shake, and it
 * switches the character-select panel's audio listener on when entered and off when left. It
 * accepts every transition in and out, because both Try methods return true.
 */
using T3GameClient;
using Common;

/// <summary>
///  creatplayer ,chrsel and game run this game state
/// </summary>
public class ChrSelectState : GameState
{
    public ChrSelectState()
    {
        GSType = GameStateType.EChrSelect;
    }
    public override void OnUpdate(float deltaTime)
    {
        // This runs only while this state is current, because GameStateManager.OnUpdate updates
        // just the current state.
        Singleton<FxManager>.GetInstance().Update(deltaTime);
        Singleton<AudioManager>.GetInstance().Update(deltaTime);
        //update camera shake pos;
        if (SmoothCameraAdvanced.Instance != null)
        {
            SmoothCameraAdvanced.Instance.UpdateCameraPosForShake();
        }
    }
    public void ExitGame()
    {
    }
    public void OnUserChars()
    {
    }
    public override bool TryEnterState(GameState preState)
    {
        return true;
    }
    public override void EnterState(GameState preState)
    {
        GameStateManager.mIsEnter = false;

        GameUIPanelBase uiPanel = GameUIManager.instance.GetWindow("char_select_panel");
        if (uiPanel != null)
        {
            uiPanel.EnableAudioListener(true);
        }

        // Connection checking is switched on here but not switched off in LeaveState, so it stays
        // on after this state is left.
        Singleton<T3GameClient.GameClient>.GetInstance().GetNetManager().SetCheckConnection(true);
    }

    public override bool TryLeaveState(GameState nextState)
    {
        return true;
    }
    public override void LeaveState(GameState nextState)
    {
        GameUIPanelBase uiPanel = GameUIManager.instance.GetWindow("char_select_panel");
        if (uiPanel != null)
        {
            uiPanel.EnableAudioListener(false);
        }
    }
}
