/*
 * Holds one game state object per state type and moves between them. SetActiveState asks the
 * current and the next state for consent before it calls LeaveState and then EnterState. Event
 * handlers and other code set flags in StateLoadGame. UpdateGameState runs from OnUpdate on
 * alternate frames and turns a completed pair of flags into a move to character select or to the
 * main game. OnUpdate also drives the network client, countdowns, the client event queue and
 * character creation in a fixed order, and it does nothing once ExitGame has set mIsExit.
 */
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;
using Common;
using LorvoNor;



/// <summary>
/// These are two pairs of readiness flags. UpdateGameState moves on only when both flags of a pair
/// are set, and then clears only the first flag of that pair.
/// </summary>
public class StateLoadGame
{
    public StateLoadGame()
    {
        Reset();
    }
    public void Reset()
    {
        LoginEnd = false;
        ConfigReadyCharSelect = false;
        LoadScene = false;
        ConfigReadyEnterMainGame = false;
    }
    //loginState triger
    public bool LoginEnd;                   // 登录结束标志（单服检查安全锁，重启也查）
    public bool ConfigReadyCharSelect;      // 资源加载完成，角色容器创建完毕标志, 
    //loadState triger
    public bool LoadScene;                  // web页面预加载结束标志
    //LoadScene reset this flag true;
    public bool ConfigReadyEnterMainGame;   // 资源加载完成，角色容器创建完毕标志
}

/// <summary>
/// Base for every state. TryEnterState and TryLeaveState return false by default, so a subclass
/// that does not override them can never be entered or left through SetActiveState.
/// </summary>
public abstract class GameState
{
    protected GameStateType GSType = GameStateType.EMaxType;
    protected GameState() { }
    //refresh
    public GameStateType GetStateType() { return GSType; }
    public virtual bool TryEnterState(GameState preState) { return false; }
    public virtual bool TryLeaveState(GameState nextState) { return false; }
    public abstract void EnterState(GameState preState);//real do something
    public abstract void LeaveState(GameState nextState);
    public abstract void OnUpdate(float deltaTime);
    public virtual void OnLateUpdate(float deltaTime) { }
}
public class GameStateManager : Singleton<GameStateManager>
{
    //select state then change scenc
    public delegate void OnScenceChange();
    private OnScenceChange mOnScenceChange;
    public string mUserAccount;
    public string mUserPassword;
    /// <summary>
    /// Filled once in OnInit and reused for every transition, so a state object keeps its fields
    /// between visits.
    /// </summary>
    private Dictionary<GameStateType, GameState> m_StateMap = new Dictionary<GameStateType, GameState>();
    /// <summary>
    /// Null until the first successful SetActiveState, and null again after an accepted move to a
    /// type that is not in the map.
    /// </summary>
    private GameState m_CurrentState;
    private UILoadSceneEx mLoadSceneEx;
    public string mHttpCheckResult = string.Empty;
    public StateLoadGame SLGame = new StateLoadGame();
    public static bool mSpanning = false;
    public static bool mIsEnter = false;
    /// <summary>
    /// Set by ExitGame and cleared by Reset; while it is true, OnUpdate returns at once and the
    /// whole per-frame chain stops.
    /// </summary>
    private bool mIsExit = false;
    public bool mExitState = false;
    public GameStateManager()
    {
        OnInit();
    }
    /// <summary>
    /// Dictionary.Add throws on a duplicate key, so a second OnInit call on the same instance fails
    /// at the first Add.
    /// </summary>
    public void OnInit()
    {

#region add common state here
        m_StateMap.Add(GameStateType.ELogin, new LoginState());
        m_StateMap.Add(GameStateType.EChrSelect, new ChrSelectState());
        m_StateMap.Add(GameStateType.ELoadScene, new LoadSceneState());
        m_StateMap.Add(GameStateType.EMainGame, new MainGameState());

#endregion
        m_StateMap.Add(GameStateType.EGameUpdate, new UpdateState());
        Singleton<ClientEventManager>.GetInstance().
            AddProcessFunction(Common.GameEventID.GESpanningServerReady, OnSpanningServerReady);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction
            (Common.GameEventID.GELoadSceneEnd, OnLoadSceneEnd);

        Singleton<ClientEventManager>.GetInstance().AddProcessFunction
            (Common.GameEventID.enLoadCfgErr, OnLoadError);

        Reset();
    }

    /// <summary>
    /// The first parameter is the error text and stays empty if it is missing. If formatting with
    /// the localized load_err template throws, the raw text is shown instead.
    /// </summary>
    private void OnLoadError(ClientEvent eve)
    {
        if (eve == null)
            return;
        string tips = string.Empty;
        if (eve.GetParametersCout() >= 1)
        {
            eve.GetParameter(ref tips, 0);
        }
		
		bool bRetry = false;
		if(eve.GetParametersCout() >= 2)
        {
            eve.GetParameter(ref bRetry, 1);
        }

		string retryTips = tips;
		try
		{
			 retryTips = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("load_err"), tips);
		}
		catch
		{
			 retryTips = tips;
		}
		
		
        Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(retryTips, null, null, TConsumeFunction.None);
    }

    /// <summary>
    /// Clears the loading flags and the enter and exit flags; mExitState keeps its value.
    /// </summary>
    public void Reset()
    {
        SLGame.Reset();
        mIsEnter = false;
        mIsExit = false;
    }

    /// <summary>
    /// The order matters. The network client updates before transitions are checked, and the
    /// current state updates after any switch made this frame. Queued client events are handled
    /// after the state's own update.
    /// </summary>
    public void OnUpdate(float deltaTime)
    {
        if (mIsExit)
        {
            return;
        }
        Singleton<T3GameClient.GameClient>.GetInstance().UpdateGameClient(deltaTime);
        // Transitions are checked only on odd frame counts, so a ready pair of flags can wait one
        // extra frame before the switch happens.
        if (Time.frameCount % 2 != 0)
        {
            UpdateGameState();
        }

        //负责倒数相关计时逻辑处理
        Singleton<CountDownManager>.GetInstance().Update();
        if (m_CurrentState != null)
        {
            m_CurrentState.OnUpdate(deltaTime);
        }
        //event sys ,enter scene on last, alloc enter msg to before
        Singleton<ClientEventManager>.GetInstance().OnUpdate();
        //CreatePlayerManager upadte 
        Singleton<CreatePlayerManager>.GetInstance().OnUpdate();


    }
    public void OnLateUpdate(float deltaTime)
    {
        if (m_CurrentState != null)
        {
            m_CurrentState.OnLateUpdate(deltaTime);
        }
    }
    /// <summary>
    /// Returns false when the type is already current or when either state refuses. It also returns
    /// false when the type is not in the map and the current state refuses to leave. If that leave
    /// is accepted, the manager is left with no current state.
    /// </summary>
    public bool SetActiveState(GameStateType type)
    {

        if(m_CurrentState!=null)
        {
            if (m_CurrentState.GetStateType() != type)
            {
                GameState nextState = null;
                if (m_StateMap.TryGetValue(type, out nextState))
                {
                    //state changed
                    if (m_CurrentState.TryLeaveState(nextState) && nextState.TryEnterState(m_CurrentState))
                    {
                        m_CurrentState.LeaveState(nextState);
                        m_CurrentState = nextState;
                        m_CurrentState.EnterState(m_CurrentState);
                        return true;
                    }
                }
                else
                {
                    if (m_CurrentState.TryLeaveState(null))
                    {
                        m_CurrentState.LeaveState(null);
                        m_CurrentState = null;
                        return true;
                    }
                }
            }
           
        }
        else
        {
            GameState newState = null;
            //first time iinit
            if (m_StateMap.TryGetValue(type, out newState) && newState.TryEnterState(null))
            {
                m_CurrentState = newState;
                m_CurrentState.EnterState(null);
                return true;
            }
           
        }
        

        return false;
    }
    public GameState GetCurrentState() { return m_CurrentState; }
    public GameStateType GetCurrentStateType() 
    { 
        if (m_CurrentState == null)
            return GameStateType.EMaxType; 
        return m_CurrentState.GetStateType(); 
    }
    /// <summary>
    /// Sets mIsExit, which halts OnUpdate, then disconnects and frees memory. When the stored
    /// save-password preference equals false.ToString() ("False"), the stored password is cleared
    /// first.
    /// </summary>
    public void ExitGame(bool needLogin = false)
    {
        mIsExit = true;
        mExitState = true;

        if (PlayerPrefs.GetString("T3SS.SavaPW") == false.ToString())
        {
            PlayerPrefs.SetString("T3SS.PWD", string.Empty);
        }

        //force close server
        Singleton<T3GameClient.GameClient>.GetInstance().GetNetManager().DisconnectServer(100);

        T3MemoryManager.GetInstance().Free();
    }
    public void SetUserAccount(string account, string password)
    {
        mUserAccount = account;
        mUserPassword = password;
    }
    /// <summary>
    /// Robots go straight to the main game. From the main game, the login end is restarted if the
    /// last and current map IDs match, and a return to login is requested if they differ. From any
    /// other state, the select and loading panels close and scene loading starts. This needs a
    /// current state.
    /// </summary>
    public void OnServerReady(ClientEvent eve)
    {
        if (Global.IsRobot())
        {
            SetActiveState(GameStateType.EMainGame);
            return;
        }
        GameStateType eType = m_CurrentState.GetStateType();
        if (eType == GameStateType.EMainGame)
        {
            if (Singleton<GameClient>.GetInstance().LastMapID == Singleton<GameClient>.GetInstance().MapID)
            {
                ReturnLoginManagerEx.GetInstance().RestartLoginEnd();
            }
            else
            {
                ReturnLoginManagerEx.GetInstance().RequestReturn2Login();
            }
        }
        else
        {
            GameUIManager.instance.CloseWindowToRollback("char_select_panel");
            GameUIManager.instance.CloseWindowToRollback("loading_panel");
            SetActiveState(GameStateType.ELoadScene);
        }
    }
    public void OnSpanningServerReady(ClientEvent eve)
    {
        // A map change starts a scene load marked as spanning; staying on the same map only
        // restarts the login end.
        if (SceneEx.mCurScendId != Singleton<GameClient>.GetInstance().MapID)
        {
            mSpanning = true;
            //warning: alloc bef enter mainscene
            SetActiveState(GameStateType.ELoadScene);
            T3MemoryManager.GetInstance().ConnectedInScence(true);
        }
        else
        {
            ReturnLoginManagerEx.GetInstance().RestartLoginEnd();
        }

    }

    public void OnLoadSceneEnd(ClientEvent eve)
    {
        // The flag is set only while scenes load; an end event in any other state is dropped. This
        // needs a current state.
        if (this.m_CurrentState.GetStateType() == GameStateType.ELoadScene)
        {
            Singleton<GameStateManager>.GetInstance().SLGame.LoadScene = true;
        }
    }

    /// <summary>
    /// Returns true only when every character is an ASCII letter from a to z or A to Z. An empty
    /// array returns true; digits, spaces and accented letters return false.
    /// </summary>
    bool IsAllCharE(char[] charArray)
    {
        for (int i = 0; i < charArray.Length; i++)
        {
            if ((charArray[i] >= 'a' && charArray[i] <= 'z')
                || (charArray[i] >= 'A' && charArray[i] <= 'Z'))
            {
                continue;
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// Ignored outside character select or for a null summary. The create-from-character flag is
    /// set before the create message is sent.
    /// </summary>
    public void EnterNewChar(CharSummary charSumm)
    {
        if (this.m_CurrentState.GetStateType() != GameStateType.EChrSelect)
            return;
        if (charSumm == null)
        {
            return;
        }

        Singleton<LoginManager>.GetInstance().m_FromCharCreate = true;
        Singleton<LoginManager>.GetInstance().MsgCreateChar(charSumm);
    }

    /// <summary>
    /// Stores the HTTP result for later reads and returns true every time.
    /// </summary>
    public bool ResolveWebRequestResult(string mHttpResult)
    {
        mHttpCheckResult = mHttpResult;
        return true;
    }

    public UILoadSceneEx GetLoadingSceneEx() {
        return mLoadSceneEx;
    }

    /// <summary>
    /// The as-cast gives null if the window is missing or is of another type.
    /// </summary>
    public void OnSetLoadingScene()
    {
        mLoadSceneEx = GameUIManager.instance.GetWindow("load_scene_panel") as UILoadSceneEx;
    }

    /// <summary>
    /// Converts the client gender code to the server code before the request; for example, 0
    /// becomes 1.
    /// </summary>
    public void GetRandomRoleName(int sex, int count)
    {
        sex = ConvertGenderToErating(sex);
        MsgClient.GetRandomRoleNameByHttp(sex, count);
    }
    /// <summary>
    /// At most one transition per call, and the character-select pair is checked first. For
    /// example, with LoginEnd and ConfigReadyCharSelect both true, LoginEnd is cleared even if the
    /// switch is refused, while ConfigReadyCharSelect stays true.
    /// </summary>
    private void UpdateGameState()
    {
        if (m_CurrentState == null)
        {
            return;
        }
        if (GameStateType.EMainGame == m_CurrentState.GetStateType())
        {
            return;
        }
        if (SLGame.LoginEnd && SLGame.ConfigReadyCharSelect)
        {
            SLGame.LoginEnd = false;
            SetActiveState(GameStateType.EChrSelect);
            return;
        }
        if (SLGame.LoadScene && SLGame.ConfigReadyEnterMainGame)
        {
            SLGame.LoadScene = false;
            SetActiveState(GameStateType.EMainGame);
            return;
        }
    }

	/// <summary>
	/// Client to server: 0 becomes 1, 1 becomes 2, and any other value becomes 0.
	/// </summary>
	public int ConvertGenderToErating(int sex)
    {
        if (sex == 0)
            return 1;
        else if (sex == 1)
            return 2;
        else
            return 0;
    }

    //服务器端性别string转为客户端用，0表示男，1表示女，2表示性别不限
    public int ConvertGenderToClient(int sex)
    {
        // Inverse of ConvertGenderToErating for these codes. Client 1 goes to server 2 and comes
        // back as 1; client 2 goes to 0 and comes back as 2.
        if (sex == 1)
            return 0;
        else if (sex == 2)
            return 1;
        else
            return 2;
    }
}
