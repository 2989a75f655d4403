/*
 * Turns asset paths into load URLs, runs WWW downloads through a shared scheduler, and groups a
 * main asset with its dependencies. StreamingLoader picks a base URL for each path: the packaged
 * assets, a copy on local disk, or a web root that must be set first. WWWLoaderManager is a single
 * scene component that reuses loaders for each URL, limits how many downloads run at once, starts
 * the highest-priority waiting loader when one finishes, and frees finished loaders once no one
 * holds them. WWWLoaderBatch asks the manager for each loader it needs and counts a hold on each
 * one. It fires its callback once every loader is done, but only after CmpInsertElementToBatch has
 * been called.
 */
using System.Text;
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using T3GameClient;

using Common;

using System.IO;


    public class StreamingLoader
    {
        public static bool useLocalPath
        {
            get
            {
                return mUseLocalPath;
            }
            set
            {
                mUseLocalPath = value;
            }
        }
        static bool mUseLocalPath = false;
        /// <summary>
        /// Stays empty until SetAssetbundlePath runs, so the web and server cases give an empty
        /// prefix before that call.
        /// </summary>
        static string __WebAssetbundleBasePath = string.Empty;

        /// <summary>
        /// These two URLs are built once, on first use, and reused after that. The other base paths
        /// are rebuilt on every call.
        /// </summary>
        static string mStreamingDataPath = string.Empty;
        static string mWriteLocalDataPath = string.Empty;

        /// <summary>
        /// When set, BasePath returns the root of the packaged assets for every lookup and ignores
        /// the other two switches.
        /// </summary>
        public static bool mLoadSrvListUrl = false;

        //优先查找本地的，如果Exists，返回存于本地的url
        public static string GetResPath(string resPath)
        {
            // The disk check needs a plain file-system path, which has no trailing slash, so a '/'
            // is put between base and resource. The URL forms built below already end in '/'.
            string path = string.Format("{0}/{1}", GetBasePath(PathType.Type_WriteLocalNoWWW), resPath);
            if (System.IO.File.Exists(path))
            {
                // The file exists on disk, so BasePath(false) is used. It gives the local file URL
                // only when mUseLocalPath is set; otherwise it gives the web base path.
                return string.Format("{0}{1}", StreamingLoader.BasePath(false), resPath);
            }
            else
            {
                // The file is not on disk, so the URL points inside the packaged data folder,
                // unless mLoadSrvListUrl overrides it.
                return string.Format("{0}{1}", StreamingLoader.BasePath(true), resPath);
            }
        }

        /// <summary>
        /// Order of precedence: mLoadSrvListUrl, then useAssets, then mUseLocalPath, then the web
        /// base path. For example, with mLoadSrvListUrl false, useAssets false and mUseLocalPath
        /// false, the result is __WebAssetbundleBasePath.
        /// </summary>
        static string BasePath(bool useAssets)
        {
            if (mLoadSrvListUrl)
                return GetBasePath(PathType.Type_StreamingAssets);
            if (useAssets)
                return GetBasePath(PathType.Type_StreamingData);
            if (mUseLocalPath)
                return GetBasePath(PathType.Type_WriteLocal);
            return __WebAssetbundleBasePath;
        }

        /// <summary>
        /// Type_WriteLocalNoWWW is the only member that gives a plain file-system path, with no URL
        /// scheme and no trailing slash. Every other member gives a URL prefix ending in '/', or
        /// the web base path.
        /// </summary>
        public enum PathType
        {
            Type_StreamingData,
            Type_StreamingAssets,
            Type_WriteLocal,
            Type_Server,
            Type_WriteLocalNoWWW,
        }

        public static string GetBasePath(PathType pathType)
        {
            switch (pathType)
            {
                case PathType.Type_StreamingData:
                    {
                        if (String.IsNullOrEmpty(mStreamingDataPath))
                        {
                            // The jar:file URL with '!/assets/' addresses an entry inside the
                            // application package that Application.dataPath points to.
                            mStreamingDataPath = string.Format("jar:file://{0}!/assets/{1}/", Application.dataPath, "DataAndroid");
                        }
                        return mStreamingDataPath;
                    }
                case PathType.Type_StreamingAssets:
                    {
                        // The same package root as the case above, without the data folder.
                        return string.Format("jar:file://{0}!/assets/", Application.dataPath);
                    }
                case PathType.Type_WriteLocal:
                    {
                        if (String.IsNullOrEmpty(mWriteLocalDataPath))
                        {
                            // GetAndroidResPath is joined straight to the folder name with no
                            // separator, so its value decides whether the path is well formed.
                            mWriteLocalDataPath = string.Format("file://{0}{1}/", PluginTool.instance.GetAndroidResPath(), "DataAndroid");
                        }
                        return mWriteLocalDataPath;
                    }
                case PathType.Type_WriteLocalNoWWW:
                    {
                        // Matches the URL above minus the scheme and trailing slash, so
                        // File.Exists can test it directly.
                        return string.Format("{0}{1}", PluginTool.instance.GetAndroidResPath(), "DataAndroid");
                    }
                case PathType.Type_Server:
                    {
                        // Type_Server and any value outside the enum both fall back to the web
                        // base path.
                        return __WebAssetbundleBasePath;
                    }
                default:
                    return __WebAssetbundleBasePath;
            }
        }

        /// <summary>
        /// Must run before any web or server lookup, because the web base path is empty until this
        /// is called.
        /// </summary>
        public static void SetAssetbundlePath()
        {
            __WebAssetbundleBasePath = string.Format("{0}{1}/", ServiceManager.GetInstance().DataPath, "DataAndroid");
        }
    }


    /// <summary>
    /// Loads one resource through a single WWW request. It then serves the result as an asset
    /// bundle, text, audio or texture. Every accessor returns null when no request exists.
    /// </summary>
    public class WWWLoader : Loader
    {
        /// <summary>
        /// Owned by this loader. It is disposed in Reset and UnLoad, and replaced when a new load
        /// starts.
        /// </summary>
        protected WWW mCurWWW = null;
        /// <summary>
        /// Cache for LoadAll, valid while mLoaded is true. Reset clears it.
        /// </summary>
        protected UnityEngine.Object[] mLoadObjects = null;

        /// <summary>
        /// Releases the request before base.Reset so a pooled loader does not keep an old
        /// download's memory.
        /// </summary>
        public override void Reset()
        {
            if (mCurWWW != null)
            {
                mCurWWW.Dispose();
            }
            mCurWWW = null;
            mLoadObjects = null;
            base.Reset();
        }

        /// <summary>
        /// Runs the download as a coroutine on this component, so the component must be active for
        /// the load to go on.
        /// </summary>
        public override void LoadResThroughWWW()
        {
            base.StartCoroutine(CoroutineLoadResThroughWWW());
        }

        public IEnumerator CoroutineLoadResThroughWWW()
        {
            // A repeated load first unloads the old bundle (keeping objects already taken from it)
            // and disposes the old request.
            if (mCurWWW != null)
            {
                    UnLoad(false);
                    mCurWWW = null;
            }
            string url;
            // GetResPath decides here whether the URL points at the local copy or at the packaged
            // or web source.
            url = StreamingLoader.GetResPath(mAssetUrl);
            mCurWWW = new WWW(url);
                // Yielding the WWW pauses the coroutine until the request finishes or fails.
                yield return mCurWWW;
                // Success needs both a finished request and an empty error. GetError is never
                // empty while mCurWWW is null, so a missing request counts as an error.
                if (mCurWWW.isDone && String.IsNullOrEmpty(GetError()))
                {
                    mLoadResult = AssetResult.Result_Succeed;
                }
                else
                {
                    mLoadResult = AssetResult.Result_Error;
                    DebugLog.LogError("Res Load error! Error Info: " + GetError() + "url === " + url);    
                }

            // Marks the loader done before the callbacks run, so handlers such as the batch checks
            // see isDone as true.
            mIsDone = true;
            LoadCompleteCallBack();
        }


        public override UnityEngine.Object Load(string name)
        {
            try
            {

                if (assetBundle == null)
                {
                    DebugLog.LogError("assetBundle is null! Load " + name + "faild!");
                    return null;
                }

                return assetBundle.Load(name);
            }
            catch (OutOfMemoryException e)
            {
                // On out-of-memory, unused assets are unloaded and the garbage collector is run
                // before returning null. This is the same recovery as in the other Load overloads
                // and LoadAll.
                Debug.LogError(e.ToString());
                Resources.UnloadUnusedAssets();
                System.GC.Collect();
                return null;
            }
            catch (Exception e)
            {
                Debug.LogError("WWWLoader Load Exception: " + e.ToString());
                return null;
            }
        }

        public override UnityEngine.Object Load()
        {
            try
            {
                if (assetBundle == null)
                {
                    DebugLog.LogError("assetBundle is null! Load " + name + "faild!");
                    return null;
                }

                return assetBundle.mainAsset;
            }
            catch (OutOfMemoryException e)
            {
                Debug.LogError(e.ToString());
                Resources.UnloadUnusedAssets();
                System.GC.Collect();
                return null;
            }
            catch (Exception e)
            {
                Debug.LogError("WWWLoader Load Exception: " + e.ToString());
                return null;
            }
        }

        public override UnityEngine.Object Load(string name, Type type)
        {
            try
            {
                if (assetBundle == null)
                {
                    DebugLog.LogError("assetBundle is null! Load " + name + "faild!");
                    return null;
                }

                return assetBundle.Load(name, type);
            }
            catch (OutOfMemoryException e)
            {
                Debug.LogError(e.ToString());
                Resources.UnloadUnusedAssets();
                System.GC.Collect();
                return null;
            }
            catch (Exception e)
            {
                Debug.LogError("WWWLoader Load Exception: " + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// The first successful call loads every asset in the bundle. Later calls return that array
        /// until UnLoad or Reset clears mLoaded.
        /// </summary>
        public override UnityEngine.Object[] LoadAll()
        {
            try
            {
                // If mLoaded is set but the cache is null, an error is logged and null is
                // returned; the load is not tried again.
                if (mLoaded)
                {
                    if (mLoadObjects == null)
                    {
                        DebugLog.LogError("mLoadObjects is null!");
                        return null;
                    }
                    return mLoadObjects;
                }

                if (assetBundle == null)
                {
                    return null;
                }

                // mLoaded is set only after LoadAll returns. An exception leaves it false, so the
                // next call tries again.
                mLoadObjects = assetBundle.LoadAll();
                mLoaded = true;

                return mLoadObjects;
            }
            catch (OutOfMemoryException e)
            {
                Debug.LogError(e.ToString());
                Resources.UnloadUnusedAssets();
                System.GC.Collect();
                return null;
            }
            catch (Exception e)
            {
                Debug.LogError("WWWLoader LoadAll Exception: " + e.ToString());
                return null;
            }
        }

        public override UnityEngine.Object Instantiate()
        {
            try
            {
                if (assetBundle == null)
                {
                    DebugLog.LogError("assetBundle is null!");
                    return null;
                }
                // The bundle getter already yields null on any error, so this check does not
                // change the result; it only logs.
                if (!String.IsNullOrEmpty(GetError()))
                {
                    DebugLog.LogError(GetError());
                    return null;
                }
                UnityEngine.Object obj = assetBundle.mainAsset;
                if (obj == null)
                {
                    DebugLog.LogError("assetBundle mainAsset is null!");
                    return null;
                }
                UnityEngine.Object ro = UnityEngine.Object.Instantiate(obj);
                // The copy is given the source asset's name, so code that looks objects up by name
                // sees it unchanged.
                ro.name = obj.name;

                return ro;
            }
            catch (Exception e)
            {
                Debug.LogError("WWWLoader Instantiate Exception: " + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// The same as Instantiate() but places the copy at the given position and rotation. It
        /// relies on the bundle getter alone to reject failed requests.
        /// </summary>
        public override UnityEngine.Object Instantiate(Vector3 pos, Quaternion q)
        {
            try
            {
                if (assetBundle == null)
                {
                    DebugLog.LogError("assetBundle is null!");
                    return null;
                }
                UnityEngine.Object obj = assetBundle.mainAsset;
                if (obj == null)
                {
                    DebugLog.LogError("assetBundle mainAsset is null!");
                    return null;
                }
                UnityEngine.Object ro = UnityEngine.Object.Instantiate(obj, pos, q);
                ro.name = obj.name;

                return ro;
            }
            catch (Exception e)
            {
                Debug.LogError("WWWLoader Instantiate Exception: " + e.ToString());
                return null;
            }
        }

        public override void UnLoad(bool unloadAllLoadedObjects)
        {
            if (assetBundle != null)
            {
                assetBundle.Unload(unloadAllLoadedObjects);
            }
            // Clearing mLoaded sends LoadAll back to the bundle. After this the bundle getter
            // returns null, because the request is gone.
            mLoaded = false;
            if (mCurWWW != null)
            {
                mCurWWW.Dispose();
                mCurWWW = null;
            }
        }

        /// <summary>
        /// Returns -1 when no request exists, which tells "not started" apart from the range 0 to 1
        /// of a live request.
        /// </summary>
        public override float Getprogress()
        {
            if (mCurWWW == null)
            {
                return -1;
            }
            return mCurWWW.progress;
        }

        /// <summary>
        /// A fixed non-empty message when no request exists, so callers that test for an empty
        /// error treat this as a failure.
        /// </summary>
        public override string GetError()
        {
            if (mCurWWW == null)
            {
                return "Need Create WWW !!!";
            }
            return mCurWWW.error;
        }

        /// <summary>
        /// Gives a bundle only for a finished, error-free request whose asset type is AssetBundle.
        /// In every other case it gives null, and callers such as GetAudioClip use that null to
        /// pick another way to read the data.
        /// </summary>
        private AssetBundle assetBundle
        {
            get
            {
                if (mCurWWW == null)
                {
                    return null;
                }
                if (!mCurWWW.isDone || mAssetType != AssetType.AssetType_AssetBundle || !string.IsNullOrEmpty(mCurWWW.error))
                {
                    return null;
                }
                // Reading assetBundle from the request can throw. The exception is logged and null
                // is returned instead.
                try
                {
                    return mCurWWW.assetBundle;
                }
                catch (System.Exception e)
                {
                    ClientCommon.Log(e.ToString());
                    return null;
                }
            }
        }

        public override string GetText()
        {
            if (mCurWWW == null)
            {
                return null;
            }
            return mCurWWW.text;
        }

        public override AudioClip LoadAudio()
        {
            if (mCurWWW == null)
            {
                return null;
            }
            return mCurWWW.audioClip;
        }

        public AudioClip audioClip
        {
            get
            {
                if (mCurWWW == null)
                {
                    return null;
                }
                return mCurWWW.audioClip;
            }
        }

        /// <summary>
        /// If the request is not a usable bundle, the response is decoded as audio. Otherwise the
        /// bundle's main asset is used, and the result is null when that asset is not an AudioClip.
        /// </summary>
        public AudioClip GetAudioClip(bool threeD)
        {
            if (mCurWWW == null)
            {
                return null;
            }
            if (assetBundle == null)
            {
                return mCurWWW.GetAudioClip(threeD);
            }
            if (assetBundle.mainAsset != null)
            {
                return assetBundle.mainAsset as AudioClip;
            }
            return null;
        }

        /// <summary>
        /// Same choice as the one-argument overload. The stream flag is passed on only when
        /// decoding straight from the response.
        /// </summary>
        public override AudioClip GetAudioClip(bool threeD, bool stream)
        {
            if (mCurWWW == null)
            {
                return null;
            }

            if (assetBundle == null)
            {
                return mCurWWW.GetAudioClip(threeD, stream);
            }
            else if (assetBundle.mainAsset != null)
            {
                return assetBundle.mainAsset as AudioClip;
            }
            return null;
        }

        /// <summary>
        /// Same as above, but also tells WWW which audio format to decode.
        /// </summary>
        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType)
        {
            if (mCurWWW == null)
            {
                return null;
            }
            if (assetBundle == null)
            {
                return mCurWWW.GetAudioClip(threeD, stream, audioType);
            }
            else if (assetBundle.mainAsset != null)
            {
                return assetBundle.mainAsset as AudioClip;
            }
            return null;
        }

        public override Texture2D GetTexture()
        {
            if (mCurWWW == null)
            {
                return null;
            }
            return mCurWWW.texture;
        }

        /// <summary>
        /// Unlike GetTexture, returns the texture form that WWW marks as non-readable.
        /// </summary>
        public Texture2D GetTextureNonReadable()
        {
            if (mCurWWW == null)
            {
                return null;
            }
            return mCurWWW.textureNonReadable;
        }
    }


    /// <summary>
    /// Tracks a main loader and its dependencies. It fires a one-shot callback once every loader is
    /// done and the caller has declared the list complete.
    /// </summary>
    public class WWWLoaderBatch
    {
        public delegate void BatchComplete(WWWLoaderBatch batch);

        /// <summary>
        /// Stored and exposed for callers. Nothing in this class reads it, apart from resetting it
        /// to zero.
        /// </summary>
        private int mBatchRefCount = 0;
        /// <summary>
        /// Gate for the completion callback. Loaders that finish before it is set only add to the
        /// completed list.
        /// </summary>
        private bool mFlag_InsertElementToBatchEnd = false;				//做完操作，然后调用AfterEachLoaderCmpInvokeBatchCB
        /// <summary>
        /// Passed to each loader whose hold count drops to zero or below in Free, so the manager
        /// unloads it on its next Update.
        /// </summary>
        private bool mRemoveQuickly = false;

        /// <summary>
        /// Index 0 is the main loader added by SetBatchParams, and dependencies follow. It holds
        /// each loader this batch has counted a hold on.
        /// </summary>
        private List<Loader> mWWWAssetLoaderQueue = new List<Loader>();
        /// <summary>
        /// Loaders whose completion this batch has seen. Each appears once, so Count gives
        /// progress.
        /// </summary>
        private List<Loader> mCompletedAssetLoaderQueue = new List<Loader>();				//完成了下载的循环列表
        private string mMainUrl = string.Empty;

        public BatchComplete mBatchCompleteEvent;

        public string mKey;

        private List<object> mBatchParams = new List<object>();


        public string MainUrl
        {
            get
            {
                return mMainUrl;
            }
        }

        /// <summary>
        /// 第一个Loader，也就是主Loader
        /// </summary>
        public Loader MainLoader
        {
            get
            {
                // Null until a loader is added. Otherwise the first entry, which SetBatchParams
                // fills with the main URL.
                if (mWWWAssetLoaderQueue.Count < 1)
                {
                    return null;
                }
                return mWWWAssetLoaderQueue[0];
            }
        }

        /// <summary>
        /// 自定义参数
        /// </summary>
        public List<object> batchParams
        {
            get
            {
                return mBatchParams;
            }
            set
            {
                if (mBatchParams != value)
                {
                    mBatchParams = value;
                }
            }
        }

        /// <summary>
        /// The live list, not a copy. Changes through it affect progress and completion checks.
        /// </summary>
        public List<Loader> AssetLoaderQueue
        {
            get
            {
                return mWWWAssetLoaderQueue;
            }
        }

        /// <summary>获取进度
        /// 
        /// </summary>
        /// <returns></returns>
        public float GetProgress()
        {
            if (mWWWAssetLoaderQueue.Count < 1)
            {
                return 0.0f;
            }
            // Completed loaders divided by total. For example, 1 of 3 done gives 0.333. An empty
            // batch gives 0, not 1.
            return (float)mCompletedAssetLoaderQueue.Count / mWWWAssetLoaderQueue.Count;
        }

        /// <summary>
        /// Releases this batch's hold on each loader and clears everything tied to progress.
        /// mMainUrl, mBatchParams and mKey are kept.
        /// </summary>
        public void Free()
        {
            // 减少主资源引用计数
            for (int i = 0; i < mWWWAssetLoaderQueue.Count; ++i)
            {
                Loader l = mWWWAssetLoaderQueue[i];
                if (l == null)
                {
                    continue;
                }

                // Balances the increment in AddDependentLoader. The manager frees a finished
                // loader only once this count is zero or less.
                l.WWWLoaderRefCount--;
                // Unbinding stops a later completion from calling back into this batch after it is
                // freed or reused.
                l.UnBandCompleteCallBack(OnAssetDownloaded);

                // Only the last holder's RemoveQuickly flag reaches the loader. A batch that still
                // leaves other holders does not change it.
                if (l.WWWLoaderRefCount <= 0)
                {
                    l.RemoveQuickly = mRemoveQuickly;
                }
            }
            mWWWAssetLoaderQueue.Clear();

            mCompletedAssetLoaderQueue.Clear();
            mRemoveQuickly = false;
            mFlag_InsertElementToBatchEnd = false;
            mBatchRefCount = 0;
            mBatchCompleteEvent = null;
        }

        /// <summary>
        /// Sets the same defaults as the field initialisers, so a new batch starts closed: no
        /// loaders, no callback.
        /// </summary>
        public WWWLoaderBatch()
        {
            mRemoveQuickly = false;
            mFlag_InsertElementToBatchEnd = false;
            mBatchRefCount = 0;
            mMainUrl = string.Empty;
            mBatchCompleteEvent = null;
        }

        /// <summary>
        /// The main URL must be added first so it sits at index 0 and MainLoader returns it. An
        /// empty main URL adds nothing, and the first dependency then becomes index 0.
        /// </summary>
        public void SetBatchParams(string sMainUrl, List<string> depends, List<object> batchParams,
            AssetPRI assetPRIType = AssetPRI.DownloadPRI_Common)
        {
            mMainUrl = sMainUrl;
            mBatchParams = batchParams;
            AddDependentsLoader(sMainUrl, null, assetPRIType);
            AddDependentsLoader(depends, assetPRIType);
        }

        /// <summary>
        /// 当资源下载成功后是否立即删除
        /// </summary>
        public bool RemoveQuickly
        {
            get
            {
                return mRemoveQuickly;
            }
            set
            {
                mRemoveQuickly = value;
            }
        }

        public int BatchRefCount
        {
            get
            {
                return mBatchRefCount;
            }
            set
            {
                if (mBatchRefCount != value)
                {
                    mBatchRefCount = value;
                }
            }
        }

        public int totalAssetNumInQueue
        {
            get
            {
                int sum = mWWWAssetLoaderQueue.Count;
                return sum;
            }
        }

        /// <summary>
        /// The search starts at 1, so the main loader never matches. A dependency with the main URL
        /// is therefore added as a second entry.
        /// </summary>
        private Loader FindAssetLoader(string dependsUrl)
        {
            for (int i = 1; i < mWWWAssetLoaderQueue.Count; ++i)
            {
                Loader assetLoader = mWWWAssetLoaderQueue[i];
                if (assetLoader == null || assetLoader.url != dependsUrl)
                {
                    continue;
                }
                return assetLoader;
            }
            return null;
        }

        /// <summary>
        /// Registers one URL with the manager and counts a hold on the returned loader. A URL
        /// already in this batch is passed to the manager again, but is neither added nor counted a
        /// second time.
        /// </summary>
        private Loader AddDependentLoader(string depende, Loader.LoadCompleteCallBack_UpLayer fun,
            AssetPRI assetPRIType)
        {
            if (string.IsNullOrEmpty(depende))
            {
                return null;
            }
            Loader assetLoader = FindAssetLoader(depende);
            // For a URL already held, only the caller's callback goes to the manager. This batch's
            // own completion handler is already bound from the first add.
            if (assetLoader != null)
            {
                // 已存在
                assetLoader = WWWLoaderManager.instance.LoadResources(depende, fun,
                    AssetType.AssetType_AssetBundle, assetPRIType, AssetLoadType.Default);
                return assetLoader;
            }

            if (fun != null)
            {
                // Adds this batch's completion handler to the caller's delegate, so one
                // registration serves both.
                fun += OnAssetDownloaded;
                assetLoader = WWWLoaderManager.instance.LoadResources(depende, fun,
                    AssetType.AssetType_AssetBundle, assetPRIType, AssetLoadType.Default);
            }
            else
            {
                // The manager may call the callback at once if the URL has already finished.
                // OnAssetDownloaded then records it before it is in the queue, and the gate stops
                // the completion check from firing early.
                assetLoader = WWWLoaderManager.instance.LoadResources(depende, OnAssetDownloaded,
                    AssetType.AssetType_AssetBundle, assetPRIType, AssetLoadType.Default);
            }
            if (assetLoader == null)
            {
                return null;
            }

            // Counted only when the manager returns a loader. A null result leaves the batch
            // unchanged.
            assetLoader.WWWLoaderRefCount++;
            mWWWAssetLoaderQueue.Add(assetLoader);
            return assetLoader;
        }

        public Loader AddDependentsLoader(string dependes, Loader.LoadCompleteCallBack_UpLayer fun,
            AssetPRI assetPRIType = AssetPRI.DownloadPRI_Common)
        {
            return AddDependentLoader(dependes, fun, assetPRIType);
        }

        /// <summary>
        /// A null list adds nothing. Null or empty entries are skipped by AddDependentLoader.
        /// </summary>
        private WWWLoaderBatch AddDependentsLoader(List<string> dependes, AssetPRI assetPRIType = AssetPRI.DownloadPRI_Common)
        {
            if (dependes == null)
            {
                return this;
            }
            for (int i = 0; i < dependes.Count; ++i)
            {
                AddDependentLoader(dependes[i], null, assetPRIType);
            }
            return this;
        }

        /// <summary>
        /// Marks the batch as fully built, then checks at once, so a batch whose loaders had all
        /// finished already fires here.
        /// </summary>
        public void CmpInsertElementToBatch(BatchComplete completeEvent)
        {
            if (completeEvent != null)
            {
                // Removing before adding keeps the same handler from being subscribed twice when
                // this is called again.
                mBatchCompleteEvent -= completeEvent;
                mBatchCompleteEvent += completeEvent;
            }
            mFlag_InsertElementToBatchEnd = true;
            AfterEachLoaderCmpInvokeBatchCB();
        }

        /// <summary>
        /// Completion handler for each loader. Duplicates are ignored, so a loader reported twice
        /// counts once toward progress.
        /// </summary>
        public void OnAssetDownloaded(Loader asset)
        {
            if (asset == null)
            {
                return;
            }
            if (!mCompletedAssetLoaderQueue.Contains(asset))
            {
                mCompletedAssetLoaderQueue.Add(asset);
            }
            AfterEachLoaderCmpInvokeBatchCB();
        }

        public void AfterEachLoaderCmpInvokeBatchCB()
        {
            // Until CmpInsertElementToBatch is called, completions are recorded but the callback
            // is held back.
            if (!mFlag_InsertElementToBatchEnd)
                return;
            //检测完成状态
            if (!_isLoaderExist)
                return;

            try
            {
                // The event is cleared before it is invoked, so it fires at most once per
                // subscription, and a handler may subscribe again during the call.
                BatchComplete tmp = mBatchCompleteEvent;
                mBatchCompleteEvent = null;
                if (tmp != null)
                {
                    tmp(this);
                    tmp = null;
                }
            }
            catch (Exception ex)
            {
                // The main URL is logged so a failure in a handler can be traced to its batch.
                Debug.Log(mMainUrl);
                Debug.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// 已经回调的Loader的数量
        /// </summary>
        public int BatchCmpLoaderNum
        {
            get
            {
                return mCompletedAssetLoaderQueue.Count;
            }
        }

        public bool InsertElementToBatchEnd
        {
            get
            {
                return mFlag_InsertElementToBatchEnd;
            }
        }

        /// <summary>
        /// True only when the batch is declared complete and every loader has finished with no
        /// error. A finished batch with a failed loader gives false.
        /// </summary>
        public bool IsBatchLoadCompleted
        {
            get
            {
                if (!mFlag_InsertElementToBatchEnd)
                {
                    return false;
                }
                if (_isErrorLoaderExist)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Also true for a loader that has not finished. That is why IsBatchLoadCompleted is false
        /// while work is still pending.
        /// </summary>
        private bool _isErrorLoaderExist
        {
            get
            {
                for (int count = AssetLoaderQueue.Count, i = 0; i < count; ++i)
                {
                    Loader l = AssetLoaderQueue[i];
                    if (l == null)
                        continue;
                    if (!l.isDone || !string.IsNullOrEmpty(l.GetError()))
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// True when every non-null loader is done, including when the queue is empty. Errors are
        /// not checked here.
        /// </summary>
        private bool _isLoaderExist
        {
            get
            {
                for (int count = AssetLoaderQueue.Count, i = 0; i < count; ++i)
                {
                    Loader l = AssetLoaderQueue[i];
                    if (l == null)
                        continue;
                    if (!l.isDone)
                        return false;
                }

                return true;
            }
        }

        /// <summary>
        /// One line per loader, using each loader's ToString, for logging the state of the batch.
        /// </summary>
        public string PrintBatchDebugString()
        {
            StringBuilderEx sbdebug = new StringBuilderEx(256);
            for (int count = this.mWWWAssetLoaderQueue.Count, i = 0; i < count; ++i)
            {
                Loader loader = this.mWWWAssetLoaderQueue[i];
                if (loader == null)
                    continue;
                sbdebug.AppendLine(loader.ToString());
            }

            return sbdebug.ToString();
        }
    }


    /// <summary>
    /// Scene component, created on first use, that owns the loader pools and the download queues.
    /// </summary>
    [AddComponentMenu("Loader/WWWLoaderManager")]
    public class WWWLoaderManager : MonoBehaviour
    {
        /// <summary>
        /// One pool for each loader type. CreateAsset and DestoryAsset pick the pool by the
        /// loader's LoaderType.
        /// </summary>
        private MonoBehaviourPool mAssetPool = new MonoBehaviourPool();
        private MonoBehaviourPool mResAssetPool = new MonoBehaviourPool();

        /// <summary>
        /// Every loader that has not finished, both running and waiting. The loading list below is
        /// the running part of it.
        /// </summary>
        private List<Loader> mWWWAssetLoaderQueue = new List<Loader>();
        private List<Loader> mWWWAssetLoaderQueue_LoadingList = new List<Loader>();				//实际Loading的列表，保存当前正在下载的列表

        /// <summary>
        /// Finished loaders kept for reuse by URL. Update returns them to a pool once no one holds
        /// them.
        /// </summary>
        private List<Loader> mCompletedAssetLoaderQueue = new List<Loader>();				//完成了下载的循环列表

        private static WWWLoaderManager mAssetManager = null;

        /// <summary>
        /// Limit on loaders running at once. It is replaced in instance and SetDLThreadNum.
        /// </summary>
        private int mMaxLoadingProcessCount = 1;

        public static WWWLoaderManager instance
        {
            get
            {
                // Built on first access. An object with the expected name is reused if one exists
                // in the scene. The object survives scene loads.
                if (mAssetManager == null)
                {
                    string name = "WWWLoaderManager";
                    GameObject go = GameObject.Find(name);

                    if (go == null)
                    {
                        go = new GameObject();
                        go.transform.localPosition = Vector3.zero;
                        go.transform.localRotation = Quaternion.identity;
                        go.transform.localScale = Vector3.one;
                        go.name = name;
                    }
                    GameObject.DontDestroyOnLoad(go);
                    mAssetManager = go.AddComponent<WWWLoaderManager>();
                    // Takes the client's configured download count, with 1 as the fallback when
                    // that value is zero or negative.
                    mAssetManager.mMaxLoadingProcessCount = xyjClient.MaxDownloadCount > 0 ? xyjClient.MaxDownloadCount : 1;

                    mAssetManager.mAssetPool.Initialize(typeof(WWWLoader), null, 2, 500, go, "Asset");
                    mAssetManager.mResAssetPool.Initialize(typeof(ResourceLoader), null, 2, 500, go, "ResAsset");
                }

                return mAssetManager;
            }
        }

        /// <summary>
        /// Unloads every pending and completed loader, including objects loaded from them, and
        /// resets them. The loaders are not returned to their pools.
        /// </summary>
        public void Distructor()
        {
            for (int i = 0; i < mWWWAssetLoaderQueue.Count; ++i)
            {
                Loader l = mWWWAssetLoaderQueue[i];
                if (l == null)
                {
                    continue;
                }
                l.UnLoad(true);
                l.Reset();
            }
            for (int i = 0; i < mCompletedAssetLoaderQueue.Count; ++i)
            {
                Loader l = mCompletedAssetLoaderQueue[i];
                if (l == null)
                {
                    continue;
                }
                l.UnLoad(true);
                l.Reset();
            }
            mWWWAssetLoaderQueue_LoadingList.Clear();
            mWWWAssetLoaderQueue.Clear();

            mCompletedAssetLoaderQueue.Clear();
        }

        // Update is called once per frame
        public void Update()
        {
            // Lets at most one unheld loader be flagged per frame. Each one therefore stays cached
            // for at least one more frame, in case LoadResources asks for it again.
            bool oneSubtracted = false;
            int i = 0;
            while (i < mCompletedAssetLoaderQueue.Count)
            {
                Loader l = mCompletedAssetLoaderQueue[i];
                if (l == null)
                {
                    // Not advancing the index after RemoveAt, so the next entry is not skipped.
                    mCompletedAssetLoaderQueue.RemoveAt(i);
                    continue;
                }
                // Loaders still held by a batch or by the manager's own pending hold stay in the
                // cache.
                if (l.WWWLoaderRefCount > 0)
                {
                    ++i;
                    continue;
                }
                // Flagged loaders are unloaded while keeping their loaded objects, then reset and
                // returned to their pool.
                if (l.RemoveQuickly)
                {
                    mCompletedAssetLoaderQueue.RemoveAt(i);
                    l.UnLoad(false);
                    DestoryAsset(l);
                }
                else
                {
                    // Example: three unheld loaders A, B and C. Frame 1 flags A. Frame 2 frees A
                    // and flags B. Frame 3 frees B and flags C.
                    if (!oneSubtracted)
                    {
                        l.RemoveQuickly = true;
                        oneSubtracted = true;
                    }
                    ++i;
                }
            }
        }

        /// <summary>
        /// An empty path counts as present. Otherwise the file is checked on disk first, then
        /// through PluginTool under the packaged data folder.
        /// </summary>
        static public bool CheckResource(string path)
        {
            if (string.IsNullOrEmpty(path))
                return true;

            string fullpath = string.Format("{0}/{1}", StreamingLoader.GetBasePath(StreamingLoader.PathType.Type_WriteLocalNoWWW), path);
            bool exists = System.IO.File.Exists(fullpath);
            if (exists)
                return true;

            fullpath = string.Format("{0}/{1}", "DataAndroid", path);
            exists = PluginTool.instance.FileExist(fullpath);
            return exists;
        }

        static public bool CheckResource(List<string> pathList)
        {
            // A null or empty list gives false, although a single empty path gives true.
            if (pathList == null || pathList.Count < 1)
            {
                return false;
            }

            for (int i = 0; i < pathList.Count; ++i)
            {
                if (!CheckResource(pathList[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Linear search matching the URL exactly. It returns the first match, or null when the
        /// list is null or has no match.
        /// </summary>
        static public Loader FindWWWLoaderInQueue(List<Loader> list, string path)
        {
            Loader l = null;
            if (list == null)
            {
                return l;
            }
            for (int i = list.Count, idx = 0; idx < i; ++idx)
            {
                l = list[idx];
                if (l == null)
                {
                    continue;
                }
                if (l.url == path)
                {
                    return l;
                }
            }
            return null;
        }
        /// <summary>
        /// Clamps to 1 through 4, so 0 becomes 1 and 6 becomes 4. A hardware level of 2 or more
        /// forces 1. The new limit is only checked when loaders are added or finish.
        /// </summary>
        public void SetDLThreadNum(int num)
        {
            if (num < 1)
            {
                num = 1;
            }
            if (num > 4)
            {
                num = 4;
            }
            if (HardWareQuality.HardWareLevel >= 2)
            {
                num = 1;
            }
            instance.mMaxLoadingProcessCount = num;
        }

        /// <summary>
        /// Rents from the pool for the given type and tags the loader with that type, so
        /// DestoryAsset can return it to the right pool. Any other type gives null.
        /// </summary>
        private Loader CreateAsset(System.Type loaderType)
        {
            if (loaderType == typeof(WWWLoader))
            {
                WWWLoader wwwRes = mAssetPool.RentObject() as WWWLoader;
                if (wwwRes != null)
                {
                    wwwRes.LoaderType = loaderType;
                }
                return wwwRes;
            }
            if (loaderType == typeof(ResourceLoader))
            {
                ResourceLoader resourceRes = mResAssetPool.RentObject() as ResourceLoader;
                if (resourceRes != null)
                {
                    resourceRes.LoaderType = loaderType;
                }
                return resourceRes;
            }
            return null;
        }

        /// <summary>
        /// Resets first so the pooled object holds no request or loaded data, then returns it by
        /// its hash code.
        /// </summary>
        private void DestoryAsset(Loader asset)
        {
            if (asset == null)
            {
                return;
            }
            asset.Reset();

            if (asset.LoaderType == typeof(WWWLoader))
            {
                mAssetPool.GiveBackObject(asset.GetHashCode());
            }
            if (asset.LoaderType == typeof(ResourceLoader))
            {
                mResAssetPool.GiveBackObject(asset.GetHashCode());
            }
        }

        /// <summary>
        /// Resolves a URL to one shared loader. A finished loader is reused and its callback runs
        /// at once; a pending loader gets the callback added; otherwise a new loader is created and
        /// queued. The same URL is never downloaded twice at the same time.
        /// </summary>
        public Loader LoadResources(string path, Loader.LoadCompleteCallBack_UpLayer fun, AssetType assetType = AssetType.AssetType_AssetBundle,
            AssetPRI assetPRIType = AssetPRI.DownloadPRI_Common, AssetLoadType loadType = AssetLoadType.Default)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            Loader l = FindWWWLoaderInQueue(mCompletedAssetLoaderQueue, path);
            if (l != null)
            {
                // Clearing the flag saves the cached loader from Update's sweep. No hold is
                // counted here, so the caller must count its own, as the batch does.
                l.RemoveQuickly = false;
                if (fun != null)
                {
                    // Called synchronously, before this method returns, because the loader has
                    // already finished.
                    fun(l);
                }
                return l;
            }

            l = FindWWWLoaderInQueue(mWWWAssetLoaderQueue, path);
            if (l != null)
            {
                // The latest caller's priority replaces the earlier one, which may move a waiting
                // loader ahead in the queue.
                l.BandCompleteCallBack(fun);
                l.RemoveQuickly = false;
                l.assetPRIType = assetPRIType;
                return l;
            }

            if (path.Contains(".ab") || loadType == AssetLoadType.WWWLoad)
            {
                l = CreateAsset(typeof(WWWLoader));
                l.Reset();
            }
            else
            {
                l = CreateAsset(typeof(ResourceLoader));
                l.Reset();
            }
            l.assetPRIType = assetPRIType;
            l.url = path;
            l.assetType = assetType;
            // The manager's own hold while the download runs. OnAssetDownloaded releases it, so a
            // finished loader no one else holds can be swept.
            l.WWWLoaderRefCount++;

            // Adds the manager's handler to the caller's callback, so both run when the loader
            // finishes.
            fun += OnAssetDownloaded;
            l.BandCompleteCallBack(fun);

            // Starts right away when a slot is free. For example, with a limit of 2 and two
            // running, a third only waits in the queue.
            if (mWWWAssetLoaderQueue_LoadingList.Count < mMaxLoadingProcessCount)
            {
                mWWWAssetLoaderQueue_LoadingList.Add(l);
                l.LoadResThroughWWW();
            }

            // Running loaders are also added to the pending queue. OnAssetDownloaded removes them
            // from both lists.
            mWWWAssetLoaderQueue.Add(l);
            return l;
        }

        /// <summary>
        /// Releases the manager's hold, moves the loader from pending to completed, and fills at
        /// most one free download slot.
        /// </summary>
        public void OnAssetDownloaded(Loader asset)
        {
            if (asset == null)
            {
                return;
            }

            // Runs on every completion, including failed ones, so failed loaders are also cached
            // and later swept.
            asset.WWWLoaderRefCount--;

            if (mWWWAssetLoaderQueue.Contains(asset))
            {
                mWWWAssetLoaderQueue.Remove(asset);
            }
            if (mWWWAssetLoaderQueue_LoadingList.Contains(asset))
            {
                mWWWAssetLoaderQueue_LoadingList.Remove(asset);
            }
            if (!mCompletedAssetLoaderQueue.Contains(asset))
            {
                mCompletedAssetLoaderQueue.Add(asset);
            }

            // If the limit was lowered below the number running, no new download starts until
            // enough have finished.
            if (mWWWAssetLoaderQueue_LoadingList.Count >= mMaxLoadingProcessCount)
            {
                return;
            }

            // Picks the waiting loader with the highest numeric AssetPRI. With strict '>', the
            // earliest queued loader wins a tie.
            int maxnum = -1;
            Loader maxItem = null;
            for (int count = mWWWAssetLoaderQueue.Count, idx = 0; idx < count; ++idx)
            {
                Loader item = mWWWAssetLoaderQueue[idx];
                if (item == null || mWWWAssetLoaderQueue_LoadingList.Contains(item))
                {
                    continue;
                }
                if ((int)item.assetPRIType > maxnum)
                {
                    maxnum = (int)item.assetPRIType;
                    maxItem = item;
                }
            }
            // Starts only one loader per completion. Further free slots wait for later completions
            // or new requests.
            if (maxItem != null)
            {
                mWWWAssetLoaderQueue_LoadingList.Add(maxItem);
                maxItem.LoadResThroughWWW();
            }
        }

    }
