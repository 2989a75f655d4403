/*
 * Drives one scene load as a set of flags polled by OnUpdate. Init clears old UI and loads an
 * empty scene; that load's completion unloads unused assets and sets mUnLoaded. Meanwhile the
 * scene's main data and dependencies are queued as one download batch, and its completion sets
 * mPreDonwloaded. Once both flags are set, LoadSceneEnd loads the dependencies and starts the
 * async load of the real level, whose callback applies lightmaps, render settings, skybox and the
 * instantiated scene root. After cutscene preload ends, LoadLevelComplete releases the batches and
 * fires the one-shot completion handler.
 */
namespace T3GameClient
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Object = UnityEngine.Object;
    using GameQualityLevel = QualityLevelType;

    public class SceneEx
    {
        private const float MAX_SCENE_SIZE = -1f;
        private const float VIEW_DISTANCE = 15f;
        /// <summary>
        /// Called once from LoadLevelComplete and then cleared, so a caller must subscribe again
        /// for each load.
        /// </summary>
        public VoidDelegate OnLoadLevelCompleteHandler;

        /// <summary>
        /// Set by GetLoadDeps. When true, the low-texture dependency list is used, and missing
        /// textures are filled in later by LoadSkyBox and RefMaterial.
        /// </summary>
        protected bool mUseLowTexture = false;
        public string mSceneName;
        public bool mScenePreLoaded = false;
        protected SceneDataEx mSceneData = new SceneDataEx();
        protected UILoadSceneEx mLoadScene;
        private bool mInformSceneLoaded;
        protected bool mLoadedLevel = false;
        protected bool mUnLoaded = false;
        protected bool mPreDonwloaded = false;
        protected bool mLoadSceneEnd = false;
        /// <summary>
        /// Batch holding the scene's main asset and its dependencies. GetSceneObj searches it, so
        /// it must stay set until SetSceneData has run. OnSceneProResLoaded and Release set it to
        /// null.
        /// </summary>
        protected WWWLoaderBatch mPreloadResources;
        private bool bLoginScene = false;
        protected ushort mSceneID = ushort.MaxValue;
        protected bool mActive = true;
        //保存Texture，最后释放Scene时，释放掉，让GC回收内存
        protected List<string> mLoadedResource = new List<string>();
        /// <summary>
        /// Batches whose BatchRefCount LoadSceneEnd raised. They are handed back by setting the
        /// count to 0 and setting RemoveQuickly.
        /// </summary>
        protected List<WWWLoaderBatch> mAssetDepList = new List<WWWLoaderBatch>();
        protected string mSceneMusic = "100030003/Scene Music/clgy.ogg";
        /// <summary>
        /// Map id recorded when a scene download begins.
        /// </summary>
        public static ushort mCurScendId = 0;
        /// <summary>
        /// The weights in each branch add up to 1. Login uses 0.1+0.3+0.2+0.4; other scenes use
        /// 0.1+0.3+0.2+0.3+0.1, or 0.1+0.3+0.2+0.2+0.1+0.1 with cutscene preload. Example: a
        /// non-login scene with no cutscene, every stage done and the level load at 0.5, gives
        /// 0.1+0.3+0.2+0.15+0.1 = 0.85.
        /// </summary>
        public float progress
        {
            get
            {
                float fProLoadProgress = SceneManager.Instance.GetLoadLevelProgress();  //加载场景真正资源进度

                float loadEmptyProgress = SceneManager.Instance.GetLoadEmptyProgress();  //加载空场景进度
                float unloadProgress = SceneManager.Instance.GetUnloadProgress();       //卸载资源进度
                float loadProgress = 1.0f;
                // Until the batch exists and has queued loaders, the download stage counts as
                // complete, so its 0.2 share is already in the total.
                if (mPreloadResources != null && mPreloadResources.AssetLoaderQueue.Count > 0)
                {
                    loadProgress = mPreloadResources.GetProgress();  //加载资源进度
                }

                float totalProgress = 0f;
                if (bLoginScene)
                {
                    return loadEmptyProgress * 0.1f + unloadProgress * 0.3f + loadProgress * 0.2f + fProLoadProgress * 0.4f;
                }
                else
                {
                    // Progress of the pool's async unload: 1 once this scene's unused assets are
                    // unloaded, and 0 when there is no pool or no unload operation yet.
                    float tUnloadPrerSceneProgress = mUnLoaded ? 1.0f : PoolManager.Instance == null ? 0f : PoolManager.Instance.GetUnLoadAsyc() == null ? 0f : PoolManager.Instance.GetUnLoadAsyc().progress;

                    if (Singleton<CCinemaManager>.GetInstance().IsNeedCutscenePreload())
                    {
                        float cinemaProgress = Singleton<CCinemaManager>.GetInstance().GetCinemaProgress();
                        totalProgress = loadEmptyProgress * 0.1f + unloadProgress * 0.3f + loadProgress * 0.2f + fProLoadProgress * 0.2f + tUnloadPrerSceneProgress * 0.1f + cinemaProgress * 0.1f;
                    }
                    else
                    {
                        totalProgress = loadEmptyProgress * 0.1f + unloadProgress * 0.3f + loadProgress * 0.2f + fProLoadProgress * 0.3f + tUnloadPrerSceneProgress * 0.1f;
                    }
                    return totalProgress;
                }
            }
        }

        /// <summary>
        /// Hands back every held batch the same way OnSceneProResLoaded does, but leaves
        /// mAssetDepList filled and marks the scene inactive.
        /// </summary>
        public void Release()
        {
            mUseLowTexture = false;
            for (int i = 0; i < mAssetDepList.Count; i++)
            {
                WWWLoaderBatch loaderBatch = mAssetDepList[i];
                if (loaderBatch == null)
                    continue;
                loaderBatch.RemoveQuickly = true;
                loaderBatch.BatchRefCount = 0;
            }
            mPreloadResources = null;
            mActive = false;
        }

        /// <summary>
        /// Order matters here. Stale cutscene data and progress are cleared before the empty level
        /// load starts, and mSceneName must be set before ParseSceneConfig, which looks the config
        /// up by that name.
        /// </summary>
        public void Init(ushort id, string name, bool loginScene = false)
        {
            Singleton<CCinemaManager>.GetInstance().ClearSysData();
            bLoginScene = loginScene;

            SceneManager.Instance.ClearProgress();
            mPreloadResources = null;

            //设置ListenerEnable关闭，不然会出现如果新场景没有开始加载到声音加载前会一直用上个场景的声音
            if (Camera.main != null && Camera.main.gameObject != null)
            {
                AudioListener listener = Camera.main.gameObject.GetComponent<AudioListener>();
                if (listener != null)
                {
                    listener.enabled = false;
                }
            }

            LoadEmptyLevel();
            SceneManager.Instance.loadingScene = true;
            mSceneID = id;
            mSceneName = name;
            // If no config exists for the name, nothing is queued. mPreDonwloaded then never
            // becomes true, so OnUpdate never reaches LoadSceneEnd.
            ParseSceneConfig();
        }

        /// <summary>
        /// Removes the login and character windows (they are kept for the login scene), uninstalls
        /// the UI and frees UI resources. It then switches to the empty scene, whose callback
        /// starts the asset unload.
        /// </summary>
        private void LoadEmptyLevel()
        {
            if (!bLoginScene)
            {
                GameUIManager.instance.RemoveWindow("login_panel", true);
                GameUIManager.instance.RemoveWindow("char_create_panel", true);
                GameUIManager.instance.RemoveWindow("char_select_panel", true);
            }

            GameUIManager.instance.UninstallWindow(true);
            UIResourceManager.instance.TryUnloadUIResouceAndGC(true, true);
            SceneManager.Instance.LoadSceneAsync("LoadEmpty", this.UnloadUnusedAssets, LoadLevelType.EmptyLevel);
        }

        /// <summary>
        /// Callback of the empty-level load. The unload it starts ends in OnUnloadUnusedAssets,
        /// which sets mUnLoaded.
        /// </summary>
        private void UnloadUnusedAssets()
        {
            UIResourceManager.instance.ClearUnloadLit();  //空场景身上绑了UnloadTimeLit，缓存的数据需要清理下
            SceneManager.Instance.OnUnloadUnusedAssets(this.OnUnloadUnusedAssets);
        }

        /// <summary>
        /// Maps the quality setting to a resource level: High to High, Middle to Middle, and any
        /// other value to Low.
        /// </summary>
        private int GetResourceLevel()
        {
            int level = HardWareQuality.CurQualityLevel;
            if (level == (int)GameQualityLevel.High)
                return (int)ResourceLevel.High;
            else if (level == (int)GameQualityLevel.Middle)
                return (int)ResourceLevel.Middle;
            else
                return (int)ResourceLevel.Low;
        }

        /// <summary>
        /// Fills depList with the scene's dependency paths without duplicates, appends the current
        /// map's height and block packages, and sets dataPath to the scene data for resLevel. If
        /// the scene data or the list is null, it returns at once and changes neither.
        /// </summary>
        private void GetLoadDeps(ref string dataPath, ref List<string> depList, int resLevel)
        {
            if (mSceneData == null)
                return;
            if (depList == null)
                return;
            // Once set, mUseLowTexture stays true for this scene until Release.
            if (HardWareQuality.HardWareLevel >= (int)GameQualityLevel.Low)
                mUseLowTexture = true;
            List<string> proList = mSceneData.GetProList(mUseLowTexture);
            for (int i = 0; i < proList.Count; i++)
            {
                string path = proList[i];
                if (string.IsNullOrEmpty(path))
                    continue;
                if (depList.Contains(path))
                    continue;
                depList.Add(path);
            }

            string heightPkgName = PkgSetting.PkgHeightDataName + Singleton<GameClient>.GetInstance().MapID;
            string heightPath = ScriptsLoader.getGameURL(PkgSetting.PkgHeightDataName, heightPkgName);
            string blockPkgName = PkgSetting.PkgBlockDataName + Singleton<GameClient>.GetInstance().MapID;
            string blockPath = ScriptsLoader.getGameURL(PkgSetting.PkgBlockDataName, blockPkgName);
            // These two paths are added without the duplicate check used above.
            depList.Add(heightPath);
            depList.Add(blockPath);

            if (mSceneData != null)
            {
                dataPath = mSceneData.GetSceneData((ResourceLevel)resLevel);
                // On a mini client, a full-texture load is first checked against local resources.
                // If anything is missing, both outputs are rebuilt for the Low level. The
                // recursive call runs with mUseLowTexture true, so it skips this check and
                // recursion goes at most one level deep.
                if (!mUseLowTexture && Singleton<MiniClientControl>.GetInstance().bMiniClient)
                {
                    Debug.Log("CheckAssetValid");
                    if (!CheckAssetValid(depList, dataPath))
                    {
                        depList.Clear();
                        dataPath = string.Empty;
                        mUseLowTexture = true;
                        GetLoadDeps(ref dataPath, ref depList, (int)ResourceLevel.Low);
                    }
                }
            }
        }

        /// <summary>
        /// Appends the quality suffix: High gives name_high, Middle gives name_medium, and any
        /// other level gives name_low.
        /// </summary>
        private string GetSceneNameForQuality(string sceneName)
        {
            int level = HardWareQuality.CurQualityLevel;
            if (level == (int)GameQualityLevel.High)
                return sceneName + "_high";
            else if (level == (int)GameQualityLevel.Middle)
                return sceneName + "_medium";
            else
                return sceneName + "_low";
        }

        /// <summary>
        /// Returns false as soon as the scene data, checked first, or the dependency list fails
        /// WWWLoaderManager.CheckResource.
        /// </summary>
        private bool CheckAssetValid(List<string> depList, string dataPath)
        {

            if (!WWWLoaderManager.CheckResource(dataPath))
                return false;

            if (!WWWLoaderManager.CheckResource(depList))
                return false;

            return true;
        }


        #region  新场景加载
        /// <summary>
        /// Looks up the config by scene name, takes its music path and starts the download. With no
        /// config, the default music stays and nothing is downloaded.
        /// </summary>
        protected void ParseSceneConfig()
        {
            mSceneData = ResourceConfigManager.instance.GetSceneData(mSceneName);
            if (mSceneData == null)
            {
                return;
            }
            mSceneMusic = mSceneData.mMusicPath;
            LoadSceneBeginEx();
        }

        /// <summary>
        /// Builds the dependency list, registers any shaders not yet known to the ShaderManager,
        /// and creates the batch. The extra BatchRefCount taken here keeps the batch alive until
        /// OnSceneProResLoaded or Release sets the count to 0.
        /// </summary>
        protected void LoadSceneBeginEx()
        {
            List<string> dependes = new List<string>();
            string sceneDataPath = string.Empty;

            int resLevel = GetResourceLevel();
            GetLoadDeps(ref sceneDataPath, ref dependes, resLevel);

            for (int i = 0; i < mSceneData.mShaderName.Count; i++)
            {
                if (!Singleton<ShaderManager>.GetInstance().HaveHaderName(mSceneData.mShaderName[i]))
                {
                    Singleton<ShaderManager>.GetInstance().AddShaderName(mSceneData.mShaderName[i]);
                }
            }

            WWWLoaderManager.instance.SetDLThreadNum(xyjClient.MaxDownloadCount);
            mPreloadResources = AddWWWLoaderQueueToBatch(sceneDataPath, dependes, this.LoadSceneComplete, true, AssetPRI.DownloadPRI_High);
            if (mPreloadResources != null)
                mPreloadResources.BatchRefCount++;

            mCurScendId = Singleton<GameClient>.GetInstance().MapID;
        }
        //旧
        protected void LoadSceneBegin()
        {
            List<string> dependes = new List<string>();
            int level = HardWareQuality.CurQualityLevel;  //从UI设置获取等级，暂时只有PC会有uisetting


            //低配不用低模，否则屏幕所有对象都是一个颜色。
            string sceneDataPath = string.Empty;

            if (!bLoginScene)  //登录场景不要这些资源
            {
                string hPkgName = PkgSetting.PkgHeightDataName + Singleton<GameClient>.GetInstance().MapID;
                string hUrl = ScriptsLoader.getGameURL(PkgSetting.PkgHeightDataName, hPkgName);
                string bPkgName = PkgSetting.PkgBlockDataName + Singleton<GameClient>.GetInstance().MapID;
                string bUrl = ScriptsLoader.getGameURL(PkgSetting.PkgBlockDataName, bPkgName);
                dependes.Add(hUrl);
                dependes.Add(bUrl);
            }

            for (int i = 0; i < mSceneData.mShaderName.Count; i++)
            {
                if (!Singleton<ShaderManager>.GetInstance().HaveHaderName(mSceneData.mShaderName[i]))
                {
                    Singleton<ShaderManager>.GetInstance().AddShaderName(mSceneData.mShaderName[i]);
                }
            }

            WWWLoaderManager.instance.SetDLThreadNum(xyjClient.MaxDownloadCount);
            if (mSceneData.mSceneData == null)
            {
                Common.DebugLog.LogError("SceneData 为空，不能加载场景，请检查。。。。");
                return;
            }
            int count = mSceneData.mSceneData.Count;
            int find = 0;
            // This picks the data level that matches the quality, as 2 minus the quality level
            // with a floor of 0. If none matches, the entry with the highest level seen is used.
            int bestV = Math.Max(2 - HardWareQuality.CurQualityLevel, 0);
            int maxV = 0;
            int maxIdx = 0;
            // Example with quality 1, so bestV is 1. Levels [2, 0, 1] stop at index 2. Levels [2,
            // 0] run to the end, so index 0, with level 2, is used.
            for (; find < count;++find )
            {
                if ((int)mSceneData.mSceneData[find].mLevel > maxV) { maxV = (int)mSceneData.mSceneData[find].mLevel; maxIdx = find; }
                if ((int)mSceneData.mSceneData[find].mLevel == bestV)
                    break;

            }
            if (find == count)
                find = maxIdx;
            mPreloadResources = AddWWWLoaderQueueToBatch(mSceneData.mSceneData[find].mPath, dependes, this.LoadSceneComplete, true, AssetPRI.DownloadPRI_High);
            //当加载出错的情况下不会删除这个值
            if (mPreloadResources != null)
                mPreloadResources.BatchRefCount++;

            mCurScendId = Singleton<GameClient>.GetInstance().MapID;

        }


        /// <summary>
        /// Creates the batch for the main asset and its dependencies and registers fun as its
        /// completion callback.
        /// </summary>
        private WWWLoaderBatch AddWWWLoaderQueueToBatch(string MainAssetUrl, List<string> dependes, WWWLoaderBatch.BatchComplete fun, bool isDetect, AssetPRI assetPRIType = AssetPRI.DownloadPRI_Common)
        {

            WWWLoaderBatch loaderBatch = BatchManager.instance.CreateBatchLoader(MainAssetUrl, dependes, null, AssetPRI.DownloadPRI_Common);
            loaderBatch.CmpInsertElementToBatch(fun);
            return loaderBatch;

        }

        /// <summary>
        /// Completion callback of the batch. Only a fully completed batch with at least one loader
        /// sets mPreDonwloaded, the flag OnUpdate waits for.
        /// </summary>
        protected void LoadSceneComplete(WWWLoaderBatch loaderBatch)
        {
            if (loaderBatch.AssetLoaderQueue == null || loaderBatch.AssetLoaderQueue.Count < 1 || !loaderBatch.IsBatchLoadCompleted)
                return;

            mPreDonwloaded = true;
        }


        /// <summary>
        /// Runs once per load. The flag is set before the null check, so OnUpdate stops calling
        /// even when the batch is null. It loads the dependency loaders, records their urls, hides
        /// the main camera and starts the level load, whose callback is OnLoadLevelAsyncComplete.
        /// </summary>
        protected void LoadSceneEnd(WWWLoaderBatch loaderBatch)
        {
            mLoadSceneEnd = true;

            if (loaderBatch == null)
                return;

            // The Contains check adds the batch and raises its count only once, even if this runs
            // for the same batch again.
            if (!mAssetDepList.Contains(loaderBatch))
            {
                loaderBatch.BatchRefCount++;
                mAssetDepList.Add(loaderBatch);
            }

            List<Loader> loaderList = new List<Loader>();
            // Entry 0 is skipped; only the entries after it are loaded and recorded here.
            for (int i = 1; i < loaderBatch.AssetLoaderQueue.Count; i++)
            {
                loaderList.Add(loaderBatch.AssetLoaderQueue[i]);
            }

            if (loaderList != null)
            {
                for (int i = 0; i < loaderList.Count; i++)
                {
                    Loader info = loaderList[i];
                    if (info != null)
                    {
                        info.LoadAll();
                        mLoadedResource.Add(info.url);
                    }
                }
            }

            if (Camera.main != null)
            {
                Camera.main.gameObject.SetActive(false);
            }

            SceneManager.Instance.LoadSceneAsync("ssmaps", this.OnLoadLevelAsyncComplete, LoadLevelType.NewLevel);
        }

        /// <summary>
        /// Returns the first asset after entry 0 whose url contains the name, ignoring case; "Sky"
        /// would match a url ending in "sky_day.mat". Empty names, and names containing "null",
        /// give null. mPreloadResources is still set while SetSceneData runs, because
        /// OnSceneProResLoaded clears it only later.
        /// </summary>
        private Object GetSceneObj(string name)
        {
            if (string.IsNullOrEmpty(name) || name.Contains("null"))
                return null;

            string nameL = name.ToLower();
            for (int i = 1; i < mPreloadResources.AssetLoaderQueue.Count; ++i)
            {
                if (mPreloadResources.AssetLoaderQueue[i] == null)
                    continue;

                string urlL = mPreloadResources.AssetLoaderQueue[i].url.ToLower();
                if (!urlL.Contains(nameL))
                    continue;

                return mPreloadResources.AssetLoaderQueue[i].Load();
            }
            return null;
        }





        /// <summary>
        /// Applies the scene config to the loaded level in order: lightmaps, then render settings,
        /// then skybox and scene objects. Every asset is resolved through GetSceneObj.
        /// </summary>
        private void SetSceneData()
        {
            bool hasLightmapData = false;
            LightMap lightmapInfo = mSceneData.mLightMap;
            if (lightmapInfo != null)
                hasLightmapData = lightmapInfo.hasLightMap;
            if (hasLightmapData)
            {
                LightmapSettings.bakedColorSpace = (ColorSpace)lightmapInfo.bakedColorSpace;
                // The array keeps the config's length, and entries that are null in the config
                // stay null here.
                LightmapData[] lightmapArray = new LightmapData[lightmapInfo.lightmaps.Length];
                for (int i = 0; i < lightmapInfo.lightmaps.Length; ++i)
                {
                    LightmapDataName lightmapDataName = lightmapInfo.lightmaps[i];
                    if (lightmapDataName == null)
                        continue;
                    LightmapData data = new LightmapData();
                    data.lightmapFar = GetSceneObj(lightmapDataName.lightmapFar) as Texture2D;
                    data.lightmapNear = GetSceneObj(lightmapDataName.lightmapNear) as Texture2D;
                    lightmapArray[i] = data;
                }
                LightmapSettings.lightmaps = lightmapArray;
                LightmapSettings.lightmapsMode = (LightmapsMode)lightmapInfo.lightmapsMode;
                LightmapSettings.lightProbes = lightmapInfo.lightProbes;
            }

            bool hasMapSetting = false;
            MapRenderSettings mMapRenderSet = mSceneData.mMapRenderSet;
            if (mMapRenderSet != null)
                hasMapSetting = mMapRenderSet.hasMapSetting;
            if (hasMapSetting)
            {
                if (mMapRenderSet.ambientLight != null)
                {

                    // Each channel of the config's color is cast to float and copied one by one.
                    Color ambientLight;
                    ambientLight.r = (float)mMapRenderSet.ambientLight.r;
                    ambientLight.g = (float)mMapRenderSet.ambientLight.g;
                    ambientLight.b = (float)mMapRenderSet.ambientLight.b;
                    ambientLight.a = (float)mMapRenderSet.ambientLight.a;
                    RenderSettings.ambientLight = ambientLight;
                }

                RenderSettings.flareFadeSpeed = (float)mMapRenderSet.flareFadeSpeed;
                RenderSettings.flareStrength = (float)mMapRenderSet.flareStrength;
                RenderSettings.fog = mMapRenderSet.fog;
                if (mMapRenderSet.fogColor != null)
                {
                    Color fogColor;
                    fogColor.r = (float)mMapRenderSet.fogColor.r;
                    fogColor.g = (float)mMapRenderSet.fogColor.g;
                    fogColor.b = (float)mMapRenderSet.fogColor.b;
                    fogColor.a = (float)mMapRenderSet.fogColor.a;
                    RenderSettings.fogColor = fogColor;
                }

                RenderSettings.fogDensity = (float)mMapRenderSet.fogDensity;
                RenderSettings.fogEndDistance = (float)mMapRenderSet.fogEndDistance;
                RenderSettings.fogMode = (FogMode)mMapRenderSet.fogMode;
                RenderSettings.fogStartDistance = (float)mMapRenderSet.fogStartDistance;
                RenderSettings.haloStrength = (float)mMapRenderSet.haloStrength;

            }

            //加载天空盒子
            LoadSkyBox();
            //加载场景资源
            LoadSceneRes();
            
        }

        /// <summary>
        /// Static-batches the objects under the root, leaving out any whose shared mesh has more
        /// than 1024 vertices; objects without a MeshFilter are kept. A 1500-vertex mesh is left
        /// out, while a 1024-vertex mesh is batched.
        /// </summary>
        private void Combine(GameObject staticBatchRoot)
        {
            if (staticBatchRoot == null)
                return;
            GameObject[] gameObjArray = (GameObject[])Object.FindObjectsOfType(typeof(GameObject));
            if (gameObjArray == null || gameObjArray.Length < 1)
                return;
            Transform rootTransform = staticBatchRoot.transform;
            List<GameObject> gameObjList = new List<GameObject>();
            for (int i = 0; i < gameObjArray.Length; ++i)
            {
                GameObject gameObj = gameObjArray[i];
                // FindObjectsOfType returns only active objects, and IsChildOf also accepts the
                // root itself.
                if (gameObj == null || !gameObj.transform.IsChildOf(rootTransform))
                    continue;
                MeshFilter mFilter = gameObj.GetComponent<MeshFilter>();
                if (mFilter != null)
                {
                    Mesh mMesh = mFilter.sharedMesh;
                    if (mMesh != null && mMesh.vertexCount > 1024)
                        continue;
                }
                gameObjList.Add(gameObj);
            }
            if (gameObjList.Count < 1)
                return;
            gameObjArray = gameObjList.ToArray();
            StaticBatchingUtility.Combine(gameObjArray, staticBatchRoot);
        }

        /// <summary>
        /// 加载天空盒子信息
        /// </summary>
        private void LoadSkyBox()
        {
            if (mSceneData == null || mSceneData.skyBoxData == null)
            {
                Debug.Log(string.Format("mSceneData == null || mSceneData.skyBoxData == null"));
                return;
            }
            Material skyMat = GetSceneObj(mSceneData.skyBoxData.skyboxName) as Material;
            if (skyMat == null)
            {
                Debug.Log(string.Format("mat == null  name = {0}", mSceneData.skyBoxData.skyboxName));
                return;
            }
            RenderSettings.skybox = skyMat;

            if (!mUseLowTexture)
                return;
            SetMaterial(skyMat, mSceneData.skyBoxData.MatPropertyData);
            RenderSettings.skybox = skyMat;
        }

        /// <summary>
        /// Fills only texture properties that are currently empty, using the asset named in the
        /// data. Properties that already hold a texture, and textures not found in the batch, are
        /// left unchanged.
        /// </summary>
        private void SetMaterial(Material mat, MaterialTextureData textureData)
        {
            if (mat == null || mat.shader == null || textureData == null || textureData.propertyData == null)
            {
                Debug.LogError(string.Format("SetMaterial mat = {0}", mat));
                return;
            }
            for (int i = 0; i < textureData.propertyData.Count; i++)
            {
                MaterialTexturePropertyData texturePropertyData = textureData.propertyData[i];
                if (texturePropertyData == null)
                    continue;
                Texture orignalTex = mat.GetTexture(texturePropertyData.propertyName);
                if (orignalTex != null)
                    continue;
                Texture tex = GetSceneObj(texturePropertyData.texturePath) as Texture;
                if (tex == null)
                {
                    Debug.Log(string.Format("texture == null  name = {0}", texturePropertyData.texturePath));
                    continue;
                }
                mat.SetTexture(texturePropertyData.propertyName, null);//试用set null的方式释放material的之前的texture
                mat.SetTexture(texturePropertyData.propertyName, tex);
            }
        }

        /// <summary>
        /// SerialData runs first. Materials are paired with texture data by index, and sprite
        /// renderers with sprite data, each up to the shorter list. Each sprite is built from the
        /// texture found by name.
        /// </summary>
        private void RefMaterial(SceneMatRef matRef)
        {
            if (matRef == null)
                return;
            matRef.SerialData();

            for (int i = 0; i < matRef.matList.Count && i < matRef.matDataList.Count; i++)
            {
                Material mat = matRef.matList[i];
                MaterialTextureData matData = matRef.matDataList[i];
                if (mat == null || matData == null)
                {
                    Debug.LogError(string.Format("mat = {0}, matData = {1}", mat, matData));
                    continue;
                }

                SetMaterial(mat, matData);
            }

            for (int i = 0; i < matRef.spriteRenderList.Count && i < matRef.spriteDataList.Count; i++)
            {

                SpriteRenderer renderer = matRef.spriteRenderList[i];
                SceneSpriteData spData = matRef.spriteDataList[i];
                if (renderer == null || spData == null)
                {
                    continue;
                }

                Texture2D tex = GetSceneObj(spData.mName) as Texture2D;
                if (tex == null)
                    continue;
                renderer.sprite = spData.GetSprite(tex);
            }
        }

        /// <summary>
        /// Instantiates the batch's main asset under SceneRoot, creating that object if the level
        /// has none. It then static-batches the root, fills low-texture materials, and sets up the
        /// camera from settings.
        /// </summary>
        private void LoadSceneRes()
        {
            GameObject objSceneRes = null;
            if (mPreloadResources != null && mPreloadResources.MainLoader != null)
                objSceneRes = mPreloadResources.MainLoader.Instantiate() as GameObject;
            GameObject sceneRoot = GameObject.Find("SceneRoot");
            if (sceneRoot == null)
            {
                sceneRoot = new GameObject();
                sceneRoot.name = "SceneRoot";
            }

            if (objSceneRes != null)
            {
                objSceneRes.transform.parent = sceneRoot.transform;
            }

            Combine(sceneRoot);
            if (mUseLowTexture && objSceneRes != null)
            {
                SceneMatRef matRef = objSceneRes.GetComponent<SceneMatRef>();
                RefMaterial(matRef);
            }

            if (SmoothCameraAdvanced.Instance != null)
            {
                SmoothCameraAdvanced.Instance.OnInit(xyjClient.Setting.CameraPramList);
            }
        }

        /// <summary>
        /// Callback of the level load. SetSceneData runs before mLoadedLevel is set, so the scene
        /// is fully applied by the time OnPreloadComplete can report it preloaded.
        /// </summary>
        protected void OnLoadLevelAsyncComplete()
        {
            UIDrawCall.ReleaseInactive();
            SetSceneData();
            mLoadedLevel = true;

            OnPreloadComplete();
        }

        /// <summary>
        /// Callback after unused assets are unloaded. mUnLoaded is one of the two flags OnUpdate
        /// waits for before calling LoadSceneEnd.
        /// </summary>
        private void OnUnloadUnusedAssets()
        {
            GC.Collect();
            mUnLoaded = true;
        }

        /// <summary>
        /// Only OnUpdate calls LoadSceneEnd, and only after mUnLoaded is set, so by the time the
        /// level-load callback reaches here, the unload flag is already true.
        /// </summary>
        private void OnPreloadComplete()
        {
            if (mUnLoaded && mLoadedLevel)
            {
                mScenePreLoaded = true;
            }
        }

        /// <summary>
        /// Finishes the load once: the flag is cleared first, and the audio listener is re-enabled
        /// here only for the login scene. The batches are then released, and the handler, if any,
        /// runs and is cleared.
        /// </summary>
        protected void LoadLevelComplete()
        {
            if (mScenePreLoaded)
            {
                //记录加载场景名字
                SceneManager.Instance.mSceneName = mSceneName;
   
                mScenePreLoaded = false;

                if (bLoginScene)
                {
                    if (Camera.main != null)
                    {
                        //获取相机声音控制
                        AudioListener listener = Camera.main.GetComponent<AudioListener>();
                        if (listener != null)
                        {

                            listener.enabled = true;
                        }
                    }
                }

                SceneManager.Instance.loadingScene = false;
                OnSceneProResLoaded();

                //Delegate
                if (OnLoadLevelCompleteHandler != null)
                {
                    OnLoadLevelCompleteHandler();
                    OnLoadLevelCompleteHandler = null;
                }
            }
        }

        //当前场景加载的所有BatchLoader，执行输出的时候释放引用
        protected void OnSceneProResLoaded()
        {
            for (int i = 0; i < mAssetDepList.Count; i++)
            {
                WWWLoaderBatch loaderBatch = mAssetDepList[i];
                if (loaderBatch == null)
                    continue;
                loaderBatch.RemoveQuickly = true;
                loaderBatch.BatchRefCount = 0;
            }
            mAssetDepList.Clear();
            mPreloadResources = null;
        }

        //当前场景退出才调用
        protected void OnSceneResLoaded()
        {
            if (mAssetDepList.Count == 0)
            {
                mAssetDepList.Clear();
                mInformSceneLoaded = false;
                mPreloadResources = null;
                SceneManager.Instance.CloseSceneLoad();
                return;
            }

            WWWLoaderBatch loaderBatch = mAssetDepList[0];
            if (loaderBatch == null)
            {
                mAssetDepList.RemoveAt(0);
                return;
            }

            loaderBatch.RemoveQuickly = true;
            loaderBatch.BatchRefCount = 0;
            mAssetDepList.RemoveAt(0);
        }

        /// <summary>
        /// Polled each frame. The first step starts the level load once both unload and download
        /// are done. The remaining steps wait while cutscene preload is still running.
        /// </summary>
        public void OnUpdate()
        {
            if (mUnLoaded && mPreDonwloaded && !mLoadSceneEnd)
            {
                // LoadSceneEnd sets mLoadSceneEnd, so this block runs once per load.
                LoadSceneEnd(mPreloadResources);
                // 再检查场景所需剧情预加载
                Singleton<CCinemaManager>.GetInstance().CheckPreloadCutscene(mSceneID);
            }
            if (!Singleton<CCinemaManager>.GetInstance().IsPreloadEnd())
            {
                return;
            }
            if (mScenePreLoaded)
            {
                LoadLevelComplete();
            }
            if (mInformSceneLoaded)
            {
                OnSceneResLoaded();
            }
        }

        /// <summary>
        /// Returns the music path from the scene config, or the default path if no config was
        /// found.
        /// </summary>
        public string GetSceneMusicConf()
        {
            return mSceneMusic;
        }

        public delegate void VoidDelegate();
        #endregion
    }
}
