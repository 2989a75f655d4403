using UnityEngine;
using System.Collections;

/// <summary>
/// Loads a single asset from the Resources folder on a coroutine and exposes it through the Loader
/// accessors.
/// </summary>
public class ResourceLoader : Loader
{
    protected Object mLoadObject;

    //=========================================================
    public override void Reset()
    {
        mLoadObject = null;
        base.Reset();
    }
    //=========================================================
    public override void LoadResThroughWWW()
    {
        StartCoroutine(CoroutineLoadResThroughWWW());
    }

    public IEnumerator CoroutineLoadResThroughWWW()
    {
        // Waiting one frame before the load and one after keeps the completion callback off the
        // frame in which the load was requested.
        yield return 1;
        try
        {
            mLoadObject = Resources.Load(mAssetUrl);
        }
        catch (System.OutOfMemoryException oe)
        {
            Debug.LogError(oe.ToString());

            Resources.UnloadUnusedAssets();
            System.GC.Collect();
            yield break;
        }
        catch (System.Exception ex)
        {
            Debug.LogError("ResourceLoader Load Exception: " + ex.ToString());
            yield break;
        }
        // mLoaded is never set here, so Getprogress keeps returning 0 even after the load is done.
        yield return 1;

        mIsDone = true;

        //执行回调函数
        LoadCompleteCallBack();
    }

    //================================================================
    /// <summary>
    /// 本身就已经加载好了，这里只用来转换数据
    /// begin
    /// </summary>
    public override Object Load(string name)
    {
        return mLoadObject;
    }

    // Load the main asset.  This is the asset that is synchronously loaded on mobile platforms (iPhone, Android).
    // This is also the asset that is loaded when BuildAssetBundle is called.
    // Loads an asset stored in one of the asset, returns
    // null if it's not found.
    public override Object Load()
    {
        return mLoadObject;
    }

    public override Object Load(string name, System.Type type)
    {
        return mLoadObject;
    }

    public override Object[] LoadAll()
    {
        return null;
    }

    //Object loader base
    public override Object Instantiate()
    {
        try
        {
            if (mLoadObject == null)
            {
                return null;
            }

            // The clone takes the source name, which avoids the "(Clone)" suffix that Instantiate
            // adds.
            Object obj = Instantiate(mLoadObject); //本地化
            obj.name = mLoadObject.name;
            return obj;
        }
        catch (System.Exception ex)
        {
            Debug.LogError("WWWLoader Instantiate Exception: " + ex.ToString());
            return null;
        }
    }
    /// <summary>
    /// 本身就已经加载好了，这里只用来转换数据
    /// end
    /// </summary>
    //================================================================

    //Object loader base
    public override Object Instantiate(Vector3 pos, Quaternion q)
    {
        try
        {
            if (mLoadObject == null)
            {
                return null;
            }
            Object obj = Instantiate(mLoadObject, pos, q); //本地化
            obj.name = mLoadObject.name;
            return obj;
        }
        catch (System.Exception ex)
        {
            Debug.LogError("WWWLoader Instantiate Exception: " + ex.ToString());
            return null;
        }
    }


    /// <summary>
    /// 本身就已经加载好了，这里只用来转换数据
    /// begin
    /// </summary>
    // Unloads assets in the bundle.
    public override void UnLoad(bool unloadAllLoadedObjects)
    {
        // Only the reference is dropped. The asset stays in memory until
        // Resources.UnloadUnusedAssets runs.
        mLoadObject = null;
        mLoaded = false;
    }
    /// <summary>
    /// 本身就已经加载好了，这里只用来转换数据
    /// end
    /// </summary>

    public override float Getprogress()
    {
        if (mLoaded)
            return 1;
        else    //等待重新下载或等待重新读取
            return 0;
    }

    //===============================================================

    /// <summary>
    /// 本身就已经加载好了，这里只用来转换数据
    /// begin
    /// </summary>
    public override AudioClip LoadAudio()
    {
        if (mLoadObject == null)
            return null;

        return (mLoadObject as AudioClip);
    }
    /// <summary>
    /// 本身就已经加载好了，这里只用来转换数据
    /// end
    /// </summary>

    /// <summary>
    /// 本身就已经加载好了，这里只用来转换数据
    /// begin
    /// </summary>
    public override AudioClip GetAudioClip(bool threeD, bool stream)
    {
        if (mLoadObject == null)
            return null;

        return (mLoadObject as AudioClip);
    }
    /// <summary>
    /// 本身就已经加载好了，这里只用来转换数据
    /// end
    /// </summary>

    //===============================================================
    public override string GetText()
    {
        TextAsset asset = (mLoadObject as TextAsset);
        if (asset == null)
            return string.Empty;

        return asset.text;
    }
    //===============================================================
    public override string GetError()
    {
        // A null object means the load failed or has not finished, or that UnLoad was called.
        if (mLoadObject == null)
            return "Load error !!!";

        return string.Empty;
    }
    //===============================================================
}
