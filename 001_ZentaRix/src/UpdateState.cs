/*
 * Update game state. Entering it turns off connection checking and starts UpdateControllerEx; when
 * mGameEnable is set, config data is cleared first with ClearConfigData(false).
 */
using UnityEngine;

public class UpdateState : GameState
{

    public UpdateState()
    {
        this.GSType = GameStateType.EGameUpdate;
    }

    public override bool TryEnterState(GameState preState)
    {
        return true;
    }
    public override void EnterState(GameState preState)
    {
        ClientCommon.Log("UpdateState Enter");
        T3GameClient.GameClient.GetInstance().GetNetManager().SetCheckConnection(false);

        if (xyjClient.mGameEnable)
        {
            T3MemoryManager.GetInstance().ClearConfigData(false);
            UpdateControllerEx.instance.BeginUpdate();
        }
        else
        {
            UpdateControllerEx.instance.BeginUpdate();
        }

    }

    public override void OnUpdate(float deltaTime)
    {
    }

    public override bool TryLeaveState(GameState nextState)
    {
        return true;
    }


    public override void LeaveState(GameState nextState)
    {

    }
}
