/*
 * Returns the client from a running game to login while a loading panel shows progress.
 * ExitAndLogin clears state, disconnects and loads the configured login scene through
 * CreatePlayerManager. When no usable scene is set, the ReturnLogin coroutine loads an empty scene
 * instead. ReturnLogin tears the session down and calls one of two callbacks; each waits 0.1
 * seconds via Invoke, switches to the login state and destroys this object. Update folds sleep
 * time, async progress and scene progress into one weighted value for the panel.
 */
using UnityEngine;
using System.Collections;
using Common;
using T3GameClient;


public class ReturnLoginManager : MonoBehaviour
{
    /// <summary>
    /// Created lazily by instance; after Destroy, Unity's overloaded null check makes mInst compare
    /// equal to null, so the next access builds a fresh object.
    /// </summary>
    protected static ReturnLoginManager            mInst                =       null;

    public bool                                    mReturnLogining      =       false;
    protected AsyncOperation                       mLoadEmptyAsync      =       null;
    protected AsyncOperation                       mUnLoadAsync         =       null;
    /// <summary>
    /// Not cleared by Reset; it is written once, from the login panel batch's progress at the
    /// moment the panel is requested.
    /// </summary>
    public float                                   mLoadingUIProcess    =       0;
    protected UILoadSceneEx                        mLoadScene           =       null;
    /// <summary>
    /// Grows by frame time while mSleeping is set and is clamped to 1 in Update.
    /// </summary>
    protected float                                mSleepedTime         =       0.0f;
    protected bool                                 mSleeping            =       false;

    private delegate void VOIDDELEGATE();

    private VOIDDELEGATE mReturnLoginDelegate = null;

    protected bool mLoginSceneLoaded = false;

    public static ReturnLoginManager instance
    {
        get
        {
            if (mInst == null)
            {
                GameObject go = new GameObject("ReturnLoginManager");
                DontDestroyOnLoad(go);
                mInst = go.AddComponent<ReturnLoginManager>();
            }

            return mInst;
        }
    }

    /// <summary>
    /// Weights sum to 1.0, so parts in 0..1 give a total in 0..1. Example: sleep 0.5, empty-scene
    /// load 1, unload null (0), UI 0 and scene loaded (1) give 0.05+0.1+0+0+0.4 = 0.55.
    /// </summary>
    protected float progress
    {
        get
        {
            float ea = mLoadEmptyAsync != null ? mLoadEmptyAsync.progress : 0;
            float ua = mUnLoadAsync != null ? mUnLoadAsync.progress : 0;
            float ut = mLoadingUIProcess > 0 ? mLoadingUIProcess : 0;
            float ls = 0;

            if (mLoginSceneLoaded)
            {
                ls = 1.0f;
            }
            else
            {
                // Until a completion callback sets mLoginSceneLoaded, the scene term follows
                // CreatePlayerManager's own load progress.
                ls = Singleton<CreatePlayerManager>.GetInstance().GetSceneLoadProgress();
            }

            return mSleepedTime * 0.1f + ea * 0.1f + ua * 0.2f + ut * 0.2f + ls * 0.4f;
        }
    }

    /// <summary>
    /// Closes the loading panel only if one was captured, then clears every flag and handle, so it
    /// can run both before a new return and at the end of one.
    /// </summary>
    public void Reset()
    {
        if (mLoadScene != null)
        {
            mLoadScene.progress = 0;
            GameUIManager.instance.CloseWindowToRollback(GameUIManager.ClosedPanel.LS);
            mLoadScene = null;
        }

        mReturnLoginDelegate = null;
        mLoginSceneLoaded = false;

        mReturnLogining = false;
        mLoadEmptyAsync = null;
        mUnLoadAsync = null;
        mSleepedTime = 0.0f;
        mSleeping = false;
    }

    public void ExitAndLogin()
    {
        Reset();

        Singleton<GameClient>.GetInstance().mIsNewPlayer = false;
        Singleton<GameClient>.GetInstance().GetNetManager().DisconnectServer(103);
        mReturnLogining = true;

        GameUIManager.instance.HideAllActivePanel(false);
        GameUIManager.instance.ShowWindow(GameUIManager.ClosedPanel.LS);

        GameUIPanelBase gb = GameUIManager.instance.GetWindow("load_scene_panel");
        // The as-cast gives null when the window is missing or of another type; Update then never
        // pushes progress.
        mLoadScene = gb as UILoadSceneEx;

        if (mLoadScene != null)
        {
            mLoadScene.autoProgress = false;
            mLoadScene.topDynamic = true;
            mLoadScene.topText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("LoadResource");
        }

        // Reset has just set the delegate to null, so += leaves exactly one subscriber.
        mReturnLoginDelegate += new VOIDDELEGATE(OnExitAndLoginReturnLogin);
        LoadLoginScene();
    }

    private void OnExitAndLoginReturnLogin()
    {
        // Invoke finds the method by its name string, so renaming OnExitAndLoginSleep breaks this
        // without a compile error; mSleeping lets Update advance the sleep term during the delay.
        Invoke("OnExitAndLoginSleep", 0.1f);
        mSleeping = true;
        mSleepedTime = 0;
    }

    private void OnExitAndLoginSleep()
    {
        Singleton<GameStateManager>.GetInstance().SetActiveState(GameStateType.ELogin);

        Singleton<LoginManager>.GetInstance().SetLoginEndDelegate(new LoginManager.VoidDelegate(Singleton<LoginManager>.GetInstance().LoginEnd));
        Singleton<LoginManager>.GetInstance().LoginLastUser(Common.LoginFrom.LoginWindow, Singleton<LoginManager>.GetInstance().ISQuickLoginIn);

        Reset();
        Destroy(this.gameObject);
    }
    private void LoadLoginScene()
    {
        // A missing or disabled part of the login scene setting counts as no scene: the scene term
        // is marked complete and an empty scene is loaded instead.
        if (xyjClient.mLoginSceneSetting == null || 
            xyjClient.mLoginSceneSetting.LoginScene == null ||
            !xyjClient.mLoginSceneSetting.LoginScene.SceneEnable ||
            string.IsNullOrEmpty(xyjClient.mLoginSceneSetting.LoginScene.SceneName))
        {
            mLoginSceneLoaded = true;
            // This path calls OnReturn2LoginReturnLogin, not the delegate ExitAndLogin set, so it
            // ends by showing login_panel rather than logging in the last user.
            StartCoroutine(ReturnLogin(new VOIDDELEGATE(OnReturn2LoginReturnLogin), true));
        }
        else
        {
            Singleton<CreatePlayerManager>.GetInstance().LoadLoginScene(OnLoadLoginSceneComplete, true);
        }
    }

    private void OnLoadLoginSceneComplete()
    {
        mLoginSceneLoaded = true;

        if (Camera.main != null)
        {
            Camera.main.transform.position = new Vector3(xyjClient.mLoginSceneSetting.LoginScene.CamPosX, xyjClient.mLoginSceneSetting.LoginScene.CamPosY, xyjClient.mLoginSceneSetting.LoginScene.CamPosZ);
            Camera.main.transform.rotation = Quaternion.Euler(xyjClient.mLoginSceneSetting.LoginScene.CamRotX, xyjClient.mLoginSceneSetting.LoginScene.CamRotY, xyjClient.mLoginSceneSetting.LoginScene.CamRotZ);
        }

        // The login scene is already loaded, so the coroutine skips the empty scene.
        StartCoroutine(ReturnLogin(mReturnLoginDelegate, false));
    }

    private void OnReturn2LoginReturnLogin()
    {
        Invoke("OnReturn2LoginSleep", 0.1f);
        mSleeping = true;
        mSleepedTime = 0;
    }

    private void OnReturn2LoginSleep()
    {
        mSleeping = false;
        mSleepedTime = 1;

        Singleton<GameStateManager>.GetInstance().SetActiveState(GameStateType.ELogin);

        WWWLoaderBatch wlb = GameUIManager.instance.ShowWindow("login_panel", true, OnReturn2LoginComplete);

        mLoadingUIProcess = wlb.GetProgress();
    }

    private void OnReturn2LoginComplete(WWWLoaderBatch NullPointer)
    {
        Reset();
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Teardown runs in a fixed order: leave the game service, main game return, post
    /// GEReturnLogin, clear memory data, optionally load the empty scene and wait, unload scene
    /// audio, call fun. With loadEmptyScene false there is no yield, so the body finishes inside
    /// StartCoroutine.
    /// </summary>
    private IEnumerator ReturnLogin(VOIDDELEGATE fun, bool loadEmptyScene)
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

    private void ClearLogic()
    {
        T3MemoryManager.GetInstance().ClearSysData();
    }

    private void Update()
    {
        if (mReturnLogining == false)
        {
            return;
        }

        if (mLoadScene == null)
        {
            return;
        }

        if (mSleeping == true)
        {
            mSleepedTime += Time.deltaTime;

            if (mSleepedTime >= 1)
            {
                mSleepedTime = 1;
            }
        }

        mLoadScene.progress = progress;

        // Logs every frame while a return is in progress.
        ClientCommon.Log("progress = " + progress);
    }
}
