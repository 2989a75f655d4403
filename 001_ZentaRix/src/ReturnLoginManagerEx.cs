/*
 * Handles reconnecting while in a scene and returning to the login or character-select state.
 * EnterGameNotExit reconnects by disconnecting and re-entering character select. It registers a
 * loading-timeout handler that retries once, then offers a dialog leading to RequestReturn2Login.
 * The two Request methods load a configured scene through CreatePlayerManager, or an empty scene
 * when none is set. ReturnLogin then tears the session down and calls a state callback that
 * resets, destroys this object and closes the loading panel.
 */
using UnityEngine;
using System.Collections;
using T3GameClient;
using Common;
using StringManager = GalsaTix.StringManagerParser;

public class ReturnLoginManagerEx : MonoBehaviour
{
    protected static ReturnLoginManagerEx mInst = null;

    protected AsyncOperation mLoadEmptyAsync = null;
    protected AsyncOperation mUnLoadAsync = null;
    protected SceneEx mLoginScene = null;
    protected LoginSceneSetting.LoginSceneInfo mSceneSetting = null;
    protected UILoadSceneEx mLoadScene = null;
    protected VoidDelegate mReturnLoginDelegate = null;
    protected bool mLoginSceneLoaded = false;
    /// <summary>
    /// Set only by AddLoadingTimeOutEvent and cleared by RemoveLoadingTimeOutEvent, so it tracks
    /// whether the timeout handler is registered.
    /// </summary>
    protected bool mIsReLoginInScence = false;
    /// <summary>
    /// Counts timeouts since the handler was registered. Trace: registration sets 0; the first
    /// timeout makes it 1 and retries with EnterGameNotExit(1), which stores 1 again; the second
    /// timeout makes it 2 and shows the dialog.
    /// </summary>
    private int EnterNumber = 1;
    public static ReturnLoginManagerEx GetInstance()
    {
        if (mInst == null)
        {
            GameObject go = new GameObject("ReturnLoginManagerEx");
            DontDestroyOnLoad(go);
            mInst = go.AddComponent<ReturnLoginManagerEx>();
        }

        return mInst;
    }

    public bool IsReLoginInScence
    {
        get
        {
            return mIsReLoginInScence;
        }
    }

    /// <summary>
    /// The scene term prefers the login scene's progress, then the empty-scene load, else 0; it is
    /// weighted 0.8 against 0.2 for the login UI. Example: scene 0.5 and UI 1 give 0.4+0.2 = 0.6.
    /// </summary>
    protected float progress
    {
        get
        {
            float ls = 0;
            if (mLoginScene != null)
            {
                ls = mLoginScene.progress;
            }
            else if (mLoadEmptyAsync != null)
            {
                ls = mLoadEmptyAsync.progress;
            }
            float ui = Singleton<CreatePlayerManager>.GetInstance().GetLoginUILoadProgress();
            return ls * 0.8f + ui * 0.2f;
        }
    }

    /// <summary>
    /// Does nothing in the login state and falls back to a full return to login during scene
    /// loading or character select. Otherwise first == 0 marks a fresh reconnect: reset, post
    /// GEConnectedInScence, remember the map as LastMapID and register the timeout handler; a retry
    /// passes 1 and skips that. Both then disconnect, stop connection checks and re-enter character
    /// select with the current role id.
    /// </summary>
    public void EnterGameNotExit(int first=0)
    {
        GameStateType cs = Singleton<GameStateManager>.GetInstance().GetCurrentStateType();

        if (cs == GameStateType.ELogin)
        {
            return;
        }

        if (cs == GameStateType.ELoadScene ||
            cs == GameStateType.EChrSelect)
        {
            T3MemoryManager.GetInstance().ConnectedInScence(false);
            RequestReturn2Login();

            return;
        }

        if (first == 0)
        {
            // Reset removes the timeout handler, so it must run before AddLoadingTimeOutEvent
            // below, not after.
            Reset();

            T3MemoryManager.GetInstance().ConnectedInScence(false);
            Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEConnectedInScence);

            Singleton<GameClient>.GetInstance().LastMapID = Singleton<GameClient>.GetInstance().MapID;

            AddLoadingTimeOutEvent();
        }

        Singleton<GameClient>.GetInstance().GetNetManager().DisconnectServer(104);
        Singleton<GameClient>.GetInstance().GetNetManager().SetCheckConnection(false);

        Singleton<GameClient>.GetInstance().mIsNewPlayer = false;
        EnterNumber = first;
        Singleton<CreatePlayerManager>.GetInstance().EnterChrSelect((uint)Singleton<GameClient>.Instance.UserRoleId);
    }

    public void AddLoadingTimeOutEvent()
    {
        //在收到超时协议时弹出对话框       
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GELoadingTimeOut, new ClientEventManager.VoidDelegate(OnLoadingTimeOut));
        EnterNumber = 0;
        mIsReLoginInScence = true;
    }

    public void RemoveLoadingTimeOutEvent()
    {
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GELoadingTimeOut, new ClientEventManager.VoidDelegate(OnLoadingTimeOut));
        EnterNumber = 1;
        mIsReLoginInScence = false;
    }

    public void RestartLoginEnd()
    {
        Reset();

        Destroy(this.gameObject);
    }

    public void OnLoadingTimeOut(ClientEvent eve)
    {
        EnterNumber++;

        if (EnterNumber > 1)
        {
            // Both dialog buttons take the same path back to login.
            Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Lose_link"), RequestReturn2Login, RequestReturn2Login);
        }
        else
        {
            EnterGameNotExit(EnterNumber);
        }

    }


    public void RequestReturn2CharSelect()
    {
    }

    /// <summary>
    /// LoginGame leaves things as they are, UpdateSrvList goes back to the login update state, and
    /// Undefine or any other code returns to login.
    /// </summary>
    protected void OnReturn2CharSelectResponse(CtlCode code)
    {
        switch (code)
        {
            case CtlCode.Undefine:
                RequestReturn2Login();
                break;
            case CtlCode.LoginGame:
                break; 
            case CtlCode.UpdateSrvList:
                Singleton<LoginManager>.GetInstance().Return2UpdateState();
                break;
            default:
                RequestReturn2Login();
                break;
        }
    }

    /// <summary>
    /// Unlike RequestReturn2SelectChar this captures no loading panel, so after Reset Update pushes
    /// no progress. The login state is set at the end, before the scene load finishes, and set
    /// again in OnReturn2LoginState.
    /// </summary>
    public void RequestReturn2Login()
    {
        Reset();

        Singleton<GameClient>.GetInstance().mIsNewPlayer = false;
        Singleton<GameClient>.GetInstance().GetNetManager().DisconnectServer(105);

        GameUIManager.instance.HideAllActivePanel(true);

        // mLoginSceneSetting must be non-null here or this throws. With no LoginScene the fallback
        // passes the login completion handler directly.
        mSceneSetting = xyjClient.mLoginSceneSetting.LoginScene;

        if (mSceneSetting != null)
        {
            mReturnLoginDelegate = new VoidDelegate(OnReturn2LoginState);

            Singleton<CreatePlayerManager>.GetInstance().LoadLoginScene(OnLoadLoginSceneComplete, true);
        }
        else
        {
            StartCoroutine(ReturnLogin(new VoidDelegate(OnReturn2LoginState), true));
        }

        Singleton<GameStateManager>.GetInstance().SetActiveState(GameStateType.ELogin);
    }

    /// <summary>
    /// Same flow as RequestReturn2Login, but it shows the loading panel, takes SelectScene from the
    /// setting, and reaches EChrSelect only in its completion callback.
    /// </summary>
    public void RequestReturn2SelectChar()
    {
        Reset();

        Singleton<GameClient>.GetInstance().mIsNewPlayer = false;
        Singleton<GameClient>.GetInstance().GetNetManager().DisconnectServer(105);

        GameUIManager.instance.HideAllActivePanel(true);
        GameUIManager.instance.ShowWindow(GameUIManager.ClosedPanel.LS);

        GameUIPanelBase gb = GameUIManager.instance.GetWindow("load_scene_panel");

        if (gb != null)
        {
            mLoadScene = gb as UILoadSceneEx;
            mLoadScene.autoProgress = false;
            mLoadScene.topDynamic = true;
            mLoadScene.topText = StringManager.instance().GetStaticStringVal("LoadResource");
        }

        mSceneSetting = xyjClient.mLoginSceneSetting.SelectScene;

        if (mSceneSetting != null)
        {
            mReturnLoginDelegate = new VoidDelegate(OnReturn2SelectCharState);

            Singleton<CreatePlayerManager>.GetInstance().LoadLoginScene(OnLoadLoginSceneComplete, true);
        }
        else
        {
            StartCoroutine(ReturnLogin(new VoidDelegate(OnReturn2SelectCharState), true));
        }
    }

    /// <summary>
    /// Reset nulls mLoadScene, so Update stops writing progress; Unity defers Destroy to the end of
    /// the frame, so closing the panel after it still runs.
    /// </summary>
    protected void OnReturnComplete()
    {
        ClientCommon.Log("OnReturnComplete");
        Reset();

        Destroy(this.gameObject);

        GameUIManager.instance.CloseWindowToRollback(GameUIManager.ClosedPanel.LS);
    }

    private void OnLoadLoginSceneComplete()
    {
        mLoginSceneLoaded = true;

        StartCoroutine(ReturnLogin(mReturnLoginDelegate, false));
    }

    /// <summary>
    /// With loadEmptyScene false there is no yield and the body finishes inside StartCoroutine;
    /// otherwise fun runs only after the empty scene has loaded.
    /// </summary>
    private IEnumerator ReturnLogin(VoidDelegate fun, bool loadEmptyScene)
    {
        Singleton<GameClient>.GetInstance().ExitGameService();

		Singleton<MainGame>.GetInstance().ReturnLogin();

        Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEReturnLogin);

        ClearLogic();

        if (loadEmptyScene)
        {
            mLoadEmptyAsync = Application.LoadLevelAsync("LoadEmpty");
            yield return mLoadEmptyAsync;

            SceneManager.Instance.mSceneName = "LoadEmpty";
        }

        Singleton<AudioManager>.GetInstance().UnLoadSceneAudio(null);

        if (fun != null)
        {
            fun();
        }
    }

    protected void OnReturn2LoginState()
    {
        OnReturnComplete();

        Singleton<ClientEventManager>.Instance.AddEvent(Common.GameEventID.GERefreshPetBook);
        Singleton<GameStateManager>.GetInstance().SetActiveState(GameStateType.ELogin);
    }

    protected void OnReturn2SelectCharState()
    {
        OnReturnComplete();

        Singleton<GameStateManager>.GetInstance().SetActiveState(GameStateType.EChrSelect);
    }

    /// <summary>
    /// Besides clearing handles, it unregisters the timeout handler, clears the UI rollback data
    /// and posts GEWildBossShowStateChange with false when the event manager returns an event.
    /// </summary>
    protected void Reset()
    {
        mLoadEmptyAsync = null;
        mUnLoadAsync = null;
        mLoginScene = null;
        mSceneSetting = null;
        mLoadScene = null;
        mLoginSceneLoaded = false;

        RemoveLoadingTimeOutEvent();
        GameUIManager.instance.ClearRollbackData();

        ClientEvent ce = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEWildBossShowStateChange);

        if (ce != null)
        {
            ce.AddParameter(false);
        }
    }

    protected void ClearLogic()
    {
        T3MemoryManager.GetInstance().ClearSysData();
    }

    private void Update()
    {
        if (mLoadScene == null)
        {
            return;
        }

        mLoadScene.progress = progress;
    }

    /// <summary>
    /// Stops the timeout handling (retry count back to 1, flag cleared) before telling the cinema
    /// manager.
    /// </summary>
    public void OnReConnectedServerSuccess()
    {
        RemoveLoadingTimeOutEvent();
        Singleton<CCinemaManager>.GetInstance().OnReConnectedServerSuccess();
    }
}
