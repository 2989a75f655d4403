/*
 * Game state for switching scenes. Entering it fires the load-start event at once, stops AI, marks
 * the user controller as changing scene, prepares the load panel for the target map's play type
 * and shows it. The panel's ready callback then asks SceneManager to load the map given by
 * GameClient's MapID. While the state is active, each frame updates entities, effects, audio and
 * cinema, and late update goes to MainGame.
 */
using ZentaRix;
using UnityEngine;
using T3GameClient;


public class LoadSceneState : GameState
{
    /// <summary>
    /// While this is true, both TryEnterState and TryLeaveState refuse; LoadComplete clears it.
    /// </summary>
    private bool m_IsLoading = false;


    public LoadSceneState()
    {
        this.GSType = GameStateType.ELoadScene;
    }

    public override void OnUpdate(float deltaTime)
    {
        T3GameClient.EntityManager.GetInstance().UpdateAllEntity(deltaTime);
        T3GameClient.Singleton<FxManager>.GetInstance().Update(deltaTime);
        T3GameClient.Singleton<AudioManager>.GetInstance().Update(deltaTime);
        T3GameClient.CCinemaManager.GetInstance().OnUpdate();
    }

    public override void OnLateUpdate(float deltaTime)
    {
        T3GameClient.Singleton<MainGame>.GetInstance().OnLateUpdate(deltaTime);
    }

    public void ExitGame()
    {

    }

    public override bool TryEnterState(GameState preState)
    {
        if (m_IsLoading)
            return false;
        return true;
    }
    public override void EnterState(GameState preState)
    {
        // Runs first, so the load-start event and the AI stop happen before any UI changes.
        LoadSceneStart();
        
        PBEScenePlayType scenePlayType = T3GameClient.CMapManager.GetInstance().GetScenePlayType(T3GameClient.GameClient.GetInstance().MapID);
        UILoadSceneEx loadScenePanel = GameUIManager.instance.GetWindow("load_scene_panel") as UILoadSceneEx;
        if (null != loadScenePanel)
        {
            loadScenePanel.EnableAudioListener(true);
            loadScenePanel.SetCurMapBack(scenePlayType);
        }

        // For the eSPT_CangQiongPK play type, the main interface panel runs InitCangQiongPK if
        // that panel exists.
        if (T3GameClient.CMapManager.GetInstance().CurScenePlayType == PBEScenePlayType.eSPT_CangQiongPK)
        {
            CUIMainWindowPanel mainWindowPanle = GameUIManager.instance.GetWindow("main_interface_panel") as CUIMainWindowPanel;
            if (null != mainWindowPanle)
                mainWindowPanle.InitCangQiongPK();
        }

        ClientEvent evt = T3GameClient.ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GELoadSceneChangeBackTexture);
        if (null != evt)
        {
            evt.SetID(Common.GameEventID.GELoadSceneChangeBackTexture);
            evt.AddParameter(true);
        }

        if (GameUIManager.instance.IsPanelVisible("loading_panel"))
            GameUIManager.instance.CloseWindowToRollback("loading_panel");
        // mSceneLoaded is reset only when a scene is currently held.
        if(null != T3GameClient.SceneManager.GetInstance().mScene)
            T3GameClient.SceneManager.GetInstance().mSceneLoaded = false;
        // The map load does not start here; it starts in OnUILoadSceneEnable once this panel is
        // ready.
        GameUIManager.instance.ShowWindow("load_scene_panel", true, OnUILoadSceneEnable);
        // The talk and main windows load hidden behind the load panel, so the main window is there
        // to answer the interface change that the panel's close broadcasts.
        GameUIManager.instance.PreDownloadWindow2();


        T3GameClient.GameClient.GetInstance().GetNetManager().SetCheckConnection(true);
        // The performance state stays busy for the whole load; MainGameState.EnterState chooses it
        // again later.
        T3GameClient.Singleton<PerformanceStateMgr>.GetInstance().currentState = EPerformanceState.EState_Busy;
    }

    private void LoadSceneStart()
    {
        ClientEvent evt = T3GameClient.ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GELoadSceneStar);
        // The event is activated at once rather than queued, so its listeners run before the AI
        // stop below.
        T3GameClient.ClientEventManager.GetInstance().ImmediatelyActiveEvent(evt);

        AIController.GetInstance().StopWithoutBreakMaps();
        T3GameClient.UserController.ScenceChanging = true;
    }

    public void OnUILoadSceneEnable(WWWLoaderBatch NullPointer)
    {
        LoadScene(T3GameClient.GameClient.GetInstance().MapID);
    }

    public override bool TryLeaveState(GameState nextState)
    {
        if (m_IsLoading)
            return false;
        return true;
    }

    public override void LeaveState(GameState nextState)
    {

    }

    /// <summary>
    /// Returns true when mapID appears in MustPauseMaps; a null list means no map pauses.
    /// </summary>
    bool PauseAudio(int mapID)
    {
        if (null == xyjClient.Setting.MustPauseMaps)
            return false;
        for (int index = 0; index < xyjClient.Setting.MustPauseMaps.Count; index++)
        {
            if (mapID == xyjClient.Setting.MustPauseMaps[index])
            {
                return true;
            }
        }
        return false;
    }

    public void LoadScene(ushort mapID)
    {
        T3GameClient.SceneManager.GetInstance().LoadScene(mapID);
    }

    private void LoadComplete()
    {
        m_IsLoading = false;
    }
}
