using UnityEngine;
using T3GameClient;

/// <summary>
/// Empties the object caches between scenes: ClearAllCache drops the cached game objects, and
/// StartUnLoadResourceInPool does that and then has the engine unload the assets nothing uses
/// any more, calling the registered handler once the unload has finished. Lives on the
/// "PoolManager" object that xyjClientProxy creates; Instance is that component.
/// </summary>
public class PoolManager : MonoBehaviour
{
    public delegate void UnLoadAssetsComplete();

    public static PoolManager Instance = null;

    private AsyncOperation mUnLoadAsync = null;
    private UnLoadAssetsComplete mOnUnLoadComplete = null;

    void Awake()
    {
        Instance = this;
    }

    public void Init()
    {
        mUnLoadAsync = null;
        mOnUnLoadComplete = null;
    }

    public void ClearAllCache()
    {
        Singleton<CharacterSpawnManager>.GetInstance().ClearAllCache();
    }

    public void StartUnLoadResourceInPool()
    {
        ClearAllCache();
        mUnLoadAsync = Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// The unload under way, or null when none is.
    /// </summary>
    public AsyncOperation GetUnLoadAsyc()
    {
        return mUnLoadAsync;
    }

    public void RegisterUnLoadAssetsComplete(UnLoadAssetsComplete onComplete)
    {
        mOnUnLoadComplete = onComplete;
    }

    public void UnRegisterUnLoadAssetsComplete()
    {
        mOnUnLoadComplete = null;
    }

    void Update()
    {
        if (mUnLoadAsync == null || !mUnLoadAsync.isDone)
        {
            return;
        }
        mUnLoadAsync = null;
        if (mOnUnLoadComplete != null)
        {
            mOnUnLoadComplete();
        }
    }
}
