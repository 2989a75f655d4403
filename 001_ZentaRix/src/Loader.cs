/*
 * Base class for asset loaders. The virtual load and access methods here return null, empty or
 * zero and are overridden by subclasses. This class keeps the state they share: url, priority,
 * type, reference count, done flag and the completion callback. Callers register with
 * BandCompleteCallBack; a subclass sets mIsDone and calls LoadCompleteCallBack when loading ends,
 * which fires the registered handlers once and clears them.
 */
using UnityEngine;

public class Loader : MonoBehaviour
{
    public delegate void LoadCompleteCallBack_UpLayer(Loader thisLoader);
    protected event LoadCompleteCallBack_UpLayer mLoadCompleteCallBack_UpLayer = null;
    /// <summary>
    /// Removing before adding keeps a handler registered at most once, so repeated calls don't make
    /// it fire twice; a null handler is ignored.
    /// </summary>
    public void BandCompleteCallBack(LoadCompleteCallBack_UpLayer fun)
    {
        if (fun != null)
        {
            mLoadCompleteCallBack_UpLayer -= fun;
            mLoadCompleteCallBack_UpLayer += fun;
        }
    }
    /// <summary>
    /// Removing a handler that is not registered leaves the event unchanged.
    /// </summary>
    public void UnBandCompleteCallBack(LoadCompleteCallBack_UpLayer fun)
    {
        if (mLoadCompleteCallBack_UpLayer != null && fun != null)
        {
            mLoadCompleteCallBack_UpLayer -= fun;
        }
    }
    public System.Type LoaderType
    {
        set { mLoaderType = value; }
        get { return mLoaderType; }
    }
    private System.Type mLoaderType = null;
    /// <summary>
    /// 是否删除
    /// </summary>
    public bool CanDelete
    {
        set { mCanDelete = value; }
        get { return mCanDelete; }
    }
    /// <summary>
    /// 快速删除标记
    /// </summary>
    public bool RemoveQuickly
    {
        set { mRemoveQuickly = value; }
        get { return mRemoveQuickly; }
    }
    public string url
    {
        set
        {
            if (mAssetUrl != value)
            {
                mAssetUrl = value;
            }
        }
        get { return mAssetUrl; }
    }
    public AssetPRI assetPRIType
    {
        set
        {
            if (mPRIType != value)
            {
                mPRIType = value;
            }
        }
        get { return mPRIType; }
    }
    public AssetType assetType
    {
        set
        {
            if (mAssetType != value)
            {
                mAssetType = value;
            }
        }
        get { return mAssetType; }
    }
    /// <summary>
    /// Read-only from outside; it starts as Result_Succeed, and only this class or a subclass can
    /// change mLoadResult.
    /// </summary>
    public AssetResult result { get { return mLoadResult; } }
    public int WWWLoaderRefCount
    {
        set
        {
            if (mRefCount != value)
            {
                mRefCount = value;
            }
        }
        get
        {
            return mRefCount;
        }
    }

    /// <summary>
    /// Public field behind the url property; Reset sets it to an empty string.
    /// </summary>
    public string mAssetUrl;
    public string mKey;
    protected AssetPRI mPRIType = AssetPRI.DownloadPRI_Common;
    protected AssetType mAssetType;
    protected AssetResult mLoadResult = AssetResult.Result_Succeed;

    /// <summary>
    /// Backing value for WWWLoaderRefCount; this class only stores it, and Reset sets it to zero.
    /// </summary>
    protected int mRefCount;
    protected int mAssetSize;
    protected bool mRemoveQuickly;
    protected bool mCanDelete;
    protected bool mLoaded;
    protected bool mIsDone;



    //=========================================================
    public virtual void Reset()
    {
        // Restores defaults and drops every completion handler, so none registered before Reset
        // will fire. mKey, mCanDelete and LoaderType keep their values.
        mAssetUrl = string.Empty;
        mLoadResult = AssetResult.Result_Succeed;

        mRefCount = 0;
        mLoaded = false;
        mIsDone = false;

        mPRIType = AssetPRI.DownloadPRI_Common;
        // After Reset the type is AssetBundle and the priority Common, whatever they were before.
        mAssetType = AssetType.AssetType_AssetBundle;

        mAssetSize = 0;
        mRemoveQuickly = false;

        mLoadCompleteCallBack_UpLayer = null;
    }
    //=========================================================
    public virtual void LoadResThroughWWW() { }

    protected void LoadCompleteCallBack()
    {
        // The event is copied and cleared before the handlers run, so each registration fires
        // once. A handler that registers again inside its callback is kept for the next completion
        // instead of being wiped.
        LoadCompleteCallBack_UpLayer loadCompleteFun = mLoadCompleteCallBack_UpLayer;
        mLoadCompleteCallBack_UpLayer = null;

        if (loadCompleteFun != null)
        {
            // An exception from one handler is logged here and stops the remaining handlers of the
            // multicast call; it does not propagate to the subclass that raised completion.
            try
            {
                loadCompleteFun(this);
                loadCompleteFun = null;
            }
            catch (System.Exception ex)
            {
                Debug.LogError(ex.ToString());
            }
        }
    }

    // Loads an asset stored in one of the asset, returns
    // null if it's not found.  

    public virtual Object Load(string name)
    {
        // Base default: no asset is available until a subclass overrides this.
        return null;
    }

    // Load the main asset.  This is the asset that is synchronously loaded on mobile platforms (iPhone, Android).
    // This is also the asset that is loaded when BuildAssetBundle is called.
    // Loads an asset stored in one of the asset, returns
    // null if it's not found.
    public virtual Object Load()
    {
        return null;
    }

    public virtual Object Load(string name, System.Type type)
    {
        return null;
    }

    public virtual Object[] LoadAll()
    {
        return null;
    }

    //Object loader base
    public virtual Object Instantiate()
    {
        return null;
    }
    //Object loader base
    public virtual Object Instantiate(Vector3 pos, Quaternion q)
    {
        return null;
    }

    // Unloads assets in the bundle.
    public virtual void UnLoad(bool unloadAllLoadedObjects)
    {
    }
    public virtual string GetText()
    {
        return string.Empty;
    }
    /// <summary>
    /// 加载音频文切（用于背景音WAV普通加载）
    /// </summary>
    /// <returns></returns>
    public virtual AudioClip LoadAudio()
    {
        return null;
    }
    /// <summary>
    /// 取音频文切（用于特效的3D音，声波出现WAV流加载）
    /// </summary>
    /// <param name="threeD"></param>
    /// <param name="stream"></param>
    /// <returns></returns>
    public virtual AudioClip GetAudioClip(bool threeD, bool stream)
    {
        return null;
    }

    /// <summary>
    /// The base always reports 0.
    /// </summary>
    public virtual float Getprogress()
    {
        return 0;
    }



    public virtual Texture2D GetTexture()
    {
        return null;
    }

    /// <summary>
    /// True once a subclass sets mIsDone; in this class it is only cleared, by Reset.
    /// </summary>
    public bool isDone
    {
        get { return mIsDone; }
    }

    /// <summary>
    /// An empty string means no error; the base always reports none.
    /// </summary>
    public virtual string GetError()
    {
        return string.Empty;
    }
}
