/*
 * Drives map changes for the client through a persistent singleton object. For each map or login
 * scene it creates a SceneEx, shows the loading panel and clears spawn and object caches. When
 * SceneEx reports a map level as loaded, OnLoadLevelComplete reads the map's block and height
 * packages into SimpleWorld and has the pool manager unload its resources. The load is finished in
 * OnLoadSceneEnd only once both mPoolUnLoaded and mUserComplete are set, whichever path sets the
 * second one. Update ticks the current scene and copies its progress into the loading panel;
 * coordinate, height and safe-land helpers plus small NPC and monster registries share the file.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace T3GameClient
{
    public class SceneManager : MonoBehaviour
    {
        /// <summary>
        /// Written into GameClient.MapID by LoadLoginScene, since the login SceneEx itself is
        /// initialised with map id 0.
        /// </summary>
        public const ushort mLoginMapId				= 8888;	// 登陆场景ID，需与数据表中ID对应。		
				
		/// <summary>
		/// One shared builder: emptySceneStringBuilder clears it before handing it out, while
		/// sceneStringBuilder returns it with its current contents.
		/// </summary>
		protected StringBuilderEx mSceneString = new StringBuilderEx();
		protected static SceneManager mInstance = null;

		public bool loadingScene = false;

		/// <summary>
		/// Map size read from the first two bytes of the block package, low byte first, in
		/// OnLoadLevelComplete.
		/// </summary>
		public static ushort mSceneSize = 0;		
				
		private UILoadSceneEx mLoadScene = null;  //加载场景的ui界面

		public AsyncOperation mLoadLevelAsync = null;		// 加载场景异步
		public AsyncOperation mLoadEmptyAsync = null;		// 加载空场景异步
		public AsyncOperation mUnLoadAsync = null;		    // 卸载无用资源异步

		// 异步加载时设置进度值，添加进度接口
		public float mLoadLevelProgress		= 0.0f;
		public float mLoadEmptyProgress		= 0.0f;
		public float mUnLoadProgress		= 0.0f;

		/// <summary>
		/// Compared in LoadLoginScene so that a repeated request for the same login scene reuses
		/// the current SceneEx; LoadScene clears it.
		/// </summary>
		private string mStartLoginName		= string.Empty;			// 开始加载的登陆场景名称
        private GameDataList mBlockCfg;
        private GameDataList mHeightCfg;
		/// <summary>
		/// Rebuilt on every LoadLoginScene call with LoadLoginAudio first; OnLoginSceneComplete
		/// fires it once and then drops it.
		/// </summary>
		private SceneEx.VoidDelegate mLoadLoginSceneCompleteHanlder	= null;
		/// <summary>
		/// Set when the requested login scene is already the loaded one, so that Update fires the
		/// completion handler on its next frame instead of inside the call.
		/// </summary>
		private bool mLoginComplete = false;

		/// <summary>
		/// Filled lazily by GetSafeLandIDList; an empty list counts as not built and is rebuilt on
		/// the next call.
		/// </summary>
		private List<int> mSafeLandIdList = null;

		private Vector3 dir = new Vector3(0, -1, 0);
		/// <summary>
		/// Reused by GetHeight with a fixed straight-down direction, so a new Ray is not built per
		/// call.
		/// </summary>
		private Ray mRay = new Ray();

		public SceneEx mScene = null;				// 场景
		public SceneEx	scene { get { return mScene; } }
		public string mSceneName			= string.Empty;			// 场景名称		
		public bool mSceneLoaded			= false;				// 场景是否加载完成
		protected bool mUserComplete        = false;                // 用户模型添加到场景后，添加场景回调
		protected bool mPoolUnLoaded        = false;                // 缓存资源卸载完毕

        bool bQuestFbStart = false;						// 任务副本是否已经开始
															
		public static SceneManager Instance
		{
			get
			{
				// On first access this creates a GameObject that survives scene loads. The object
				// is named through the shared builder, which yields "SceneManager".
				if(mInstance == null)
				{
					GameObject obj = new GameObject();
					DontDestroyOnLoad(obj);
					obj.transform.localPosition = Vector3.zero;
					obj.transform.localRotation = Quaternion.identity;
					obj.transform.localScale = Vector3.one;
					
					mInstance = obj.AddComponent<SceneManager>();
					mInstance.emptySceneStringBuilder.AppendFormat("SceneManager");
					obj.name = mInstance.sceneStringBuilder.ToString();
				}
				
				return mInstance;
			}
		}

		public static SceneManager GetInstance()
		{
			return SceneManager.Instance;
		}

		public StringBuilderEx sceneStringBuilder
		{
			get { return mSceneString; }
		}
		
		public StringBuilderEx emptySceneStringBuilder
		{
			get 
			{ 
				// Empties the shared builder, so the caller appends onto a clean buffer and any
				// earlier text is lost.
				mSceneString.Remove(0, mSceneString.Length);
				return mSceneString; 
			}
		}

		~SceneManager()
		{
		}
		
		public float GetUnloadProgress()
		{
			return mUnLoadProgress;
		}	
		
		/// <summary>
		/// Polls the live async operation; the result is 0 before a load starts or after
		/// ClearProgress nulls the operation.
		/// </summary>
		public float GetLoadLevelProgress()
		{
			return (mLoadLevelAsync != null) ? mLoadLevelAsync.progress : 0.0f;
		}			
		
		public float GetLoadEmptyProgress()
		{
			return (mLoadEmptyAsync != null) ? mLoadEmptyAsync.progress : 0.0f;
		}

		public void ClearProgress()
		{
			mUnLoadAsync		= null;
			mLoadEmptyAsync		= null;
			mLoadLevelAsync		= null;	
			
			mUnLoadProgress		= 0.0f;
			mLoadEmptyProgress	= 0.0f;
			mLoadLevelProgress	= 0.0f;
		}

		/// <summary>
		/// Loads the block data list on first use and caches it. Returns null when the list cannot
		/// be loaded or when the name has no entry; the second case is logged.
		/// </summary>
		public string GetBlockURL(string fileName)
		{
            if (mBlockCfg == null)
            {
                mBlockCfg = ResourceConfigManager.instance.GetGameDataList(PkgSetting.PkgBlockDataName, true);
            }
            if (mBlockCfg == null)
            {
                return null;
            }
            GameData data = mBlockCfg.GetData(fileName);
			if (data == null)
			{
				Debug.LogError("Can Not Find the config of " + fileName);
				return null;
			}
			return data.mPath;
		}

		/// <summary>
		/// Same lookup as GetBlockURL, but against the height data list.
		/// </summary>
		public string GetHeightURL(string fileName)
		{
            if (mHeightCfg == null)
            {
                mHeightCfg = ResourceConfigManager.instance.GetGameDataList(PkgSetting.PkgHeightDataName, true);
            }
            if (mHeightCfg == null)
            {
                return null;
            }
            GameData data = mHeightCfg.GetData(fileName);
			if (data == null)
			{
				Debug.LogError("Can Not Find the config of " + fileName);
				return null;
			}
			return data.mPath;
		}

		/// <summary>
		/// An empty or null scene name from the map manager aborts before anything is released.
		/// Otherwise the current scene is released, the login name is cleared so LoadLoginScene
		/// won't reuse this scene, and the load flags are reset. A new SceneEx then reports
		/// completion to OnLoadLevelComplete, touch input is disabled until EnableEasyTouch runs,
		/// and the loading panel is prepared.
		/// </summary>
		public void LoadScene(ushort mapid)
		{
			string strNextScene = Singleton<CMapManager>.GetInstance().LoadMap(mapid);
			if (string.IsNullOrEmpty(strNextScene))
			{
				return ;
			}

			if (mScene != null)
			{
			    mScene.Release();
			}

			mStartLoginName = string.Empty;
			InitSceneVariable();
		
			mScene = new SceneEx();
			mScene.OnLoadLevelCompleteHandler = OnLoadLevelComplete;
			mScene.Init(mapid, strNextScene,false);

			if (Singleton<CustomManager>.GetInstance().CustomJoystickInput != null)
			{
				Singleton<CustomManager>.GetInstance().CustomJoystickInput.EnableEasyTouch(false);
			}

			//加载界面          
            mLoadScene = GameUIManager.instance.GetWindow("load_scene_panel") as UILoadSceneEx;
            mLoadScene.topDynamic = false;
            mLoadScene.autoProgress = false;
            mLoadScene.topText = Singleton<LoadSceneManager>.GetInstance().GetTips();
			
			Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEUIRadarChangeSceneMap);
			
			// Spawn data and cached scene objects and events are cleared before the new level
			// arrives, so nothing from the previous map carries over.
			Singleton<CharacterSpawnManagerEx>.GetInstance().Clear(mapid);
			Singleton<CharacterSpawnManager>.GetInstance().Clear(mapid);
			Singleton<SpawnDataManager>.GetInstance().Clear(mapid);

			//清除场景对象池
			Singleton<SceneObjManager>.GetInstance().RestCached();
			Singleton<ClientEventManager>.GetInstance().ResCache();

			if (Debug.isDebugBuild)
			{
				if (UICamera.currentCamera != null)
				{
					UICamera.currentCamera.enabled = true;
				}

				GameObject root = UIHeadInfoPanelEx.GetHeadRoot();
				if (root != null)
				{
					root.SetActive(true);
				}
			}
		}

		/// <summary>
		/// Chained first into every login-scene completion handler; scene audio is reloaded only
		/// when a scene exists.
		/// </summary>
		void LoadLoginAudio()
		{
			if (mScene != null)
			{
				// 卸载场景音效
				Singleton<AudioManager>.GetInstance().UnLoadSceneAudio();
			
				// 加载场景音效
				Singleton<AudioManager>.GetInstance().LoadSceneAudio();
			}
		}

		/// <summary>
		/// Clearing after the call keeps a later completion from the same scene from running the
		/// handler again.
		/// </summary>
		void OnLoginSceneComplete()
		{
			if (mLoadLoginSceneCompleteHanlder != null)
			{
				mLoadLoginSceneCompleteHanlder();
				mLoadLoginSceneCompleteHanlder = null;
			}
		}

		/// <summary>
		/// The handler runs LoadLoginAudio before the caller's callback. A repeated request for the
		/// current login name either defers completion to Update, when mSceneName already matches,
		/// or keeps the scene that is still loading and only rewires its completion. Any other name
		/// releases the current scene and starts a fresh login SceneEx.
		/// </summary>
		public SceneEx LoadLoginScene(string sceneName, SceneEx.VoidDelegate fun, bool showLoadScene = false )
		{
			SceneEx.VoidDelegate tmpFun = fun;
			fun = null;
			fun = LoadLoginAudio;
			if (tmpFun!=null)
			{
				fun += tmpFun;
			}
			mLoadLoginSceneCompleteHanlder = fun;
			if( mStartLoginName == sceneName )
			{		
                if (mSceneName == sceneName)
                {
                    mLoginComplete = true;
					
                    return mScene;
                }				


				if( mScene != null )
				{
					mScene.OnLoadLevelCompleteHandler = OnLoginSceneComplete;
					
					return mScene;
				}
			}
		
			mStartLoginName = sceneName;
			
			if( mScene != null )
			{
			    mScene.Release();
			}			
			
			mScene = new SceneEx();
			mScene.OnLoadLevelCompleteHandler = OnLoginSceneComplete;
		
			// The loading panel is shown, with progress starting at 0, only when the caller asks
			// for it.
			mScene.Init(0, sceneName, true);

			if (showLoadScene)
			{
				mLoadScene = GameUIManager.instance.GetWindow("load_scene_panel") as UILoadSceneEx;
				if (mLoadScene != null)
				{
		            GameUIManager.instance.ShowWindow("load_scene_panel");
					mLoadScene.topDynamic = false;
					mLoadScene.progress = 0;
					mLoadScene.autoProgress = false;
					mLoadScene.topText = Singleton<LoadSceneManager>.GetInstance().GetTips();
				}
			}

			Singleton<GameClient>.GetInstance().MapID = mLoginMapId;
		
			return mScene;
		}

		// GC回收
		public void OnUnloadUnusedAssets(SceneManager.VoidDelegate fun)
		{			
            UnloadUnusedAssets(fun);
		}

        //GC回收
        private void UnloadUnusedAssets(SceneManager.VoidDelegate fun)
        {
            // 同步卸载无用资源
            mUnLoadProgress = 0.0f;
            Resources.UnloadUnusedAssets();

            mUnLoadProgress = 0.5f;
            System.GC.Collect();

            mUnLoadProgress = 0.8f;
            if (fun != null)
            {
                fun();
            }

            mUnLoadProgress = 1.0f;
        }

		//GC回收
		private IEnumerator UnloadUnusedAssetsAsync(SceneManager.VoidDelegate fun)
		{
			// 异步卸载无用资源
			mUnLoadAsync = Resources.UnloadUnusedAssets();
			// The coroutine waits for the unload to finish, then waits one more frame after the
			// garbage collection before calling back.
			yield return mUnLoadAsync;

			System.GC.Collect();
			yield return 0;

			if (fun != null)
			{
				fun();
			}
		}

	    //加载场景
		public void LoadSceneAsync(string name, SceneManager.VoidDelegate fun, LoadLevelType type)
		{
			// Runs as a coroutine on this component, so it ends if this object is destroyed.
			StartCoroutine(LoadLevelAsync(name, fun, type));
		}

		//加载场景
		private IEnumerator LoadLevel(string name, SceneManager.VoidDelegate fun, LoadLevelType type)
		{
			// 加载场景
			switch (type)
			{
			// Each branch waits one frame before the blocking load and another after it, then
			// calls back; its progress value jumps straight from 0 to 1.
			case LoadLevelType.EmptyLevel:
				mLoadEmptyProgress = 0.0f;
				yield return 0;
				Application.LoadLevel(name);
				mLoadEmptyProgress = 1.0f;
				break;
			case LoadLevelType.NewLevel:
				mLoadLevelProgress = 0.0f;
				yield return 0;
				Application.LoadLevel(name);
				mLoadLevelProgress = 1.0f;
				break;
			}

			yield return 0;

			if( fun != null )
			{
				fun();
			}
		}

		//加载异步
		private IEnumerator LoadLevelAsync(string name, SceneManager.VoidDelegate fun, LoadLevelType type)
		{
			// 异步加载场景
			switch (type)
			{
			case LoadLevelType.EmptyLevel:
                // The AsyncOperation is kept so that GetLoadEmptyProgress and GetLoadLevelProgress
                // can poll it while the coroutine waits on it.
                mLoadEmptyAsync = Application.LoadLevelAsync(name);
				yield return mLoadEmptyAsync;
				break;
			case LoadLevelType.NewLevel:
                mLoadLevelAsync = Application.LoadLevelAsync(name);
				yield return mLoadLevelAsync;
				break;
			}

			if (fun != null)
			{
				fun();
			}
		}

        void Update()
        {
			// Handles the deferred completion requested by LoadLoginScene when the scene was
			// already loaded.
			if (mLoginComplete)
			{
				OnLoginSceneComplete();
				mLoginComplete=false;
			}

            if (mScene != null)
			{
				mScene.OnUpdate();            
			}
 			
			if(mScene != null && mLoadScene != null)
			{
				
				mLoadScene.progress = mScene.progress;
			}
        }      

		//取屏幕偏移量
		public Vector3 GetScene2ShowPoint(Vector3 pos)//s->c
		{
			//获取场景背后的相机
			if (MainGame.mCameraState == null)
			{
				return pos;
			}

			Vector3 point = pos;

			{
				point.Set(pos.x - MainGame.mCameraState.mX, pos.y, pos.z - MainGame.mCameraState.mZ);
			}
			return point;
		}
		
		//逻辑场景上转换为显示场景上 屏幕左下角为（0，0）
		public Vector3 GetShowPoint2Scene(Vector3 pos)
		{
			//获取场景背后的相机
			if (MainGame.mCameraState == null)
			{
				return pos;
			}

			Vector3 point = pos;

			{
				point.Set(pos.x + MainGame.mCameraState.mX, pos.y, pos.z + MainGame.mCameraState.mZ);
			}
			return point;
		}

		//获取场景显示宽度
		public int GetShowSceneWidth()
        {

			return MainGame.mCameraState.mWidth;//显示宽度
		}

        //获取场景显示高度
        public int GetShowSceneHigh()
        {
			return MainGame.mCameraState.mHeight;//显示高度
        }
		
		//获取高度 供船使用 特殊模型检测高度的时候有问题 碰撞带没覆盖到边缘
		//如果输入坐标的高度小于主角 则还是返回主角的高度
		//相机默认角度由北向南
		//射线高度1000为预定值，是SetRange(800)用的
		public float GetHeight(Vector3 pos)
		{
			// Casts a ray straight down from y 1000 over 2000 units, so hits between y 1000 and
			// -1000 count. The result is the highest hit on the object, vegetation,
			// point-to-object or terrain layers, plus 0.1. With no hits at all, the input y is
			// returned.
			float tmp_y = pos.y;

			pos.y = 1000;

			mRay.direction = dir;
			mRay.origin = pos;

			float precision = 2000;

			RaycastHit[] allHit = Physics.RaycastAll(mRay, precision);
			if(allHit.Length == 0)
			{
				return tmp_y;
			}

			// Because the search starts at 0, hits only on other layers or only below y 0 leave
			// maxY at 0, and the result is then 0.1.
			float maxY = 0;
			//遍历取得最大值
			for (int i = 0; i < allHit.Length; ++i)
			{

				int layer = allHit[i].collider.gameObject.layer;

				if (layer == UserController.ObjectLayer
					|| layer == UserController.VegetationLayer
					|| layer == UserController.PointToObjectLayer
					|| layer == UserController.TerrainLayer)
				{
					if (allHit[i].point.y > maxY)
					{
						maxY = allHit[i].point.y;
					}
				}
				else
				{
					continue;
				}

			}

			
			return maxY + 0.1f;
		}
		
		//得到安全采矿的地图
		public List<int> GetSafeLandIDList()
		{
			// Copies NewbieLand while dropping duplicates, so [3, 5, 3] becomes [3, 5]. If
			// NewbieLand is null, the cached list stays empty and is rebuilt on every call.
			if (mSafeLandIdList == null || mSafeLandIdList.Count==0)
			{
				mSafeLandIdList = new List<int>();
				List<int>  lists = xyjClient.Setting.NewbieLand;
				if (lists != null)
				{
					for (int i=0; i<lists.Count; i++)
					{
						if (mSafeLandIdList.Contains(lists[i]))
						{
							continue;
						}
						mSafeLandIdList.Add(lists[i]);
					}
				}
			}
			return mSafeLandIdList;
		}

		//当前地图是否属于挖矿地图
		public bool IsInSafeLand(int curSceneID)
		{
			// True only when the id appears in the deduplicated safe-land list.
			List<int> lists = GetSafeLandIDList();
			if (lists == null )
			{
				return false;
			}
			if (!lists.Contains(curSceneID))
			{
				return false;	
			}

			
			return true;
		}
		
        /// <summary>
        /// Dropping the scene also stops Update from ticking it or driving the loading panel's
        /// progress.
        /// </summary>
        public void CloseSceneLoad()
        {
            if (mScene != null)
            {
                mScene.Release();
                mScene = null;
            }
        }

		void InitSceneVariable()
		{
			mSceneLoaded = false;
			mUserComplete = false;
			mPoolUnLoaded = false;
			bQuestFbStart = false;
		}

		/// <summary>
		/// Tries to finish the load, which does nothing until the user is also complete.
		/// GELoadSceneEnd is queued and ScenceChanging cleared whether or not that step passed its
		/// gate.
		/// </summary>
		void OnUnLoadPoolComplete()
		{
			OnLoadSceneEnd();
			
			ClientEvent evt = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GELoadSceneEnd);
			UserController.ScenceChanging = false;
		}

		/// <summary>
		/// Reached from the pool manager's unload callback, or directly when there is no pool
		/// manager. mPoolUnLoaded is set before the checks so that OnLoadSceneEnd can pass. If
		/// entity 0 already has an instance object, the smooth camera is set up from the main
		/// camera's CameraState sight type and the user is marked complete with newUser false.
		/// </summary>
		void UnLoadPoolComplete()
		{
			if( PoolManager.Instance != null )
			{
			    PoolManager.Instance.UnRegisterUnLoadAssetsComplete();
			}
			
			mPoolUnLoaded = true;
			
			EntityCL entity = Singleton<EntityManager>.GetInstance().GetEntity(0);
			if (entity != null && entity.GetInstance() != null && entity.GetInstance().InstanceObject != null)
			{
				if(Camera.main != null)
				{
					SmoothCameraAdvanced.Instance.OnInit(xyjClient.Setting.CameraPramList);
					
                    CameraState state = Camera.main.gameObject.GetComponent(typeof(CameraState)) as CameraState;
					if( state != null )
					{
						SmoothCameraAdvanced.Instance.SightType = (SmoothCameraAdvanced.CameraSight)state.SightType;
					}
					else
					{
						SmoothCameraAdvanced.Instance.SightType = SmoothCameraAdvanced.CameraSight.Default;
					}
	           	   
					SmoothCameraAdvanced.Instance.SetCameraTransfom(entity.GetPosInstance().InstanceObject.transform);
				}
			
				InvokeOnUserComplete(false);
			}

			OnUnLoadPoolComplete();
		}

		// 完成场景创建 用户模型入场景后调用
		public void OnUserComplete()
		{
			InvokeOnUserComplete(mPoolUnLoaded);

            OnLoadSceneEnd();
		}

		/// <summary>
		/// The panel is closed only after the user is complete, and the reference is dropped so
		/// Update stops writing progress to it.
		/// </summary>
		public void ClossLoadSceneUI()
		{
			if (mUserComplete)
			{
				GameUIManager.instance.CloseWindowToRollback("load_scene_panel");
				mLoadScene = null;
			}
		}

		/// <summary>
		/// Queues GELoadAllObjEnd with two flags. The first says whether entity 0 is a UserEntity
		/// and is stored in bQuestFbStart; the second is newUser.
		/// </summary>
		protected void InvokeOnUserComplete(bool newUser)
		{
			mUserComplete = true;
			
			UserEntity userEnt = Singleton<EntityManager>.GetInstance().GetEntity(0) as UserEntity;
			ClientEvent evt = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GELoadAllObjEnd); 
			if (evt != null)
			{
                //任务副本还能继续执行吗？不能的话就不进副本了                                                        
                //只有当服务器请求进入任务副本而本地added任务为空是才不能进入副本，目前这些功能服务器未实现所以先直接进入副本
                if (userEnt == null)
                {
                    bQuestFbStart = false;
                }
                else
                {
                    bQuestFbStart = true;
                }

				evt.AddParameter(bQuestFbStart);
				evt.AddParameter(newUser);
			}
			
		}

		public void OnLoadSceneEnd()
		{
			// Both the pool unload and the user placement must have happened; whichever comes
			// first returns here and the second call does the work.
			if (!mUserComplete || !mPoolUnLoaded)
            {
                return;
            }
				
			ClientCommon.Log("SceneManager OnLoadedSceneEnd");
			
			if (mLoadScene != null)
			{
				mLoadScene.topDynamic = false;

			}
		
			//启用Camera上主角音乐

			if (Camera.main != null)
			{
				AudioListener l = Camera.main.GetComponent<AudioListener>();
				if (l != null)
				{
					l.enabled = true;
				}
			}
            
            mSceneLoaded = true;

			Camera cam = Camera.main;
			if(cam != null)
			{
				SceneConfig config = cam.GetComponent<SceneConfig>();
				if (config != null)
				{
					Shader.SetGlobalColor("_AmbientIntensity",config._AmbientIntensity);
				}
				else
				{
					Shader.SetGlobalColor("_AmbientIntensity",new Color(1.0f, 1.0f, 1.0f, 0.0f));
				}
				
				// Bloom is switched on or off from the current hardware quality setting.
				BloomAndLensFlares blossom = cam.gameObject.GetComponent(typeof(BloomAndLensFlares)) as BloomAndLensFlares;
				if (blossom != null)
				{
					if (HardWareQuality.GetCurSysQualityInfo().mPlayFloodlight)
					{
						blossom.OpenEffect();
					}
					else
					{
						blossom.CloseEffect();
					}
				}
			}
		
			// 0.5s后开启EasyTouch
			Invoke("EnableEasyTouch", 0.5f);

            Singleton<CCinemaManager>.GetInstance().StaPlayMapCutscene();			
    
			if (Singleton<CustomManager>.GetInstance().CustomJoystickInput != null && Singleton<CustomManager>.GetInstance().CustomJoystickInput.easyTouch)
			{
				Singleton<CustomManager>.GetInstance().CustomJoystickInput.easyTouch.SetMainCamera(Camera.main);
			}

			WWWLoaderManager.instance.SetDLThreadNum(1);
			
			UserEntity entity = Singleton<EntityManager>.GetInstance().GetEntity(0) as UserEntity;
			if( entity != null )
			{
				entity.OnUpdateHeadInfo();
				entity.DoSomethingAfterSceneLoaded();
			}

			Singleton<EntityManager>.GetInstance().UpdateAllEntityHeight();
		    Singleton<BattleModule.ActionReportClassDataManager>.GetInstance().ClearAllClassData();
			// Ends with the same unused-asset unload and forced collection as UnloadUnusedAssets,
			// but without its progress values or callback.
			Resources.UnloadUnusedAssets();
			System.GC.Collect();

		}

		//为相机增加父节点 为了让他随镜头摇动时候位移
		private void AddAnimationShakeParentNodeForCamare()
		{
			Camera cam = Camera.main;
			if (cam == null)
			{
				return;	
			}
			Transform parentTransform = cam.transform.parent;
			if (parentTransform == null)
			{
				return;	
			}

			GameObject temp = NGUITools.AddChild(parentTransform.gameObject);
			temp.name = "ShakeForCamera";
			cam.transform.parent = temp.transform;
			cam.transform.localPosition = Vector3.zero;
			cam.transform.localRotation = Quaternion.identity;
			cam.transform.localScale = Vector3.one;
			temp.AddComponent<ShakeForCamera>();
		}

		void PushLoadSceneEnd2()
		{
			ClientEvent evt = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GELoadSceneEnd2);
			if (evt != null)
			{
				// The event carries a time lapse of 5.
				evt.SetTimeLapse(5);
                ClientCommon.Log(string.Format("SceneManager OnLoadSceneEnd Push_GELoadSceneEnd2"));
			}
		}
      
		/// <summary>
		/// Re-enables the touch input that LoadScene disabled. Once the split scene has loaded, it
		/// also hides the loading panel and queues GELoadSceneEnd2.
		/// </summary>
		void EnableEasyTouch()
		{
            if (Singleton<CustomManager>.GetInstance().CustomJoystickInput != null)
            {
                Singleton<CustomManager>.GetInstance().CustomJoystickInput.EnableEasyTouch(true);
            }

			if(HardWareQuality.mSplitSceneLoaded)
			{
				//关闭加载UI
				GameUIManager.instance.ShowWindow("load_scene_panel", false);
				
				PushLoadSceneEnd2();
			}
		}


        /// <summary>
        /// SceneEx calls this when a LoadScene level is ready. Data names are the list name plus
        /// the map id, so map 12 gives the height list name followed by 12. A missing package, or
        /// one shorter than 2 bytes, returns before the pool unload starts, so neither load-end
        /// step runs for this map.
        /// </summary>
        void OnLoadLevelComplete()
        {
          	//得到场景ID
            ushort mapId = Singleton<GameClient>.GetInstance().MapID;

			//得到height文件URL
			string heightDataName = string.Format("{0}{1}", PkgSetting.PkgHeightDataName,mapId.ToString());
			string heightURL		= GetHeightURL(heightDataName);

			//得到height文件内容
			byte[] heightPkg = ScriptsLoader.LoadPkgConfig(heightURL, heightDataName, mapId.ToString());
			if (heightPkg == null || heightPkg.Length < 2)
			{
				Common.DebugLog.LogError("height file error ,mapid"+mapId.ToString());
				return;
			}

			//得到block文件URL
			string blockDataName = string.Format("{0}{1}", PkgSetting.PkgBlockDataName,mapId.ToString());
			string blockURL		= GetBlockURL(blockDataName);

			//得到block文件内容
			byte[] blockPkg = ScriptsLoader.LoadPkgConfig(blockURL, blockDataName, mapId.ToString());
			if (blockPkg == null || blockPkg.Length < 2)
			{
				Common.DebugLog.LogError("block file error ,mapid"+mapId.ToString());
				return;
			}

			// The size is little-endian: bytes [0x40, 0x01] give 0x0140, which is 320.
			mSceneSize = (ushort)(blockPkg[1] << 8);
			mSceneSize |= blockPkg[0];
            SimpleWorld.GetInstance().LoadBlockAndHeight(blockPkg, heightPkg);
            
            // The unload is started before its completion callback is registered. Without a pool
            // manager, the completion path runs at once.
            if (PoolManager.Instance != null)
            {            
                PoolManager.Instance.StartUnLoadResourceInPool();
                PoolManager.Instance.RegisterUnLoadAssetsComplete(UnLoadPoolComplete);
            }
            else
            {
                UnLoadPoolComplete();
            }
            
			HardWareQuality.SetTerrainQuality();
            HardWareQuality.SetCameraQuality();

            // Null-checked, like the same call in OnLoadSceneEnd.
            if (Singleton<CustomManager>.GetInstance().CustomJoystickInput != null && Singleton<CustomManager>.GetInstance().CustomJoystickInput.easyTouch)
            {
                Singleton<CustomManager>.GetInstance().CustomJoystickInput.easyTouch.SetMainCamera(Camera.main);
            }
        }

		public void ChangeSceneObjectBoundSize()
		{
		}

        /// <summary>
        /// Callback type used by the unload and level-load helpers above.
        /// </summary>
        public delegate void VoidDelegate();
	}

	public class MapNpcInfo
	{
		public UInt32 strId;
		public Vector2 pos;
		public bool alreadyGet;

		public MapNpcInfo()
		{
			alreadyGet = false;
		}
	}

	public class MapNpcAllInfo
	{
		public UInt32 strId;
		public Vector2 pos;
		public TNPCMissionGiverState state;
		public bool alreadyGet;

		public MapNpcAllInfo()
		{
			alreadyGet = false;
		}

		public void SetNpcState(TNPCMissionGiverState state)
		{
			this.state = state;
		}
	}
	
	public class MapNpcManger : Singleton<MapNpcManger>
	{
		public Dictionary<UInt32,MapNpcInfo> MapNpcList = new Dictionary<uint, MapNpcInfo>();//地图npc信息
		public Dictionary<UInt32,MapNpcAllInfo> MapNpcAllList = new Dictionary<uint, MapNpcAllInfo>();//地图npc
		
		/// <summary>
		/// Only MapNpcList is cleared; MapNpcAllList keeps its entries.
		/// </summary>
		public void reset()
		{
			MapNpcList.Clear();
		}
		
		/// <summary>
		/// Only the first report for an alias is stored, and later ones with new positions are
		/// ignored. The result is always true.
		/// </summary>
		public bool onReceiveNpcListChanged(UInt32 alias, UInt32 npcNameId, int x,int y)
		{
			bool hasFound = MapNpcList.ContainsKey(alias);
			if (hasFound == false)
			{
				MapNpcInfo tt = new MapNpcInfo();
				tt.strId = npcNameId;
				tt.pos.Set(x,y);
				MapNpcList.Add(alias,tt);
			}
			return true;
		}

		/// <summary>
		/// A new alias is stored with strId set to the alias itself. For a known alias, the new
		/// state goes to every entry whose strId equals that alias.
		/// </summary>
		public bool onReceiveNpcEntireInfo(UInt32 alias, TNPCMissionGiverState npcState, int x,int y)
		{
			bool hasFound = MapNpcAllList.ContainsKey(alias);
			if (hasFound == false)
			{
				MapNpcAllInfo tt = new MapNpcAllInfo();
				tt.strId = alias;
				tt.state = npcState;
				tt.pos.Set(x,y);
				MapNpcAllList.Add(alias,tt);
				
			}
			else
			{
				foreach( KeyValuePair<UInt32, MapNpcAllInfo> A in MapNpcAllList )
				{ 
					if ( A.Value.strId == alias)
					{
						A.Value.SetNpcState(npcState);
					}
				} 
			}

			return true;
		}
		
	}

    public class MapMonsterManger : Singleton<MapMonsterManger>
    {
        public Vector2 pos = Vector2.zero;
        public Dictionary<string, Vector2> dictionary =  new Dictionary<string,Vector2>();
        public void clear()
        {
            dictionary.Clear();
        }
        /// <summary>
        /// The position is truncated to ints and converted by ServerPosToClientPos. The stored
        /// Vector2 takes serX and highY, and serY is dropped. Only the first position per monster
        /// name is kept. The parameter shadows the pos field, so the field is never changed here.
        /// </summary>
        public bool init(string monsterName, Vector2 pos)
        {
			float serX = 0;
			float serY = 0;
			float highY = 0;

			int x = (int)pos.x;
			int y = (int)pos.y;

			GameClient.ServerPosToClientPos(x, y, 0, ref serX, ref serY, ref highY);

			
			pos.Set(serX, highY);

            bool hasFound = dictionary.ContainsKey(monsterName);
            if (hasFound == false)
            {
				
                dictionary.Add(monsterName, pos);
            }
            return true;
        }
    }


}
