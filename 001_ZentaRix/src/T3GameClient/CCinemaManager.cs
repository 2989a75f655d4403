/*
 * Plays scripted cutscenes and puts gameplay back afterwards. It picks a configured cutscene by
 * type and id or by map, checks whether it may play, loads its bundle asynchronously, instantiates
 * it, and swaps its placeholder actors and effects for loaded entities and particle instances. It
 * then hides the world view and plays it. Control runs PlayCutscene → LoadCinemaResource →
 * LoadCompleteCallBack or OnStoryCreate → OnCreateCutscene → SetCurCutsceneData →
 * LoadCutsceneDependRes → the completion handlers → StaPlayCutscene. Finishing or stopping runs
 * EndCutscene and Clear. m_CurCutsceneStatus gates each step, and dialogue, text and title
 * callbacks pause the timeline and raise client events that the story UI answers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Common;
using ZentaRix;
using Assets.Scripts.Logic.Utility;

namespace T3GameClient
{    
    #region Cinema Define

    /// <summary>
    /// A singleton holding the state of at most one cutscene at a time; every play entry point
    /// refuses to start while m_CurCutsceneObj exists.
    /// </summary>
    public class CCinemaManager : Singleton<CCinemaManager>
    {
        #region Variable
        /// <summary>
        /// Returned when the cutscene is already playing, has no config, or its load cannot be
        /// started.
        /// </summary>
        private const int CUTSCENE_ERROR = -21900;
        /// <summary>
        /// Returned when CanPlayed rejects the cutscene, for example on low hardware quality or
        /// when it was already played.
        /// </summary>
        private const int CUTSCENE_CANNOT_PLAY = -21901;
        /// <summary>
        /// Seconds of real time, counted from the last dependent resource that finished, after
        /// which OnUpdate starts playback anyway.
        /// </summary>
        private const float LOADING_LIMIT_TIME = 6f;

        //Cinema Cfg Data
        private List<CCutsceneGroupCfg> m_CutsceneGroupCfgList = null;

        //Cur Play Cinema Data
        private GameObject          m_CurCutsceneObj = null;
        /// <summary>
        /// Chooses the rules in CanPlayed and EndCutscene; reset to eCT_Common by Clear.
        /// </summary>
        private ECutsceneType       m_CurCutsceneType = ECutsceneType.eCT_Common;
        /// <summary>
        /// Moves None → Loading → Pause → LoadDependAsset → Playing, or None → Waiting for
        /// cutscenes that need server confirmation first; several callbacks check it to ignore
        /// stale or duplicate calls.
        /// </summary>
        private ECutsceneStatus     m_CurCutsceneStatus = ECutsceneStatus.eCS_None;
        /// <summary>
        /// Non-null from the moment a cutscene is chosen until EndCutscene or Clear, which is what
        /// HasCutscene reports.
        /// </summary>
        private CCutsceneCfg        m_CurCutsceneCfg = null;
        /// <summary>
        /// The CCutsceneData component on the instantiated cutscene object, through which the
        /// timeline is paused, played and rebound.
        /// </summary>
        private CCutsceneData       m_CurCutsceneData = null;
        private List<CTextData>     m_TextDataList = null;
        private List<CDialogeCfg>   m_DialogeDataList = null;
        private List<CTitleData>    m_TitleDataList = null;
        private CDialogeCfg         m_CurDialogeData = null;
        private CContentData        m_CurDialogeContentData = null;
        /// <summary>
        /// Read position inside the current dialogue; GetDialogeContent advances it through the ref
        /// argument.
        /// </summary>
        private uint                m_NextIndex = 0;
        private CTitleData          m_CurTitleData = null;
        /// <summary>
        /// Placeholder entity actors found in the cutscene; their m_ID values are cast to byte to
        /// key the cinema entities in EntityManager.
        /// </summary>
        private CEntityActorData[]  m_EntityActorDatas = null;

        /// <summary>
        /// Filled lazily by LoadConfPath and reloaded by GetCinemaResourcePath when empty.
        /// </summary>
        private Dictionary<string, string>	m_ResourcePathMap = null;		//资源名和对应包名的映射表  
        /// <summary>
        /// Effect instances created for the current cutscene; ClearAllParticleInstance returns them
        /// to FxManager.
        /// </summary>
        private List<ParticleInstance>      m_ParticleInstanceList = new List<ParticleInstance>();

        /// <summary>
        /// Starts as an empty entry so GetCurCinemaTextData never returns null before the first
        /// text event.
        /// </summary>
        private CTextData m_CurCinemaTextData = new CTextData();        

        //Event Handle
        private CinemaDirector.CutsceneHandler OnCutscenePauseEvent = null;
        /// <summary>
        /// Clear resets this and OnCutscenePauseEvent to null, so handlers added by
        /// RegisterCutsceneHandler last only until the next Clear.
        /// </summary>
        private CinemaDirector.CutsceneHandler OnCutsceneFinishedEvent = null;
        public delegate void CutsceneEndEvent();
        /// <summary>
        /// Invoked once from Clear and then dropped, so a subscriber must register again for each
        /// cutscene.
        /// </summary>
        public CutsceneEndEvent OnCutsceneEndEvent = null;
        public delegate void LoadCompleteHandle();
        /// <summary>
        /// Invoked once by CallLoadCompleteEvent; PlayMapCutscene replaces it outright, discarding
        /// handlers added by RegisterLoadCompleteEvent.
        /// </summary>
        protected event LoadCompleteHandle LoadCompleteEvent;        

        //CG内部变量
        private int m_CurCutsceneID = -1;        
        /// <summary>
        /// While true, OnPlayDialoge ignores requests to advance, so one dialogue line cannot be
        /// skipped before the UI calls SetLock(false).
        /// </summary>
        private bool m_Lock = false;
        /// <summary>
        /// Set when a waiting dungeon cutscene is confirmed by the server; on reconnect it makes
        /// OnReConnectedServerSuccess send a Finish request.
        /// </summary>
        private bool m_IsHoveDungeon = false;
        /// <summary>
        /// True while a map cutscene is being preloaded during scene entry by CheckPreloadCutscene.
        /// </summary>
        private bool m_HasPreload = false;
        /// <summary>
        /// False during preload until the first StaPlayCutscene call, which only flips it back and
        /// returns without playing.
        /// </summary>
        private bool m_PreloadEnd = true;
        /// <summary>
        /// Set only after LoadCutsceneDependRes has issued every request, so entity completions
        /// that arrive while requests are still being issued cannot start playback early.
        /// </summary>
        private bool m_LoadDependResEnd = false;
        /// <summary>
        /// Enables the timeout check in OnUpdate; set when dependent loading starts and cleared by
        /// StaPlayCutscene.
        /// </summary>
        private bool m_StaTiming = false;
        /// <summary>
        /// realtimeSinceStartup of the last dependent resource to finish; 0 means none yet, which
        /// keeps the timeout off.
        /// </summary>
        private float m_LastTime = 0;
        /// <summary>
        /// Playback starts once m_CurLoadCount reaches m_TotalCount, the number of dependent loads
        /// awaited.
        /// </summary>
        private int m_CurLoadCount = 0;
        private int m_TotalCount = 0;

        /// <summary>
        /// Progress steps for GetCinemaProgress; CheckPreloadCutscene sets the total to 3.
        /// </summary>
        private int m_TotalProgress = 0;
        private int m_CurProgress = 0;

        //预加载资源信息
        private string m_CurLoadingRes = string.Empty;
        /// <summary>
        /// Bundle loader kept alive for the current or preloaded cutscene by holding a reference
        /// count of 1; setting the count to 0 releases it.
        /// </summary>
        private Loader m_CurLoader = null;
        #endregion

        #region Public Function

        public CCinemaManager()
	    {
	    }
	    /// <summary>
	    /// Must run before any playback: registers the config loader that fills
	    /// m_CutsceneGroupCfgList, loads the resource path map, and subscribes OnStoryCreate to the
	    /// queued GEStoryCreate event.
	    /// </summary>
	    public void Init()
	    {
            ConfigLoaderManager.GetInstance().AddLoadConfigFunction(EConfigID.eCCinema, "cinema_config", LoadCinemaConfig, ClearConfigData);
            LoadConfPath();
            //记录rpc成功接受事件
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEStoryCreate, new ClientEventManager.VoidDelegate(OnStoryCreate));
	    }
        /// <summary>
        /// Shared reset used on success and on every failure path. It releases scene-entry waiters
        /// first, tells the end subscriber, reports Finish to the server, then wipes per-cutscene
        /// state and preload state.
        /// </summary>
        private void Clear()
        {
            //通知主城CG模块加载完成
            CallLoadCompleteEvent();

            if(OnCutsceneEndEvent != null)
            {
                OnCutsceneEndEvent();
                OnCutsceneEndEvent = null;
            }
            if (m_CurCutsceneCfg != null)
            {
                // Kept so OnReConnectedServerSuccess can report this id again if the dungeon hold
                // survives the reset below.
                m_CurCutsceneID = m_CurCutsceneCfg.m_ID;
                LorvoNor.MsgDungeon.SendDungeonStoryOpRequest(PBDungeonStoryOpType.enDungeonStoryOpType_Finish, m_CurCutsceneCfg.m_ID);
            }
            else
            {
                // The server is told about a finish even when no config was selected, using -1 as
                // the id.
                LorvoNor.MsgDungeon.SendDungeonStoryOpRequest(PBDungeonStoryOpType.enDungeonStoryOpType_Finish, -1);
            }
            if(m_IsHoveDungeon)
            {
                // During a relogin inside the scene the hold flag and id are kept, so the
                // reconnect path can still send Finish.
                if (ReturnLoginManagerEx.GetInstance() == null || !ReturnLoginManagerEx.GetInstance().IsReLoginInScence)
                {
                    m_IsHoveDungeon = false;
                    m_CurCutsceneID = -1;
                }                
            }
            
            m_CurCutsceneType = ECutsceneType.eCT_Common;
            m_CurCutsceneStatus = ECutsceneStatus.eCS_None;
            m_CurCutsceneCfg = null;
            m_CurLoadCount = 0;
            m_TotalCount = 0;
            m_LoadDependResEnd = false;
            m_StaTiming = false;
            m_LastTime = 0;
            m_TextDataList = null;
            m_DialogeDataList = null;
            m_TitleDataList = null;
            m_CurDialogeData = null;
            m_CurDialogeContentData = null;
            m_CurTitleData = null;
            
            if (m_EntityActorDatas != null)
            {
                // Nulls the component references before dropping the array.
                Array.Clear(m_EntityActorDatas, 0, m_EntityActorDatas.Length);
                m_EntityActorDatas = null;
            }            
            OnCutsceneFinishedEvent = null;
            OnCutscenePauseEvent = null;
            if (GameUIManager.instance != null)
            {
                GameUIManager.instance.CloseWindow("story_loading_panel");
            }
            // Also releases any held bundle loader and the preload progress.
            ClearPreload();
        }
        /// <summary>
        /// Must be ticked every frame. Example: the last resource finished at 100.0 s; at 106.1 s
        /// the gap exceeds 6, so the loading panel closes and playback starts with whatever has
        /// loaded.
        /// </summary>
        public void OnUpdate()
        {
            if (m_StaTiming)
            {
                if (m_LastTime > 0 && Time.realtimeSinceStartup - m_LastTime > LOADING_LIMIT_TIME)
                {
                    if (GameUIManager.instance != null)
                    {
                        GameUIManager.instance.CloseWindow("story_loading_panel");
                    }
                    Debug.Log(string.Format("LoadRes overtime m_CurLoadCount = {0} m_TotalCount = {1}", m_CurLoadCount, m_TotalCount));
                    StaPlayCutscene();
                }
            }
        }
        /// <summary>
        /// Ends any active cutscene with changeScene set, so no follow-up preload is started, then
        /// drops the dungeon hold state.
        /// </summary>
        public void ClearSysData()
        {
            if (m_CurCutsceneCfg != null)
            {
                EndCutscene(true);
            }            
            m_IsHoveDungeon = false;
            m_CurCutsceneID = -1;
            
        }
        /// <summary>
        /// Looks up the cutscene by type and id and checks it can play. It returns 0 once the load
        /// is started or a preloaded bundle is reused, otherwise one of the error codes.
        /// </summary>
        public int PlayCutscene(ECutsceneType eCutsceneType, int id, CinemaDirector.CutsceneHandler cutsceneFinished = null, CinemaDirector.CutsceneHandler cutscenePaused = null)
        {
            if (m_CurCutsceneObj != null)
            {
                DebugLog.Log(string.Format("{0} is playing!", m_CurCutsceneObj.name));
                return CUTSCENE_ERROR;
            }

            CCutsceneCfg cutsceneCfg = GetCutsceneCfg(eCutsceneType, id);
            if (cutsceneCfg == null)
            {
                DebugLog.Log(string.Format("PlayCutscene ECutsceneType:{0} id:{1} GetCutsceneCfg is null!", eCutsceneType, id));
                return CUTSCENE_ERROR;
            }
            if (!CanPlayed(eCutsceneType, cutsceneCfg))
            {
                return CUTSCENE_CANNOT_PLAY;
            }
            m_CurCutsceneCfg = cutsceneCfg;
            m_CurCutsceneType = eCutsceneType;
            return PlayCutscene(null, null);
        }
        /// <summary>
        /// Works on m_CurCutsceneCfg, which the caller sets, and enters the Loading state before
        /// any asynchronous work so that completion callbacks accept the result.
        /// </summary>
        private int PlayCutscene(CinemaDirector.CutsceneHandler cutsceneFinished = null, CinemaDirector.CutsceneHandler cutscenePaused = null)
        {
            if (m_CurCutsceneCfg == null)
            {
                return CUTSCENE_ERROR;
            }

            m_CurCutsceneStatus = ECutsceneStatus.eCS_Loading;

            if (m_CurLoader != null)
            {
                // A preload of the same bundle is reused. Instead of instantiating now, a
                // GEStoryCreate event is queued with a 0.5 s time lock, and OnStoryCreate builds
                // the cutscene when it fires.
                if (!string.IsNullOrEmpty(m_CurLoadingRes) && m_CurLoadingRes.Equals(m_CurCutsceneCfg.m_CutscenePath))
                {
                    if (GameUIManager.instance != null)
                    {
                        GameUIManager.instance.ShowWindow("story_loading_panel", true);
                    }
                    ClientEvent storyCreateEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEStoryCreate);
                    if (storyCreateEvent != null)
                    {
                        storyCreateEvent.SetTimelock(Time.time + 0.5f);
                    }
                    return 0;
                }
                else
                {
                    // A loader for a different bundle is released so the requested one can be
                    // loaded fresh.
                    DebugLog.Log(string.Format("m_CurLoader Load Error, curLoadingCutscene: {0} needLoadCutscene: {1}!", m_CurLoadingRes, m_CurCutsceneCfg.m_CutscenePath));
                    m_CurLoader.WWWLoaderRefCount = 0;
                    m_CurLoader = null;
                    m_CurLoadingRes = string.Empty;
                }
            }
            // On success LoadCompleteCallBack arrives later; on failure Clear also reports Finish
            // to the server.
            bool ret = LoadCinemaResource(m_CurCutsceneCfg.m_CutscenePath, LoadCompleteCallBack);
            if (!ret)
            {
                DebugLog.Log(string.Format("PlayCutscene Load {0} Error!", m_CurCutsceneCfg.m_CutscenePath));
                Clear();
                return CUTSCENE_ERROR;
            }
            if (GameUIManager.instance != null)
            {
                GameUIManager.instance.ShowWindow("story_loading_panel", true);
            }
            return 0;
        }
        /// <summary>
        /// param[0] selects the dungeon cutscene kind and param[1] is the cutscene id; fewer than
        /// two entries is an error.
        /// </summary>
        public int PlayDungeonCutscene(List<int> param)
        {
            if (param == null || param.Count < 2)
            {
                return CUTSCENE_ERROR;
            }
            if (m_CurCutsceneObj != null)
            {
                DebugLog.Log(string.Format("{0} is playing!", m_CurCutsceneObj.name));
                return CUTSCENE_ERROR;
            }

            CCutsceneCfg cutsceneCfg = GetCutsceneCfg(ECutsceneType.eCT_Dungeon, param[1]);
            if (cutsceneCfg == null)
            {
                DebugLog.Log(string.Format("PlayDungeonCutscene ECutsceneType:ECutsceneType.eCT_Boss id:{0} GetCutsceneCfg is null!", param[0]));
                return CUTSCENE_ERROR;
            }
            if (!CanPlayed(ECutsceneType.eCT_Dungeon, cutsceneCfg))
            {
                return CUTSCENE_CANNOT_PLAY;
            }
            m_CurCutsceneType = ECutsceneType.eCT_Dungeon;
            m_CurCutsceneCfg = cutsceneCfg;
            // The Play request goes to the server before loading begins, whichever branch follows.
            LorvoNor.MsgDungeon.SendDungeonStoryOpRequest(PBDungeonStoryOpType.enDungeonStoryOpType_Play, cutsceneCfg.m_ID);

            int dungeonCutsceneType = param[0];
            switch (dungeonCutsceneType)
            {
                // Kind 1 parks the cutscene in eCS_Waiting until ContinueDungeonCutscene brings
                // the server result; other kinds start loading at once.
                case 1:     //boss
                    {
                        m_CurCutsceneStatus = ECutsceneStatus.eCS_Waiting;
                        break;
                    }
                default:    
                    {
                        return PlayCutscene(null, null);
                    }
            }
            return 0;
        }
        /// <summary>
        /// Selects the cutscene configured for the map. Setting m_CurLoadingRes marks the bundle as
        /// wanted, so LoadCompleteCallBack instantiates it when it arrives.
        /// </summary>
        public int PlayMapCutscene(int mapID, LoadCompleteHandle loadCompleteEvent = null, CinemaDirector.CutsceneHandler cutsceneFinished = null, CinemaDirector.CutsceneHandler cutscenePaused = null)
        {
            if (m_CurCutsceneObj != null)
            {
                DebugLog.Log(string.Format("{0} is playing!", m_CurCutsceneObj.name));
                return CUTSCENE_ERROR;
            }
            CCutsceneCfg cutsceneCfg = GetMapCutsceneCfg(mapID);
            if (cutsceneCfg == null)
            {
                DebugLog.Log(string.Format("PlayCutscene ECutsceneType:ECutsceneType.eCT_Map id:{0} GetCutsceneCfg is null!", mapID));
                return CUTSCENE_ERROR;
            }
            if (!CanPlayed(ECutsceneType.eCT_Map, cutsceneCfg))
            {
                return CUTSCENE_CANNOT_PLAY;
            }
            m_CurCutsceneType = ECutsceneType.eCT_Map;
            m_CurCutsceneCfg = cutsceneCfg;
            m_CurLoadingRes = cutsceneCfg.m_CutscenePath;
            LoadCompleteEvent = loadCompleteEvent;
            LorvoNor.MsgDungeon.SendDungeonStoryOpRequest(PBDungeonStoryOpType.enDungeonStoryOpType_Play, cutsceneCfg.m_ID);
            // In single-player PvE scenes the cutscene waits in eCS_Waiting instead of loading;
            // other scene types load at once.
            if (Singleton<CMapManager>.GetInstance().CurScenePlayType == PBEScenePlayType.eSPT_SinglePvE)
            {
                m_CurCutsceneStatus = ECutsceneStatus.eCS_Waiting;
                return 0;
            }
            else
            {
                return PlayCutscene(null, null);
            }
        }
        /// <summary>
        /// Accepts only a cutscene in eCS_Waiting; code 1 lets it load and play, and any other code
        /// clears it, which also sends Finish.
        /// </summary>
        public void ContinueDungeonCutscene(int code)
        {
            if (m_CurCutsceneStatus != ECutsceneStatus.eCS_Waiting)
            {
                return;
            }
            if(code != 1)
            {
                Clear();
                DebugLog.Log("Dungeon Story Stop AI Fail!");
                return;
            }
            // Set before the busy check so the hold is reported on reconnect even if this call
            // does not start a load.
            m_IsHoveDungeon = true;
            if (m_CurCutsceneObj != null)
            {
                DebugLog.Log(string.Format("{0} is playing!", m_CurCutsceneObj.name));
                return;
            }
            if(m_CurCutsceneCfg == null)
            {
                Clear();
                return;
            }
            PlayCutscene(null, null);
        }
        /// <summary>
        /// Wires the freshly instantiated cutscene to this manager: finish, audio, text, dialogue,
        /// title and music callbacks. It pauses the timeline until dependent resources are ready,
        /// then starts loading them.
        /// </summary>
        private void SetCurCutsceneData(CCutsceneData cutsceneData)
        {
            if (cutsceneData == null || m_CurCutsceneCfg == null)
            {
                return;
            }
            m_CurCutsceneData = cutsceneData;
            m_CurCutsceneData.RegisterCutsceneFinished(new CinemaDirector.CutsceneHandler(CutsceneFinished));
            // Cutscenes that feature the player get a clone of the player's current model as their
            // actor.
            if (m_CurCutsceneData.NeedReplaceActor())
            {
                UserEntity UserEntity = EntityManager.GetInstance().GetUserEntity();
                if (UserEntity != null && UserEntity.GetInstance() != null)
                {
                    GameObject UserObj = UnityEngine.Object.Instantiate(UserEntity.GetInstance().InstanceObject) as GameObject;
                    if (UserObj != null)
                    {
                        m_CurCutsceneData.SetActor(UserObj.transform);
                    }
                }
            }
            m_CurCutsceneData.RegisterPlayAudioEvent(new CinemaDirector.CinemaAudio.PlayAudioEvent(OnPlayCinemaAudio));

            m_TextDataList = m_CurCutsceneCfg.m_TextDataList;
            m_CurCutsceneData.SetTextEvent(new CUIController.StartPlayUIEvent(OnStartShowText), new CUIController.VoidUIEvent(HideText));

            m_DialogeDataList = m_CurCutsceneCfg.m_DialogeDataList;
            m_Lock = false;
            m_CurCutsceneData.SetDialogeEvent(new CUIController.StartPlayUIEvent(OnStartPlayDialoge), new CUIController.VoidUIEvent(OnPlayDialoge));

            m_TitleDataList = m_CurCutsceneCfg.m_TitleDataList;
            m_CurCutsceneData.SetTitleEvent(new CUIController.StartPlayUIEvent(OnStartPlayTitle));

            m_CurCutsceneData.SetAudioEvent(new CCutsceneData.PlaySceneMusicEvent(AudioManager.GetInstance().ChangeSceneMusic));
            m_CurCutsceneData.SetSceneMusicVolumeEvent(new CCutsceneData.ChangeSceneMusicVolumeEvent(AudioManager.GetInstance().ChangeSceneMusicVolume));

            // Held paused in eCS_Pause; StaPlayCutscene resumes it once loading completes.
            m_CurCutsceneData.PauseCutscene();
            m_CurCutsceneStatus = ECutsceneStatus.eCS_Pause;
            
            LoadCutsceneDependRes();
        }
        /// <summary>
        /// Counts and starts the loads the cutscene needs. Example: two entity actors with mesh and
        /// materials, one effect not yet loaded, and the story panel give m_TotalCount 4, and
        /// playback starts when the handlers have added up to 4.
        /// </summary>
        private void LoadCutsceneDependRes()
        {
            // Without cutscene data the object is destroyed and everything is reset.
            if (m_CurCutsceneData == null)
            {
                UnityEngine.Object.Destroy(m_CurCutsceneObj);
                m_CurCutsceneObj = null;
                ClientCommon.ReleaseUnusedAssets();
                Clear();
                return;
            }
            m_CurLoadCount = 0;
            m_TotalCount = 0;
            if (m_EntityActorDatas != null)
            {
                Array.Clear(m_EntityActorDatas, 0, m_EntityActorDatas.Length);
                m_EntityActorDatas = null;
            }
            m_LoadDependResEnd = false;
            m_StaTiming = true;
            m_LastTime = 0;

            if (m_CurCutsceneData.m_EntityActors != null)
            {
                m_EntityActorDatas = m_CurCutsceneData.m_EntityActors.GetComponentsInChildren<CEntityActorData>(true);
                if (m_EntityActorDatas != null)
                {
                    bool ret = true;
                    for (int i = 0; i < m_EntityActorDatas.Length; ++i)
                    {
                        // Placeholders without a mesh name or materials are left as they are and
                        // not counted.
                        if (m_EntityActorDatas[i] == null || string.IsNullOrEmpty(m_EntityActorDatas[i].m_MeshName) || m_EntityActorDatas[i].m_MaterialNames == null || m_EntityActorDatas[i].m_MaterialNames.Length == 0)
                        {
                            continue;
                        }
                        m_TotalCount++;
                        ret = EntityManager.GetInstance().AddCinemaEntity((byte)m_EntityActorDatas[i].m_ID, m_EntityActorDatas[i].m_MeshName, m_EntityActorDatas[i].m_MaterialNames, LoadEntityResCompleteHandle);
                        if (!ret)
                        {
                            // A request that could not be added is uncounted so playback does not
                            // wait for it.
                            m_TotalCount--;
                        }
                    }
                }
            }

            if (m_CurCutsceneData.m_EffectActors != null)
            {
                CEffectActorData[] effectActorDatas = m_CurCutsceneData.m_EffectActors.GetComponentsInChildren<CEffectActorData>(true);
                if (effectActorDatas != null)
                {
                    for (int i = 0; i < effectActorDatas.Length; ++i)
                    {
                        if (effectActorDatas[i] == null)
                        {
                            continue;
                        }
                        // Effects are created at once and bound into the tracks. Only effects
                        // still loading add to the count, and LoadEffectResCompleteHandle binds
                        // them again when their load completes.
                        ParticleInstance Instance = FxManager.GetInstance().CreateParticleInstance(effectActorDatas[i].m_EffectName, Vector3.zero, 0, false, true);
                        if (Instance == null)
                        {
                            continue;
                        }
                        ReplaceCinemaTrackObject(effectActorDatas[i].transform, Instance.GetTransform());
                        Instance.Play();
                        if (Instance.IsLoadEnd == false)
                        {
                            m_TotalCount++;
                            Instance.RegisterLoadCompleteEvent(new ParticleInstance.LoadCompleteHandle(LoadEffectResCompleteHandle));
                        }
                        if (m_ParticleInstanceList != null)
                        {
                            m_ParticleInstanceList.Add(Instance);
                        }
                    }
                }
            }

            // The story panel is one more awaited load, counted by OnPanelAssetLoaded.
            m_TotalCount++;
            GameUIManager.instance.ShowWindow("story_panel", true, new WWWLoaderBatch.BatchComplete(OnPanelAssetLoaded));

            m_CurCutsceneStatus = ECutsceneStatus.eCS_LoadDependAsset;
            // From here on the entity handler may start playback; completions that arrived earlier
            // were counted but did not trigger it.
            m_LoadDependResEnd = true;
        }
        /// <summary>
        /// A result of 0 counts one entity. Otherwise it adds the number of cinema entities
        /// EntityManager reports for the key, so one callback can account for several entities.
        /// </summary>
        private void LoadEntityResCompleteHandle(int result, string key)
        {
            if (result == 0)
            {
                m_CurLoadCount++;
            }
            else
            {
                m_CurLoadCount += EntityManager.GetInstance().GetCinemaEntityCountByKey(key);
            }
            m_LastTime = Time.realtimeSinceStartup;
            if (m_LoadDependResEnd && m_CurLoadCount >= m_TotalCount)
            {
                StaPlayCutscene();
            }
        }
        /// <summary>
        /// Binds the effect's transform into the tracks again after it loads and counts it. Unlike
        /// the entity handler, it does not wait for m_LoadDependResEnd.
        /// </summary>
        private void LoadEffectResCompleteHandle(Transform oldTrans, Transform trans)
        {
            m_CurLoadCount++;
            ReplaceCinemaTrackObject(oldTrans, trans);
            m_LastTime = Time.realtimeSinceStartup;
            if (m_CurLoadCount >= m_TotalCount)
            {
                StaPlayCutscene();
            }
        }
        /// <summary>
        /// Runs just before playback: for each entity placeholder with a loaded cinema entity of
        /// the same byte id, the entity takes the placeholder's place in every track.
        /// </summary>
        private void ReplaceAllCinemaTrackObject()
        {
            if (m_CurCutsceneData == null)
            {
                EndCutscene();
                return;
            }
            CCinemaEntity[] cinemaEntities = EntityManager.GetInstance().cinemaEntities;
            if (cinemaEntities != null && m_EntityActorDatas != null)
            {
                for (int i = 0; i < m_EntityActorDatas.Length; ++i)
                {
                    if (m_EntityActorDatas[i] == null)
                    {
                        continue;
                    }
                    CCinemaEntity cinemaEntity = EntityManager.GetInstance().GetCinemaEntityByEntityID((byte)m_EntityActorDatas[i].m_ID);
                    if (cinemaEntity == null)
                    {
                        continue;
                    }
                    ReplaceCinemaTrackObject(m_EntityActorDatas[i].transform, cinemaEntity.GetTransform());
                }
            }
        }
        /// <summary>
        /// Puts trans where the placeholder actorTrans sits, under the same parent and with the
        /// same local pose. It then rebinds actor tracks, multi-actor tracks, attach-child events
        /// and title events that pointed at the placeholder, and copies its active state. The
        /// placeholder object itself is left in place.
        /// </summary>
        private void ReplaceCinemaTrackObject(Transform actorTrans, Transform trans)
        {
            if (m_CurCutsceneData == null || actorTrans == null || trans == null)
            {
                return;
            }
            CinemaDirector.ActorTrackGroup[] actorTrackGroups = m_CurCutsceneData.GetActorTrackGroup();
            CinemaDirector.MultiActorTrackGroup[] multiActorTrackGroups = m_CurCutsceneData.GetMultiActorTrackGroup();
            CinemaDirector.AttachChildEvent[] attachChildEvents = m_CurCutsceneData.GetAttachChildEvents();
            CinemaDirector.PlayTitleEvent[] playTitleEvents = m_CurCutsceneData.GetPlayTitleEvents();

            trans.parent = actorTrans.parent;
            trans.localPosition = actorTrans.localPosition;
            trans.localRotation = actorTrans.localRotation;
            trans.localScale = actorTrans.localScale;

            if (actorTrackGroups != null)
            {
                CinemaDirector.ActorTrackGroup actorTrackGroup = null;
                for (int i = 0; i < actorTrackGroups.Length; ++i)
                {
                    actorTrackGroup = actorTrackGroups[i];
                    if (actorTrackGroup != null && actorTrackGroup.Actor == actorTrans)
                    {
                        actorTrackGroup.Actor = trans;
                    }
                }
            }
            if (multiActorTrackGroups != null)
            {
                CinemaDirector.MultiActorTrackGroup multiActorTrackGroup = null;
                for (int i = 0; i < multiActorTrackGroups.Length; ++i)
                {
                    multiActorTrackGroup = multiActorTrackGroups[i];
                    if (multiActorTrackGroup == null || multiActorTrackGroup.Actors == null)
                    {
                        continue;
                    }
                    for (int j = 0; j < multiActorTrackGroup.Actors.Count; ++j)
                    {
                        if (multiActorTrackGroup.Actors[j] == null)
                        {
                            continue;
                        }
                        if (multiActorTrackGroup.Actors[j] == actorTrans)
                        {
                            multiActorTrackGroup.Actors[j] = trans;
                        }
                    }
                }
            }
            if(attachChildEvents != null)
            {
                CinemaDirector.AttachChildEvent attachChildEvent = null;
                for(int i = 0; i < attachChildEvents.Length; ++i)
                {
                    attachChildEvent = attachChildEvents[i];
                    if(attachChildEvent != null && attachChildEvent.Child == actorTrans.gameObject)
                    {
                        attachChildEvent.Child = trans.gameObject;
                    }
                }
            }
            if(playTitleEvents != null)
            {
                CinemaDirector.PlayTitleEvent playTitleEvent = null;
                for(int i = 0; i < playTitleEvents.Length; ++i)
                {
                    playTitleEvent = playTitleEvents[i];
                    if(playTitleEvent != null && playTitleEvent.entity == actorTrans)
                    {
                        playTitleEvent.entity = trans;
                    }
                }
            }
            // Matches the placeholder's own active flag, so an actor hidden at the start stays
            // hidden until the timeline shows it.
            trans.gameObject.SetActive(actorTrans.gameObject.activeSelf);
        }

        /// <summary>
        /// Starts a preloaded map cutscene; does nothing when no preload was set up.
        /// </summary>
        public void StaPlayMapCutscene()
        {
            if(m_HasPreload)
            {
                StaPlayCutscene();
            }
        }
        //确保资源都加载完成
        private void StaPlayCutscene()
        {
            // Stopping the timer first keeps OnUpdate from calling this again.
            m_StaTiming = false;
            // During preload the first call only marks the preload as finished and advances
            // progress, without playing; a later call, for example from StaPlayMapCutscene, plays.
            // Example: with total 3, LoadCompleteCallBack, OnCreateCutscene and this call bring
            // progress to 3/3 = 1.0.
            if(!m_PreloadEnd)
            {
                m_CurProgress++;
                m_PreloadEnd = true;
                return;
            }
            // Guards against duplicate starts from the timeout and several completion handlers,
            // and against calls after the cutscene was reset.
            if (m_CurCutsceneStatus == ECutsceneStatus.eCS_None || m_CurCutsceneStatus == ECutsceneStatus.eCS_Playing)
            {
                return;
            }
            if (m_CurCutsceneData == null || m_CurCutsceneData.m_Cutscene == null)
            {
                EndCutscene();
                return;
            }
            // Order matters: gameplay is hidden, scene-entry waiters are released, placeholders
            // are swapped for entities, GEStoryStaPlay is raised, and only then does the timeline
            // run.
            SetBeforePlayCutscene();
            CallLoadCompleteEvent();
            ReplaceAllCinemaTrackObject();            
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEStoryStaPlay);
            m_CurCutsceneData.PlayCutscene();
            m_CurCutsceneStatus = ECutsceneStatus.eCS_Playing;
        }
        public bool HasCutscene()
        {
            return (m_CurCutsceneCfg != null);
        }
        public ECutsceneStatus GetCurCutsceneStatus()
        {
            return m_CurCutsceneStatus;
        }
        //正常播放结束
        private void CutsceneFinished(object sender, CinemaDirector.CutsceneEventArgs e)
        {
            m_CurCutsceneData.UnRegisterCutsceneFinished(CutsceneFinished);
            EndCutscene();
        }
        /// <summary>
        /// Story panel load callback; it hands the panel to the cutscene and counts one awaited
        /// load.
        /// </summary>
        private void OnPanelAssetLoaded(WWWLoaderBatch loaderBatch)
        {
            if (m_CurCutsceneData == null)
            {
                m_Lock = false;
                EndCutscene();
                return;
            }

            GameUIPanelBase panel = GameUIManager.instance.GetWindow("story_panel") as CStoryPanel;
            if (panel != null)
            {
                m_CurCutsceneData.SetStoryUI(panel.transform);
                Transform[] trans = panel.gameObject.GetComponentsInChildren<Transform>(true);
                if (trans != null)
                {
                    for (int i = 0; i < trans.Length; ++i)
                    {
                        if (trans[i] != null)
                        {
                            // Moves the whole panel onto the StoryUI layer, the only layer the UI
                            // camera renders during playback (see SetBeforePlayCutscene).
                            trans[i].gameObject.layer = LayerMask.NameToLayer("StoryUI");
                        }
                    }
                }
            }
            m_CurLoadCount++;
            
            m_LastTime = Time.realtimeSinceStartup;
            if (m_CurLoadCount >= m_TotalCount)
            {
                StaPlayCutscene();
            }
        }

        //强制结束
        public void StopCutscene()
        {
            if (m_CurCutsceneData != null && m_CurCutsceneData.m_Cutscene != null)
            {
                m_CurCutsceneData.StopCutscene();
            }
            else
            {
                EndCutscene();
            }
        }
        //正常播放结束，强制结束
        /// <param name="changeScene">切换场景:结束CG时不加载相关CG资源</param>
        public int EndCutscene(bool changeScene = false)
        {
            if (m_CurCutsceneData != null)
            {
                // Reverse is called on the cutscene data before the reference is dropped.
                m_CurCutsceneData.Reverse();
                m_CurCutsceneData = null;
            }
            EntityManager.GetInstance().RemoveAllCinemaEntity();

            // Runs before the object is destroyed, so effect instances are detached and returned
            // to the pool first.
            ClearAllParticleInstance();

            if (m_CurCutsceneObj != null)
            {
                UnityEngine.Object.DestroyImmediate(m_CurCutsceneObj);
                m_CurCutsceneObj = null;
            }
            AudioManager.GetInstance().ClearAllCinemaAudio();
            ClientCommon.ReleaseUnusedAssets();
            
            int preloadID = 0;
            
            if (m_CurCutsceneCfg != null)
            {
                // Recorded as played-once only for trigger-once task cutscenes, or trigger-once
                // map cutscenes outside single-player PvE; m_TriggerEvent records the story as
                // well.
                bool TriggerState = m_CurCutsceneCfg.m_TriggerOnce && (m_CurCutsceneType == ECutsceneType.eCT_Task || (m_CurCutsceneType == ECutsceneType.eCT_Map && Singleton<CMapManager>.GetInstance().CurScenePlayType != PBEScenePlayType.eSPT_SinglePvE));
                if (m_CurCutsceneCfg.m_TriggerEvent || TriggerState)
                {
                    UIController.GetInstance().SetStoryPlayed(m_CurCutsceneCfg.m_ID, TriggerState);
                }
                // A configured music track replaces scene music; otherwise the map's music is
                // played.
                if (!string.IsNullOrEmpty(m_CurCutsceneCfg.m_Music))
                {
                    AudioManager.GetInstance().ChangeSceneMusic(m_CurCutsceneCfg.m_Music);
                }
                else
                {
                    AudioManager.GetInstance().PlayMusic(Singleton<GameClient>.GetInstance().MapID, AssetPRI.DownloadPRI_Common);
                }
                // Captured before the config is dropped, because Clear wipes the preload state
                // that PreloadCutsceneRes then sets again.
                preloadID = m_CurCutsceneCfg.m_PreloadID;
                m_CurCutsceneCfg = null;
            }
            m_Lock = false;
            SetAfterEndCutscene();
            Clear();

            if (!changeScene)
            {
                PreloadCutsceneRes(preloadID);
            }

            return 0;
        }
        /// <summary>
        /// Hardware gate first: cinema must be enabled and the cutscene weight must not exceed
        /// MaxCinemaWeight. After that, task cutscenes always play.
        /// </summary>
        private bool CanPlayed(ECutsceneType eCutsceneType, CCutsceneCfg cutsceneCfg)
        {
            if (!HardWareQuality.IsCinema)
            {
                return false;
            }
            if (cutsceneCfg == null || cutsceneCfg.m_Weight > HardWareQuality.MaxCinemaWeight)
            {
                return false;
            }
            switch (eCutsceneType)
            {
                case ECutsceneType.eCT_Task:
                    {
                        return true;
                    }
                case ECutsceneType.eCT_Map:
                case ECutsceneType.eCT_Dungeon:
                    {
                        // Map and dungeon cutscenes with a prerequisite task play only once
                        // GetShowAcceptedQuestById reports true for that task.
                        if (cutsceneCfg.m_PreTaskID > 0 && !QuestMgrEx.GetInstance().GetShowAcceptedQuestById((uint)cutsceneCfg.m_PreTaskID))
                        {
                            return false;
                        }
                        if (!cutsceneCfg.m_TriggerOnce)
                        {
                            return true;
                        }
                        // 战斗场景镜头片断播放条件判断(包括单人和多人)
                        // 如果是剧情关卡
                        if (Singleton<CMapManager>.GetInstance().CurScenePlayType == PBEScenePlayType.eSPT_SinglePvE)
                        {
                            // 获得关卡信息
                            DungeonDetail dungeonInfo = Singleton<DungeonManager>.GetInstance().GetDungeonDetailByMapID(Singleton<GameClient>.GetInstance().MapID);
                            // 如果关卡未通关
                            if (dungeonInfo != null && dungeonInfo.GetScoreStar() == 0)
                            {
                                return true;
                            }
                            return false;
                        }
                        // 如果是多人副本/精英副本,播放条件不需要进入场景判断
                        bool played = UIController.GetInstance().StoryHavePlayed((uint)cutsceneCfg.m_ID);
                        return !played;
                    }
                default:
                    {
                        // Other types play every time unless trigger-once, in which case only when
                        // the story has not been recorded as played.
                        if (!cutsceneCfg.m_TriggerOnce)
                        {
                            return true;
                        }
                        bool played = UIController.GetInstance().StoryHavePlayed((uint)cutsceneCfg.m_ID);
                        return !played;
                    }                    
            }
        }
        /// <summary>
        /// Puts the world into cutscene mode: hides the gameplay camera, characters, entities, head
        /// info and dissociated effects, cancels skills, resets time scale, stops quest ticking and
        /// locks the focus object.
        /// </summary>
        private void SetBeforePlayCutscene()
        {
            if (SmoothCameraAdvanced.Instance != null && SmoothCameraAdvanced.Instance.gameObject != null)
            {
                SmoothCameraAdvanced.Instance.SetShadowActive(false);
                SmoothCameraAdvanced.Instance.gameObject.SetActive(false);
            }
            if (UICamera.currentCamera != null && UICamera.currentCamera.gameObject != null)
            {
                // The UI camera renders only the StoryUI layer, where OnPanelAssetLoaded put the
                // story panel, so other UI stays hidden.
                UICamera.currentCamera.cullingMask = 1 << LayerMask.NameToLayer("StoryUI");
            }
            CharacterSpawnManager.GetInstance().SetCharacterRootActive(false);
            EntityManager.GetInstance().SetAllEntityVisible(false);
            UserEntity Entity = EntityManager.GetInstance().GetEntity(0) as UserEntity;
            if (Entity != null)
            {
                Entity.SetUserLightActive(false);
            }
            if (UIHeadInfoPanelEx.instance != null)
            {
                UIHeadInfoPanelEx.instance.gameObject.SetActive(false);
            }
            if (FxManager.GetInstance().mDissociateFxMounter != null)
            {
                FxManager.GetInstance().mDissociateFxMounter.gameObject.SetActive(false);
            }

            Singleton<BattleModule.SkillManager>.GetInstance().CancelAllUseSkill();

            Time.timeScale = 1.0f;
            QuestMgrEx.GetInstance().isTickFlag = false;
            MaskPressManager.mIsLockFocusObj = true;
        }
        /// <summary>
        /// Undoes SetBeforePlayCutscene and closes the story and talk panels; after a map cutscene
        /// the gameplay camera is reinitialised onto the player before shadows come back.
        /// </summary>
        private void SetAfterEndCutscene()
        {
            UserEntity Entity = EntityManager.GetInstance().GetEntity(0) as UserEntity;
            if (SmoothCameraAdvanced.Instance != null && SmoothCameraAdvanced.Instance.gameObject != null)
            {
                SmoothCameraAdvanced.Instance.gameObject.SetActive(true);
                //细节优化，进入场景之前设置跑图CAMERA，使其CAMERA看向UNITY
                if (m_CurCutsceneType == ECutsceneType.eCT_Map)
                {
                    MainGame.GetInstance().OnCameraInit();
                    if (Entity != null && Entity.GetInstance() != null && Entity.GetInstance().InstanceObject != null)
                    {
                        SmoothCameraAdvanced.Instance.SetCameraTransfom(Entity.GetPosInstance().InstanceObject.transform);
                    }
                }
                SmoothCameraAdvanced.Instance.SetShadowActive(true);
            }
            if (UICamera.currentCamera != null && UICamera.currentCamera.gameObject != null)
            {
                // The mask is set to the UI layer alone.
                UICamera.currentCamera.cullingMask = 1 << LayerMask.NameToLayer("UI");
            }
            CharacterSpawnManager.GetInstance().SetCharacterRootActive(true);
            EntityManager.GetInstance().SetAllEntityVisible(true);
            EntityManager.GetInstance().ClearRemoveEntities();
            if (Entity != null)
            {
                Entity.SetUserLightActive(true);
            }
            if (UIHeadInfoPanelEx.instance != null)
            {
                UIHeadInfoPanelEx.instance.gameObject.SetActive(true);
            }
            if (FxManager.GetInstance().mDissociateFxMounter != null)
            {
                FxManager.GetInstance().mDissociateFxMounter.gameObject.SetActive(true);
                // Only particle systems active in the hierarchy are restarted.
                ParticleSystem[] particleSystemCom = FxManager.GetInstance().mDissociateFxMounter.GetComponentsInChildren<ParticleSystem>(false);
                for (int i = 0, count = particleSystemCom.Length; i < count; ++i)
                {
                    ParticleSystem particleSystem = particleSystemCom[i];
                    if (particleSystem != null)
                    {
                        particleSystem.Play();
                    }
                }
            }

            AudioManager.GetInstance().InitMusicValume();

            GameUIManager.instance.CloseWindowToRollback("story_panel");
            Time.timeScale = 1.0f;
            if (GameUIManager.instance.IsPanelVisible("talk_panel"))
            {
                GameUIManager.instance.CloseWindowToRollback("talk_panel");
            }
            QuestMgrEx.GetInstance().isTickFlag = true;

            Singleton<BattleModule.SkillManager>.GetInstance().DoSomethingAfterStory();

            MaskPressManager.mIsLockFocusObj = false;
        }
        /// <summary>
        /// After a reconnect with no cutscene selected, a dungeon hold still flagged sends Finish
        /// with the remembered id, then forgets the id.
        /// </summary>
        public void OnReConnectedServerSuccess()
        {
            if(HasCutscene())
            {
                return;
            }
            if (m_IsHoveDungeon)
            {
                LorvoNor.MsgDungeon.SendDungeonStoryOpRequest(PBDungeonStoryOpType.enDungeonStoryOpType_Finish, m_CurCutsceneID);
                m_CurCutsceneID = -1;
            }
        }
        /// <summary>
        /// Finds the text entry by id and raises GEStoryPlayText with param; an unknown id is
        /// ignored. Param 1 also pauses the timeline until HideText.
        /// </summary>
        private void OnStartShowText(int id, int param)
        {
            if (m_TextDataList == null)
            {
                return;
            }
            bool found = false;
            for (int i = 0; i < m_TextDataList.Count; ++i)
            {
                if (m_TextDataList[i].m_ID == id)
                {
                    found = true;
                    m_CurCinemaTextData = m_TextDataList[i];
                    break;
                }
            }
            if (!found)
            {
                return;
            }
            ClientEvent clientEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEStoryPlayText);
            if (clientEvent != null)
            {
                clientEvent.SetID(GameEventID.GEStoryPlayText);
                clientEvent.AddParameter(param);
            }
                        
            if(param == 1)
            {
                m_CurCutsceneData.PauseCutscene();
                m_CurCutsceneStatus = ECutsceneStatus.eCS_Pause;
            }
        }
        /// <summary>
        /// Called by the UI to close the text; resumes the timeline whenever cutscene data exists,
        /// whether or not this text paused it.
        /// </summary>
        public void HideText()
        {
            if (m_CurCutsceneData != null)
            {
                m_CurCutsceneData.PlayCutscene();
                m_CurCutsceneStatus = ECutsceneStatus.eCS_Playing;
            }
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEStoryHideText);
        }
        public CTextData GetCurCinemaTextData()
        {
            return m_CurCinemaTextData;
        }
        /// <summary>
        /// Starts the dialogue with this id from its first line: the read index resets to 0, the UI
        /// is locked on that line, GEStoryPlayDialoge is raised and the timeline pauses. An unknown
        /// id or a dialogue with no content leaves it playing.
        /// </summary>
        private void OnStartPlayDialoge(int id, int param)
        {
            if (m_DialogeDataList == null)
            {
                return;
            }
            m_CurDialogeData = null;
            for (int i = 0; i < m_DialogeDataList.Count; ++i)
            {
                if (m_DialogeDataList[i] == null)
                {
                    continue;
                }
                if (m_DialogeDataList[i].m_ID == id)
                {
                    m_CurDialogeData = m_DialogeDataList[i];
                    break;
                }
            }
            if (m_CurDialogeData == null)
            {
                Debug.Log("Dialoge is not exit: " + id);
                return;
            }
            m_NextIndex = 0;
            m_CurDialogeContentData = m_CurDialogeData.GetDialogeContent(ref m_NextIndex);
            if (m_CurDialogeContentData == null)
            {
                return;
            }
            m_Lock = true;
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEStoryPlayDialoge);
            m_CurCutsceneData.PauseCutscene();
            m_CurCutsceneStatus = ECutsceneStatus.eCS_Pause;
        }
        /// <summary>
        /// Called by the UI to go to the next line; ignored while locked. When no line is left, the
        /// dialogue ends and the timeline resumes through StopDialoge.
        /// </summary>
        public void OnPlayDialoge()
        {
            if (m_CurCutsceneData == null || m_Lock == true)
            {
                return;
            }
            if (m_CurDialogeData == null)
            {
                StopDialoge();
                return;
            }
            m_CurDialogeContentData = m_CurDialogeData.GetDialogeContent(ref m_NextIndex);
            if (m_CurDialogeContentData != null)
            {
                m_Lock = true;
                ClientEventManager.GetInstance().AddEvent(GameEventID.GEStoryPlayDialoge);
            }
            else
            {
                StopDialoge();
            }
        }
        /// <summary>
        /// Resumes the timeline before CCutsceneData.StopDialoge is called and GEStoryHideDialoge
        /// is raised.
        /// </summary>
        public void StopDialoge()
        {
            if (m_CurCutsceneData != null)
            {
                m_CurCutsceneData.PlayCutscene();
                m_CurCutsceneStatus = ECutsceneStatus.eCS_Playing;
                m_CurCutsceneData.StopDialoge();
            }
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEStoryHideDialoge);
        }
        /// <summary>
        /// The UI unlocks here once a line has been shown, allowing OnPlayDialoge to advance.
        /// </summary>
        public void SetLock(bool isLock)
        {
            m_Lock = isLock;
        }
        public CContentData GetCurDialogeContentData()
        {
            return m_CurDialogeContentData;
        }
        /// <summary>
        /// Only the NPC name is copied onto the current line, and only when both lines exist.
        /// </summary>
        public void SetCurDialogeContentData(CContentData contentData)
        {
            if (m_CurDialogeContentData == null || contentData == null)
            {
                return;
            }
            m_CurDialogeContentData.m_NpcName = contentData.m_NpcName;
        }
        /// <summary>
        /// Publishes the title entry with this id for GetCurEntityTitleData and raises
        /// GEStoryPlayTitle with param; unlike text and dialogue, the timeline keeps running.
        /// </summary>
        private void OnStartPlayTitle(int id, int param)
        {
            if (m_TitleDataList == null)
            {
                return;
            }
            m_CurTitleData = null;
            for (int i = 0; i < m_TitleDataList.Count; ++i)
            {
                if (m_TitleDataList[i] == null)
                {
                    continue;
                }
                if (m_TitleDataList[i].m_ID == id)
                {
                    m_CurTitleData = m_TitleDataList[i];
                    break;
                }
            }
            if (m_CurTitleData == null)
            {
                Debug.Log("Title is not exit: " + id);
                return;
            }
            ClientEvent clientEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEStoryPlayTitle);
            if (clientEvent != null)
            {
                clientEvent.AddParameter(param);
            }
        }
        public CTitleData GetCurEntityTitleData()
        {
            return m_CurTitleData;
        }
        private void OnPlayCinemaAudio(string audioClip, AudioSource audio)
        {
            AudioManager.GetInstance().PlayCinemaAudio(audioClip, audio);
        }

        private void LoadConfPath()
        {
            m_ResourcePathMap = ResourceConfigManager.instance.GetConfig(PkgSetting.PkgCinemaDataName);
        }
        /// <summary>
        /// Config callback. The old list is dropped before parsing, so empty text keeps the old
        /// list, while a parse failure or null result leaves no cutscenes configured and logs a
        /// warning instead of throwing.
        /// </summary>
        private void LoadCinemaConfig(string xmlText)
        {
	        if (string.IsNullOrEmpty(xmlText))
	        {
		        return;
	        }
            try
            {
                if (m_CutsceneGroupCfgList != null)
                {
                    m_CutsceneGroupCfgList.Clear();
                    m_CutsceneGroupCfgList = null;
                }
                CCinemaCfg cinemaCfg = GenericXmlSerializer.ReadFromXmlString<CCinemaCfg>(xmlText);
                if(cinemaCfg != null)
                {
                    m_CutsceneGroupCfgList = cinemaCfg.m_CutsceneGroupCfgList;
                }
            }
            catch (Exception ex)
            {
                Debug.LogWarning("LoadCinemaConfig error : " + ex.ToString());
            }
        }
        /// <summary>
        /// Clear callback registered with the config loader; also drops the resource path map,
        /// which GetCinemaResourcePath reloads on demand.
        /// </summary>
        private void ClearConfigData()
        {
            if (m_CutsceneGroupCfgList != null)
            {
                m_CutsceneGroupCfgList.Clear();
                m_CutsceneGroupCfgList = null;
            }
            if (m_ResourcePathMap != null)
            {
                m_ResourcePathMap.Clear();
                m_ResourcePathMap = null;
            }
            // Re-registers the GEStoryCreate handler registered in Init, so it stays registered
            // exactly once.
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEStoryCreate, new ClientEventManager.VoidDelegate(OnStoryCreate));
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEStoryCreate, new ClientEventManager.VoidDelegate(OnStoryCreate));
        }
        //根据type和id获取CCutsceneCfg
        private CCutsceneCfg GetCutsceneCfg(ECutsceneType eCutsceneType, int id)
        {
            if (m_CutsceneGroupCfgList == null)
            {
                return null;
            }
            for (int i = 0; i < m_CutsceneGroupCfgList.Count; ++i)
            {
                if (m_CutsceneGroupCfgList[i] == null || m_CutsceneGroupCfgList[i].m_Type != (int)eCutsceneType)
                {
                    continue;
                }
                return m_CutsceneGroupCfgList[i].GetCutsceneCfg(id);
            }
            return null;
        }
        /// <summary>
        /// Searches every group for the id and writes the owning group's type into the ref
        /// argument; the argument is left unchanged when nothing is found.
        /// </summary>
        private CCutsceneCfg GetCutsceneCfg(int id, ref ECutsceneType eCutsceneType)
        {
            if (m_CutsceneGroupCfgList == null)
            {
                return null;
            }
            CCutsceneCfg cutsceneCfg = null;
            for (int i = 0; i < m_CutsceneGroupCfgList.Count; ++i)
            {
                if (m_CutsceneGroupCfgList[i] == null)
                {
                    continue;
                }
                cutsceneCfg = m_CutsceneGroupCfgList[i].GetCutsceneCfg(id);
                if (cutsceneCfg != null)
                {
                    eCutsceneType = (ECutsceneType)m_CutsceneGroupCfgList[i].m_Type;
                    return cutsceneCfg;
                }
            }
            return cutsceneCfg;
        }
        /// <summary>
        /// Like GetCutsceneCfg, only the first map-type group is consulted.
        /// </summary>
        private CCutsceneCfg GetMapCutsceneCfg(int mapID)
        {
            if (m_CutsceneGroupCfgList == null)
            {
                return null;
            }
            for (int i = 0; i < m_CutsceneGroupCfgList.Count; ++i)
            {
                if (m_CutsceneGroupCfgList[i] == null || m_CutsceneGroupCfgList[i].m_Type != (int)ECutsceneType.eCT_Map)
                {
                    continue;
                }
                return m_CutsceneGroupCfgList[i].GetMapCutsceneCfg(mapID);
            }
            return null;
        }

        //读取Cinema资源 异步资源读取
        private bool LoadCinemaResource(string name, Loader.LoadCompleteCallBack_UpLayer loadCompleteHandle)
        {
            string path = GetCinemaResourcePath(name);
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            Loader loader = WWWLoaderManager.instance.LoadResources(path, loadCompleteHandle);
            if (loader == null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Bundle callback for both play and preload. It counts progress, clears on error, and
        /// keeps the new loader with a reference count of 1, releasing any previous one.
        /// </summary>
        private void LoadCompleteCallBack(Loader DepWWWLoader)
        {
            m_CurProgress++;
            if (DepWWWLoader == null || !string.IsNullOrEmpty(DepWWWLoader.GetError()))
            {
                Clear();
                return;
            }
            if (m_CurLoader != null)
            {
                m_CurLoader.WWWLoaderRefCount = 0;
                m_CurLoader = null;
            }
            m_CurLoader = DepWWWLoader;
            m_CurLoader.WWWLoaderRefCount++;
            // With no cutscene loading, as in a preload after EndCutscene, the loader is just kept
            // for PlayCutscene to reuse.
            if (m_CurCutsceneCfg == null || m_CurCutsceneStatus != ECutsceneStatus.eCS_Loading)
            {
                return;
            }
            // Instantiates when no preload path is set or when the loaded path matches the current
            // cutscene.
            if (string.IsNullOrEmpty(m_CurLoadingRes) || m_CurLoadingRes.Equals(m_CurCutsceneCfg.m_CutscenePath))
            {
                OnCreateCutscene();
            }
        }
        /// <summary>
        /// Handler for the GEStoryCreate event queued by PlayCutscene. It builds the cutscene only
        /// if the matching preloaded bundle is still held and still wanted; anything else clears
        /// the state.
        /// </summary>
        private void OnStoryCreate(ClientEvent eve)
        {
            //防止异步资源读取优先开始CG逻辑
            if (m_CurLoader != null && m_CurCutsceneStatus == ECutsceneStatus.eCS_Loading && m_CurCutsceneCfg != null && !string.IsNullOrEmpty(m_CurLoadingRes) && m_CurLoadingRes.Equals(m_CurCutsceneCfg.m_CutscenePath))
            {
                OnCreateCutscene();
            }
            else
            {
                Clear();
            }
        }

        /// <summary>
        /// Instantiates the loaded bundle, releases the loader, and requires a CCutsceneData
        /// component on the new object before wiring it up.
        /// </summary>
        private void OnCreateCutscene()
        {
            if (m_CurCutsceneStatus == ECutsceneStatus.eCS_Playing)
            {
                return;
            }
            if (m_CurLoader == null)
            {
                Clear();
                DebugLog.Log(string.Format("Load curCutsceneObj Error!"));
                return;
            }
            m_CurCutsceneObj = m_CurLoader.Instantiate() as GameObject;
            if (m_CurCutsceneObj == null)
            {
                Clear();
                DebugLog.Log(string.Format("Create m_CurCutsceneObj Error!"));
                return;
            }
            // Keeps the cutscene object alive across scene loads; EndCutscene destroys it
            // explicitly.
            UnityEngine.Object.DontDestroyOnLoad(m_CurCutsceneObj);

            m_CurLoader.WWWLoaderRefCount = 0;
            m_CurLoader = null;
            m_CurLoadingRes = string.Empty;

            m_CurProgress++;

            CCutsceneData cutsceneData = m_CurCutsceneObj.GetComponent<CCutsceneData>();
            if (cutsceneData == null)
            {
                UnityEngine.Object.Destroy(m_CurCutsceneObj);
                m_CurCutsceneObj = null;
                ClientCommon.ReleaseUnusedAssets();
                Clear();
                DebugLog.Log(string.Format("Cutscene GetComponent<CCutsceneData> error!"));
                return;
            }
            SetCurCutsceneData(cutsceneData);
        }
        
        /// <summary>
        /// Starts loading the follow-up cutscene named by preloadID, -1 meaning none, if it can be
        /// played. It loads without selecting it, so LoadCompleteCallBack only keeps the loader.
        /// </summary>
        private void PreloadCutsceneRes(int preloadID)
        {
            if (preloadID == -1)
            {
                return;
            }
            ECutsceneType eCutsceneType = ECutsceneType.eCT_Common;
            CCutsceneCfg cutsceneCfg = GetCutsceneCfg(preloadID, ref eCutsceneType);
            if (cutsceneCfg == null)
            {
                return;
            }
            if (!CanPlayed(eCutsceneType, cutsceneCfg))
            {
                return;
            }
            string path = GetCinemaResourcePath(cutsceneCfg.m_CutscenePath);
            if(string.IsNullOrEmpty(path))
            {
                return;
            }
            m_CurLoadingRes = cutsceneCfg.m_CutscenePath;
            bool ret = LoadCinemaResource(m_CurLoadingRes, LoadCompleteCallBack);
            if (!ret)
            {
                DebugLog.Log(string.Format("PreloadCutsceneRes {0} Error!", m_CurLoadingRes));
                m_CurLoadingRes = string.Empty;
                return;
            }
        }
        
        //根据cinema资源名字获取路径
        public string GetCinemaResourcePath(string resourceName)
        {
            if (string.IsNullOrEmpty(resourceName))
            {
		        return string.Empty;
            }
            string path = string.Empty;
            if (m_ResourcePathMap == null || m_ResourcePathMap.Count == 0)
            {
                LoadConfPath();
            }
	        if (m_ResourcePathMap != null)
            {
                m_ResourcePathMap.TryGetValue(resourceName, out path);		//获取www加载路径
	        }
	
	        return path;
        }
        
        public bool IsNeedCutscenePreload()
        {
            return m_HasPreload;
        }
        /// <summary>
        /// True when no preload is running; otherwise true once StaPlayCutscene has marked the
        /// preload end.
        /// </summary>
        public bool IsPreloadEnd()
        {
            if(!m_HasPreload)
            {
                return true;
            }
            return m_PreloadEnd;
        }
        /// <summary>
        /// Returns 1.0 when no progress total is set or the count has passed it; otherwise the
        /// ratio, for example 2 of 3 gives about 0.67.
        /// </summary>
        public float GetCinemaProgress()
        {
            if(m_TotalProgress == 0 || m_CurProgress > m_TotalProgress)
            {
                return 1.0f;
            }
            return ((float)m_CurProgress)/m_TotalProgress;
        }
        //在岔口触发过检测，避免预加载资源有问题时影响进入游戏
        public void CheckPreloadCutscene(int mapID)
        {
            if(mapID == 0)
            {
                return;
            }
            ClearPreload();
            m_PreloadEnd = false;
            m_TotalProgress = 3;
            if(PlayMapCutscene(mapID) == 0)
            {
                m_HasPreload = true;
            }
            else
            {
                m_HasPreload = false;
                m_TotalProgress = 0;
                m_PreloadEnd = true;
            }
        }
        /// <summary>
        /// Resets preload flags and progress and releases any held loader, letting go of a
        /// preloaded bundle.
        /// </summary>
        private void ClearPreload()
        {
            m_HasPreload    = false;
            m_PreloadEnd    = true;
            m_TotalProgress = 0;
            m_CurProgress   = 0;
            m_CurLoadingRes = string.Empty;
            if (m_CurLoader != null)
            {
                m_CurLoader.WWWLoaderRefCount = 0;
                m_CurLoader = null;
            }
        }

        /// <summary>
        /// Replaces the player-name placeholder with the user's short name wrapped in a style tag;
        /// text must not be null, since Contains is called on it directly.
        /// </summary>
        public void ReplaceDialogeContent(ref string text)
        {
            if (text.Contains("%player_name"))
            {
                UserEntity userEntity = EntityManager.GetInstance().GetUserEntity();
                if (userEntity != null)
                {
                    string userName = string.Format("<S=SClassGold>{0}</S>", userEntity.GetShortName());
                    text = text.Replace("%player_name", userName);
                }
            }
        }
        #endregion        
        //提供给需要在cutscene结束后继续播放的按键等功能
        public void RegisterCutsceneHandler(CinemaDirector.CutsceneHandler cutsceneFinished, CinemaDirector.CutsceneHandler cutscenePaused)
        {
            OnCutsceneFinishedEvent += cutsceneFinished;
            OnCutscenePauseEvent += cutscenePaused;
        }
        public void RegisterLoadCompleteEvent(LoadCompleteHandle eve)
        {
            LoadCompleteEvent += eve;
        }
        /// <summary>
        /// Invokes the handlers once and drops them. If a handler throws, the exception is logged
        /// and the event stays set, because the reset comes after the call.
        /// </summary>
        public void CallLoadCompleteEvent()
        {
            try
            {
                if (LoadCompleteEvent != null)
                {
                    LoadCompleteEvent();
                    LoadCompleteEvent = null;
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning(e.ToString());
            }
        }
        //播放cutscene时点击clearAllFxMounter会把资源卸载，所以通过这个方法移除
        public void ClearAllParticleInstance()
        {
            if (m_ParticleInstanceList == null)
            {
                return;
            }
            for (int i = 0; i < m_ParticleInstanceList.Count; ++i)
            {
                if(m_ParticleInstanceList[i] == null)
                {
                    continue;
                }
                if(m_ParticleInstanceList[i].GetTransform() != null)
                {
                    m_ParticleInstanceList[i].GetTransform().parent = null;
                }
                m_ParticleInstanceList[i].Stop();
                FxManager.GetInstance().AddFX(m_ParticleInstanceList[i]);
                m_ParticleInstanceList[i] = null;
            }
            m_ParticleInstanceList.Clear();
        }
    }   
    #endregion
}
