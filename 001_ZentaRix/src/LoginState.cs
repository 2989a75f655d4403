/*
 * Login game state. On entry, robots log in automatically and other clients get the login panel,
 * then connection checking is turned off and the game client is cleared. Audio updates only on the
 * main client.
 */
using UnityEngine;
using ZentaRix;
using T3GameClient;

public class LoginState : GameState
{

    public LoginState()
    {
        this.GSType = GameStateType.ELogin;
    }

    public override void OnUpdate(float deltaTime)
    {
        if (Global.IsMainClient())
            T3GameClient.Singleton<AudioManager>.GetInstance().Update(deltaTime);
    }


    public override bool TryEnterState(GameState preState)
    {
        return true;
    }
    public override void EnterState(GameState preState)
    {
        ClientCommon.Log("LoginState Enter");
        if (Global.IsRobot())
        {
            AutoLogin();
        }
        else
        {
            if (!T3GameClient.GameClient.GetInstance().mIsLogin)
            {
                GameUIManager.instance.ShowWindow("login_panel");
            }
            else
            {
                GameUIManager.instance.ShowWindow("login_panel");
            }
        }
            
        T3GameClient.GameClient.GetInstance().GetNetManager().SetCheckConnection(false);
        T3GameClient.GameClient.GetInstance().Clear();


    }

    public override bool TryLeaveState(GameState nextState)
    {
        return true;
    }


    /// <summary>
    /// Only the first leave while mIsLogin is false closes the login panel; setting mIsLogin makes
    /// later leaves skip this step.
    /// </summary>
    public override void LeaveState(GameState nextState)
    {
        if (!T3GameClient.GameClient.GetInstance().mIsLogin)
        {
            GameUIManager.instance.CloseWindowToRollback("login_panel");
            T3GameClient.GameClient.GetInstance().mIsLogin = true;
        }
    }

    void AutoLogin()
    {
        T3GameClient.LoginManager.GetInstance().AutoLogin();
    }

}
